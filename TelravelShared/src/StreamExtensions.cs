using System.IO;

namespace Telravel.Shared
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Reads the whole stream, from its start where it can seek, so each call gives the same bytes.
        /// </summary>
        public static byte[] GetBytes(this Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;

            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }
}
