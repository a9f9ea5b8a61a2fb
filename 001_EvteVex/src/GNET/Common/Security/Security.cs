// The transforms a session puts on its byte stream, whole frames and headers included.
// NULLSECURITY (and any unknown name) passes the bytes through; ARCFOURSECURITY is RC4 keyed by
// SetParameter; DECOMPRESSARCFOURSECURITY undoes RC4 and then inflates. The code does not say
// what the compression format is: this takes the plainest one the name implies, raw deflate
// (RFC 1951) as one stream per connection, flushed (sync flush) after each frame by the sender,
// so every flushed piece can be inflated as soon as it arrives. stubs/GameServer produces it.
using System;
using System.IO;
using System.IO.Compression;

namespace GNET.Common.Security
{
    public class Security : ICloneable
    {
        public static Security Create(string name)
        {
            switch (name)
            {
                case "ARCFOURSECURITY":
                    return new ARCFourSecurity();
                case "DECOMPRESSARCFOURSECURITY":
                    return new DecompressARCFourSecurity();
            }
            return new Security();
        }

        public virtual void SetParameter(Octets key) { }

        /// <summary>
        /// Transforms the bytes of o in place.
        /// </summary>
        public virtual void Update(Octets o) { }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class ARCFourSecurity : Security
    {
        private byte[] perm = new byte[256];
        private byte index1;
        private byte index2;

        public override void SetParameter(Octets key)
        {
            int len = key.size();
            byte[] k = key.array();
            for (int i = 0; i < 256; i++)
                perm[i] = (byte)i;
            index1 = index2 = 0;
            if (len == 0)
                return;
            byte j = 0;
            for (int i = 0; i < 256; i++)
            {
                j += (byte)(perm[i] + k[i % len]);
                byte t = perm[i]; perm[i] = perm[j]; perm[j] = t;
            }
        }

        public override void Update(Octets o)
        {
            byte[] b = o.array();
            for (int i = 0, n = o.size(); i < n; i++)
            {
                index1++;
                index2 += perm[index1];
                byte t = perm[index1]; perm[index1] = perm[index2]; perm[index2] = t;
                b[i] ^= perm[(byte)(perm[index1] + perm[index2])];
            }
        }

        public override object Clone()
        {
            ARCFourSecurity s = (ARCFourSecurity)base.Clone();
            s.perm = (byte[])perm.Clone();
            return s;
        }
    }

    public class DecompressARCFourSecurity : ARCFourSecurity
    {
        /// <summary>
        /// Hands the deflate reader the bytes received so far; reads 0 when it has none left, and
        /// the reader goes on when more come.
        /// </summary>
        private class Feed : Stream
        {
            internal Octets data = new Octets();
            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = Math.Min(count, data.size());
                Array.Copy(data.array(), 0, buffer, offset, n);
                data.erase(0, n);
                return n;
            }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }

        private Feed feed = new Feed();
        private DeflateStream inflater;
        private byte[] chunk = new byte[8192];
        private Octets output = new Octets();

        public DecompressARCFourSecurity()
        {
            inflater = new DeflateStream(feed, CompressionMode.Decompress, true);
        }

        public override void Update(Octets o)
        {
            base.Update(o);
            feed.data.insert(feed.data.size(), o);
            output.clear();
            int n;
            while ((n = inflater.Read(chunk, 0, chunk.Length)) > 0)
                output.insert(output.size(), chunk, 0, n);
            o.replace(output.array(), 0, output.size());
        }

        /// <summary>
        /// The copy starts a fresh deflate stream, so a session is cloned before its data flows.
        /// </summary>
        public override object Clone()
        {
            DecompressARCFourSecurity s = (DecompressARCFourSecurity)base.Clone();
            s.feed = new Feed();
            s.inflater = new DeflateStream(s.feed, CompressionMode.Decompress, true);
            s.chunk = new byte[chunk.Length];
            s.output = new Octets();
            return s;
        }
    }
}
