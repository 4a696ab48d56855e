// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// This machine has one storage device, its disk; the selector shows no UI and returns it.
// A container is a folder under the per-user data folder:
// $XDG_DATA_HOME (default ~/.local/share)/SavedGames/<program name>/<container name>/
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private StorageDevice()
        {
        }

        public bool IsConnected
        {
            // Always true in this stub, unlike XNA, where it turns false once the device is
            // removed.
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return Complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string title = Assembly.GetEntryAssembly().GetName().Name;
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.DoNotVerify), "SavedGames", title, displayName);
            Directory.CreateDirectory(path);
            return Complete(new StorageContainer(path), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }

        private static IAsyncResult Complete<T>(T value, AsyncCallback callback, object state)
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>(state);
            source.SetResult(value);
            if (callback != null)
            {
                callback(source.Task);
            }
            return source.Task;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private string path_;

        internal StorageContainer(string path)
        {
            path_ = path;
        }

        public string[] GetFileNames()
        {
            string[] files = Directory.GetFiles(path_);
            for (int i = 0; i < files.Length; i++)
            {
                files[i] = Path.GetFileName(files[i]);
            }
            return files;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(path_, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(path_, file), fileMode);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(path_, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(path_, file));
        }

        /// <summary>
        /// Does nothing in this stub, so the container stays usable after disposal, unlike XNA,
        /// which marks it disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
