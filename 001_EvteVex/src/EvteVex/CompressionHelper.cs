/*
 * Compresses and decompresses whole byte arrays in memory with raw Deflate; what CompressBytes
 * returns is what DecompressBytes expects.
 */
using System.IO;
using System.IO.Compression;

namespace EvteVex
{
    /// <summary>
    /// Deflate compression of byte blocks (the compressed part of the user data blob).
    /// </summary>
    public static class CompressionHelper
    {
        public static byte[] CompressBytes(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
                {
                    deflate.Write(data, 0, data.Length);
                }
                // The deflate stream is disposed first, so it writes its final block into output
                // before ToArray reads it.
                return output.ToArray();
            }
        }

        public static byte[] DecompressBytes(byte[] data)
        {
            // Disposing the deflate stream also closes the memory stream it reads from.
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                inflate.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
