/*
 * Persists objects as JSON files in the application's isolated storage, keyed by file name, using
 * DataContractJsonSerializer. Both directions go through a MemoryStream, so the file stays open
 * only while bytes are copied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;

namespace BmiTracker
{
    public class IsolatedStorageHelper
    {
        /// <summary>
        /// Returns null when the file or the store cannot be opened, and callers treat that as
        /// nothing saved. Other failures, such as JSON that does not match T, are not caught and
        /// reach the caller.
        /// </summary>
        public static T GetObject<T>(string key) where T : class
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    using (IsolatedStorageFileStream rawStream = isf.OpenFile(key, FileMode.Open))
                    {
                        rawStream.CopyTo(ms);
                    }
                }

                // Rewinds after the copy; without this the reader would start at the end of the
                // stream and find no data.
                ms.Position = 0;
                DataContractJsonSerializer deserializer = 
                    new DataContractJsonSerializer(typeof(T));
                return (T)deserializer.ReadObject(ms);
            }
            catch (FileNotFoundException)
            {
            }
            catch (IsolatedStorageException)
            {
            }

            return null;
        }

        /// <summary>
        /// Saves an object to a file in isolated storage
        /// </summary>
        /// <typeparam name="T">The type of the object being serialized</typeparam>
        /// <param name="key">The name of the file to serialize to</param>
        /// <param name="valueToSave">The value to save</param>
        public static void SaveObject<T>(string key, T valueToSave) where T : class
        {
            // Serializing before the file is opened means a serializer exception leaves the
            // existing file untouched. CreateFile then replaces any file with that name.
            MemoryStream ms = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            ser.WriteObject(ms, valueToSave);

            ms.Position = 0;
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                using (IsolatedStorageFileStream rawStream = isf.CreateFile(key))
                {
                    ms.CopyTo(rawStream);
                }
            }
        }
    }
}
