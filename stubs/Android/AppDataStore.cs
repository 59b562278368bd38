// Stands for the app's private storage on Android (IsolatedStorage in Xamarin.Forms): the folder in the setting
// JALRAREN_DATA, else ./jalraren-data.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class AppDataStore : IIsolatedStorageFile
    {
        public static string Folder
        {
            get
            {
                var folder = Path.GetFullPath(Environment.GetEnvironmentVariable("JALRAREN_DATA") ?? "jalraren-data");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        static string Full(string path) => Path.Combine(Folder, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
