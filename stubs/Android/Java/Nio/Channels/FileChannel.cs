// Stand-in for the Android host (Xamarin.Android): java.nio.channels.FileChannel over a host file stream.
using System.IO;

namespace Java.Nio.Channels
{
    public class FileChannel : Java.Lang.Object
    {
        private readonly Stream stream;

        internal FileChannel(Stream stream)
        {
            this.stream = stream;
        }

        public long Size()
        {
            return stream.Length;
        }

        public long TransferFrom(FileChannel src, long position, long count)
        {
            // Java leaves this channel's position unchanged; here the stream's position ends at
            // position plus the bytes written.
            stream.Position = position;
            var buffer = new byte[81920];
            long done = 0;
            int read;
            while (done < count && (read = src.stream.Read(buffer, 0, (int)System.Math.Min(buffer.Length, count - done))) > 0)
            {
                stream.Write(buffer, 0, read);
                done += read;
            }
            return done;
        }

        public void Close()
        {
            stream.Dispose();
        }
    }
}
