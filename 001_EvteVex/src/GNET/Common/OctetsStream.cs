using System;

namespace GNET.Common
{
    /// <summary>
    /// Octets read and written at a position, in big-endian byte order. Begin marks the position,
    /// Rollback returns to it, Commit drops the bytes read since.
    /// </summary>
    public class OctetsStream : Octets
    {
        private int pos;
        private int tranpos;

        public OctetsStream() { }
        public OctetsStream(int size) : base(size) { }

        public int position() { return pos; }
        public OctetsStream position(int p)
        {
            pos = p;
            return this;
        }
        public int remain() { return size() - pos; }

        public OctetsStream Begin()
        {
            tranpos = pos;
            return this;
        }
        public OctetsStream Rollback()
        {
            pos = tranpos;
            return this;
        }
        /// <summary>
        /// Ends the transaction: the bytes before the position are read for good and are erased.
        /// </summary>
        public OctetsStream Commit()
        {
            erase(0, pos);
            pos = tranpos = 0;
            return this;
        }

        private void put(ulong x, int bytes)
        {
            byte[] b = new byte[bytes];
            for (int i = bytes - 1; i >= 0; i--, x >>= 8)
                b[i] = (byte)x;
            insert(size(), b, 0, bytes);
        }
        private ulong get(int bytes)
        {
            if (remain() < bytes)
                throw new MarshalException();
            ulong x = 0;
            byte[] b = array();
            for (int i = 0; i < bytes; i++)
                x = (x << 8) | b[pos++];
            return x;
        }

        public OctetsStream marshal(byte x) { put(x, 1); return this; }
        public OctetsStream marshal(ushort x) { put(x, 2); return this; }
        public OctetsStream marshal(int x) { put((uint)x, 4); return this; }
        public OctetsStream marshal(long x) { put((ulong)x, 8); return this; }

        public byte unmarshal_byte() { return (byte)get(1); }
        public ushort unmarshal_ushort() { return (ushort)get(2); }
        public int unmarshal_int() { return (int)get(4); }
        public long unmarshal_long() { return (long)get(8); }

        /// <summary>
        /// 1 byte below 0x80, 2 bytes (top bits 10) below 0x4000, 4 bytes (top bits 110) below
        /// 0x20000000, else the byte 0xe0 and 4 bytes.
        /// </summary>
        public OctetsStream compact_uint32(uint x)
        {
            if (x < 0x80) put(x, 1);
            else if (x < 0x4000) put(x | 0x8000, 2);
            else if (x < 0x20000000) put(x | 0xc0000000, 4);
            else { put(0xe0, 1); put(x, 4); }
            return this;
        }
        public uint uncompact_uint32()
        {
            if (remain() < 1)
                throw new MarshalException();
            switch (array()[pos] & 0xe0)
            {
                case 0xe0:
                    get(1);
                    return (uint)get(4);
                case 0xc0:
                    return (uint)get(4) & 0x1fffffff;
                case 0x80:
                case 0xa0:
                    return (uint)get(2) & 0x3fff;
            }
            return (uint)get(1);
        }
    }
}
