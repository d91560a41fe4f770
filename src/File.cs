using System.IO;
using System.IO.IsolatedStorage;

namespace MyPlugin
{
    public class File
    {
        /// <summary>
        /// Returns <c>true</c> if the file with the specified path exists, <c>false</c> otherwise
        /// </summary>
        public static bool Exists(string path)
        {
#if UNITY_EDITOR
            // Throws instead of returning false, so a missing-file check cannot silently pass in
            // the editor.
            throw new System.Exception("Fake Dll");
#else
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                return store.FileExists(path);
#endif
        }

        /// <summary>
        /// Opens a file for reading, reads it and closes the file.
        /// </summary>
        /// <param name="path">
        /// The relative or absolute path of the file on the device to open for reading.
        /// </param>
        public static string ReadAllText(string path)
        {
#if UNITY_EDITOR
            // Throws instead of returning an empty string, so callers never mistake a failed read
            // for an empty file.
            throw new System.Exception("Fake Dll");
#else
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamReader reader = new StreamReader(store.OpenFile(path, FileMode.Open)))
                return reader.ReadToEnd();
#endif
        }

        /// <summary>
        /// Opens a file for writing, writes the specified string  and closes the file.
        /// If the file already exists, <c>WriteAllText</c> overwrites it.
        /// </summary>
        /// <param name="path">
        /// The relative or absolute path of the file on the device to open for writing.
        /// </param>
        /// <param name="data">
        /// The full content of the file.
        /// </param>
        public static void WriteAllText(string path, string data)
        {
#if UNITY_EDITOR
            throw new System.Exception("Fake Dll");
#else
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamWriter writer = new StreamWriter(store.OpenFile(path, FileMode.Create)))
                writer.Write(data);
#endif
        }

    }
}
