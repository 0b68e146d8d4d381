// Stand-in for the Android host (Xamarin.Android): java.io.File, a path on the host's file system.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public File(File parent, string child)
        {
            Path = System.IO.Path.Combine(parent.Path, child);
        }

        public string Path { get; }

        /// <summary>
        /// Permissions stay unchanged here; the result only reports existence.
        /// </summary>
        public bool SetReadable(bool readable, bool ownerOnly)
        {
            return Exists();
        }

        public bool CanWrite()
        {
            return System.IO.Directory.Exists(Path)
                || (System.IO.File.Exists(Path) && !new System.IO.FileInfo(Path).IsReadOnly);
        }

        public bool Exists()
        {
            return System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        }

        /// <summary>
        /// A directory gives false here; Java also deletes an empty directory.
        /// </summary>
        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
            {
                System.IO.File.Delete(Path);
                return true;
            }
            return false;
        }
    }
}
