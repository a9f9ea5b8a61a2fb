using System;
using System.IO;

namespace GNET.Common
{
    /// <summary>
    /// A growable byte buffer: array() holds capacity() bytes, of which the first size() are used.
    /// </summary>
    public class Octets
    {
        private static readonly int DEFAULT_SIZE = 128;
        private byte[] buffer;
        private int count;

        public Octets()
        {
            buffer = new byte[DEFAULT_SIZE];
        }
        public Octets(int size)
        {
            buffer = new byte[Math.Max(size, 0)];
        }
        public Octets(byte[] bytes)
        {
            buffer = (byte[])bytes.Clone();
            count = bytes.Length;
        }
        /// <summary>
        /// Takes the whole stream, whatever its position.
        /// </summary>
        public Octets(MemoryStream ms)
        {
            buffer = ms.ToArray();
            count = buffer.Length;
        }

        public byte[] array() { return buffer; }
        public int size() { return count; }
        public int capacity() { return buffer.Length; }

        /// <summary>
        /// Grows the buffer to at least size bytes; never shrinks it.
        /// </summary>
        public Octets reserve(int size)
        {
            if (size > buffer.Length)
            {
                int cap = Math.Max(buffer.Length, 16);
                while (cap < size)
                    cap = cap * 2 < 0 ? size : cap * 2;
                byte[] tmp = new byte[cap];
                Array.Copy(buffer, tmp, count);
                buffer = tmp;
            }
            return this;
        }
        public Octets clear()
        {
            count = 0;
            return this;
        }
        /// <summary>
        /// Removes the bytes from from up to, not including, to.
        /// </summary>
        public Octets erase(int from, int to)
        {
            Array.Copy(buffer, to, buffer, from, count - to);
            count -= to - from;
            return this;
        }
        public Octets insert(int from, byte[] data, int pos, int len)
        {
            reserve(count + len);
            Array.Copy(buffer, from, buffer, from + len, count - from);
            Array.Copy(data, pos, buffer, from, len);
            count += len;
            return this;
        }
        public Octets insert(int from, byte[] data)
        {
            return insert(from, data, 0, data.Length);
        }
        public Octets insert(int from, Octets data)
        {
            return insert(from, data.buffer, 0, data.count);
        }
        /// <summary>
        /// Inserts the whole stream, whatever its position.
        /// </summary>
        public Octets insert(int from, MemoryStream ms)
        {
            byte[] bytes = ms.ToArray();
            return insert(from, bytes, 0, bytes.Length);
        }
        /// <summary>
        /// Inserts the int in big-endian byte order, the order of the wire.
        /// </summary>
        public Octets insert(int from, int x)
        {
            return insert(from, new byte[] { (byte)(x >> 24), (byte)(x >> 16), (byte)(x >> 8), (byte)x });
        }
        /// <summary>
        /// Replaces the content with len bytes of data.
        /// </summary>
        public Octets replace(byte[] data, int pos, int len)
        {
            reserve(len);
            Array.Copy(data, pos, buffer, 0, len);
            count = len;
            return this;
        }
    }
}
