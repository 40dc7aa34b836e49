// Stand-in for System.IO.IsolatedStorage.IsolatedStorageSettings, part of Silverlight for
// Windows Phone and not to be had under .NET: only the members IsolatedStorageHelper calls.
// Each value is kept as text in a file named by its key in this user's isolated store, so
// saved state outlives the process as it does on the phone.
namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        static readonly IsolatedStorageSettings _applicationSettings = new IsolatedStorageSettings();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return _applicationSettings; }
        }

        public bool Contains(string key)
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                return store.FileExists(key);
            }
        }

        public object this[string key]
        {
            get
            {
                using (var store = IsolatedStorageFile.GetUserStoreForApplication())
                using (var reader = new StreamReader(store.OpenFile(key, FileMode.Open)))
                {
                    return reader.ReadToEnd();
                }
            }
            set
            {
                using (var store = IsolatedStorageFile.GetUserStoreForApplication())
                using (var writer = new StreamWriter(store.CreateFile(key)))
                {
                    writer.Write(value);
                }
            }
        }

        public bool Remove(string key)
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!store.FileExists(key))
                {
                    return false;
                }

                store.DeleteFile(key);
                return true;
            }
        }
    }
}
