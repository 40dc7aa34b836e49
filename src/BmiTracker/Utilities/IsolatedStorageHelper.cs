/*
 * Stores objects in the application settings dictionary as JSON strings under a key and reads them
 * back by that key. SaveObject serializes and writes, GetObject checks for the key and then
 * deserializes to T, and DeleteObject removes the entry; all three share the one settings store.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Json;
using System.Text;

namespace BmiTracker
{
    public static class IsolatedStorageHelper
    {
        public static T GetObject<T>(string key)
        {
            if (IsolatedStorageSettings.ApplicationSettings.Contains(key))
            {
                var jsonString = IsolatedStorageSettings.ApplicationSettings[key].ToString();

                return Deserialize<T>(jsonString);
            }

            // A missing key gives null for reference types and a zeroed value for value types, so
            // a caller cannot tell a missing key from a stored default value type.
            return default(T);
        }

        public static void SaveObject<T>(string key, T objectToSave)
        {
            var jsonString = Serialize(objectToSave);

            IsolatedStorageSettings.ApplicationSettings[key] = jsonString;
        }

        public static void DeleteObject(string key)
        {
            IsolatedStorageSettings.ApplicationSettings.Remove(key);
        }

        private static string Serialize(object objectToSerialize)
        {
            using (var ms = new MemoryStream())
            {
                // Built from the runtime type rather than T, and objectToSerialize must not be
                // null because GetType is called on it.
                var ser = new DataContractJsonSerializer(objectToSerialize.GetType());
                ser.WriteObject(ms, objectToSerialize);
                // Rewinds after writing; without it the reader would start at the end and return
                // an empty string.
                ms.Position = 0;

                using (var sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        private static T Deserialize<T>(string jsonString)
        {
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(jsonString)))
            {
                var ser = new DataContractJsonSerializer(typeof(T));
                return (T)ser.ReadObject(ms);
            }
        }
    }
}
