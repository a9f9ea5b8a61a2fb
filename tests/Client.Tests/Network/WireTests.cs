/*
 * Tests the GNET wire layer piece by piece. OctetsStream marshalling is checked against exact
 * bytes, including rollback when a frame is only partly received. The Security transforms are
 * checked for RC4, for pass-through under an unknown name, and for a decrypt-then-inflate chain
 * fed one split frame at a time. The task pool is checked to run tasks in the order they were
 * added.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using GNET.Common;
using GNET.Common.Security;
using Xunit;

namespace Client.Tests.Network
{
    /// <summary>The GNET wire pieces: marshalling, the stream transforms and the task pool.</summary>
    public class WireTests
    {
        [Fact]
        public void HeaderIsBigEndianAndPartialFramesRollBack()
        {
            OctetsStream os = new OctetsStream();
            // This writes a big-endian ushort and int, then compact uint32s whose length grows
            // with the value. 0x3FFF takes 2 bytes (BF FF, 0x80 flag), 0x12345678 takes 4 bytes
            // (D2 34 56 78, 0xC0 flag), and 0xFFFFFFFF takes 5 bytes (E0 then the four value
            // bytes).
            os.marshal((ushort)0x01B1).marshal(0x0A).compact_uint32(0x3FFF).compact_uint32(0x12345678).compact_uint32(0xFFFFFFFF);
            Assert.Equal(new byte[] { 0x01, 0xB1, 0, 0, 0, 0x0A, 0xBF, 0xFF, 0xD2, 0x34, 0x56, 0x78, 0xE0, 0xFF, 0xFF, 0xFF, 0xFF }, Slice(os));
            Assert.Equal(0x01B1, os.unmarshal_ushort());
            Assert.Equal(0x0A, os.unmarshal_int());
            Assert.Equal(0x3FFFu, os.uncompact_uint32());
            Assert.Equal(0x12345678u, os.uncompact_uint32());
            Assert.Equal(0xFFFFFFFFu, os.uncompact_uint32());

            // A header whose body has not all come is read again once it has.
            OctetsStream ism = new OctetsStream();
            // The header holds type 5 and body length 2, but only one body byte (7) has arrived.
            ism.insert(0, new byte[] { 0, 5, 0, 0, 0, 2, 7 }, 0, 7);
            ism.Begin();
            ism.unmarshal_ushort();
            int len = ism.unmarshal_int();
            Assert.True(ism.remain() < len);
            // With only 1 byte left against the 2 needed, Rollback returns to the marked start, so
            // the header can be read again once more bytes come.
            ism.Rollback();
            Assert.Equal(0, ism.position());
            ism.insert(ism.size(), new byte[] { 8 }, 0, 1);
            ism.position(8);
            // Commit drops everything before the position, which here is the whole 8-byte frame,
            // so the stream is empty and any further read throws.
            ism.Commit();
            Assert.Equal(0, ism.size());
            Assert.Throws<MarshalException>(() => ism.unmarshal_int());
        }

        [Fact]
        public void Arcfour_IsRc4_AndSecurityIsPassThroughForOtherNames()
        {
            Security rc4 = Security.Create("ARCFOURSECURITY");
            rc4.SetParameter(new Octets(System.Text.Encoding.ASCII.GetBytes("Key")));
            Octets data = new Octets(System.Text.Encoding.ASCII.GetBytes("Plaintext"));
            rc4.Update(data);
            Assert.Equal(Convert.FromHexString("BBF316E8D940AF0AD3"), Slice(data));

            // The empty name gives a pass-through transform, so the data keeps the ciphertext it
            // already had.
            Security none = Security.Create("");
            none.Update(data);
            Assert.Equal(Convert.FromHexString("BBF316E8D940AF0AD3"), Slice(data));
        }

        [Fact]
        public void DecompressArcfour_UndoesDeflateThenRc4_PieceByPiece()
        {
            Octets key = new Octets(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 });
            Security enc = Security.Create("ARCFOURSECURITY");
            enc.SetParameter(key);
            MemoryStream zipped = new MemoryStream();
            DeflateStream deflate = new DeflateStream(zipped, CompressionLevel.Fastest, true);
            Security dec = Security.Create("DECOMPRESSARCFOURSECURITY");
            dec.SetParameter(key);

            // The RC4 state in enc and dec carries over from frame to frame, so the frames must be
            // decrypted in the order they were encrypted. Frame 0 is all zeros, while the later
            // frames vary.
            for (int frame = 0; frame < 3; frame++)
            {
                byte[] plain = new byte[300 + frame];
                for (int i = 0; i < plain.Length; i++)
                    plain[i] = (byte)(i * frame);
                deflate.Write(plain, 0, plain.Length);
                // Flush ends the frame at a point where it can be inflated, so each frame stands
                // alone without closing the stream.
                deflate.Flush();
                Octets wire = new Octets(zipped);
                // The stream is emptied so the next frame's Octets hold only that frame's
                // compressed bytes.
                zipped.SetLength(0);
                enc.Update(wire);

                // The bytes come in two reads; each gives what can be inflated so far.
                byte[] all = Slice(wire);
                // Each half is decrypted and inflated as it arrives. Each Update replaces its
                // Octets with the output produced so far, and the two outputs joined must equal
                // the frame's plain bytes.
                int half = all.Length / 2;
                Octets first = new Octets(all[..half]);
                Octets second = new Octets(all[half..]);
                dec.Update(first);
                dec.Update(second);
                byte[] got = new byte[first.size() + second.size()];
                Array.Copy(first.array(), got, first.size());
                Array.Copy(second.array(), 0, got, first.size(), second.size());
                Assert.Equal(plain, got);
            }
        }

        [Fact]
        public void ThreadPool_RunsTasksInTheOrderAdded()
        {
            Recorder a = new Recorder("a"), b = new Recorder("b");
            // A single worker thread runs the tasks one after another, so the recorded order shows
            // the order in which they were queued.
            GNET.Common.ThreadPool.AddThread();
            try
            {
                GNET.Common.ThreadPool.AddTask(a);
                GNET.Common.ThreadPool.AddTask(b);
                Assert.True(b.done.Wait(5000));
                Assert.Equal("ab", Recorder.order);
            }
            finally
            {
                GNET.Common.ThreadPool.ShutDown();
                // The order is static, so it is cleared to keep the next run from starting with
                // old letters.
                Recorder.order = "";
            }
        }

        private class Recorder : Runnable
        {
            /// <summary>
            /// This field is shared by every Recorder, and each run appends that Recorder's name to
            /// it.
            /// </summary>
            internal static string order = "";
            internal readonly ManualResetEventSlim done = new ManualResetEventSlim();
            private readonly string name;
            internal Recorder(string name) { this.name = name; }
            public override void run()
            {
                order += name;
                done.Set();
            }
        }

        /// <summary>
        /// This copies only the first size() bytes of array(), so the comparisons see the octets'
        /// content.
        /// </summary>
        private static byte[] Slice(Octets o)
        {
            byte[] b = new byte[o.size()];
            Array.Copy(o.array(), b, b.Length);
            return b;
        }
    }
}
