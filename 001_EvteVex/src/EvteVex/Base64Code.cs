/*
 * Converts bytes to file-name-safe Base64 text and back through one shared instance. The
 * constructor builds a reverse table from character to six-bit value; Encode packs each three
 * bytes into four characters, and Decode turns the stream of six-bit values back into bytes,
 * skipping any character outside the alphabet.
 */
using System.Collections.Generic;

namespace EvteVex
{
    /// <summary>
    /// Base64 for file names in the update file lists: the URL- and file-safe alphabet
    /// (A-Z a-z 0-9 - _), without '=' padding. The last group is filled with zero bytes, which
    /// the readers cut at the first '\0'.
    /// </summary>
    public class Base64Code
    {
        public static readonly Base64Code instance = new Base64Code();

        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_";

        /// <summary>
        /// Reverse lookup indexed by char code below 128: -1 for a character outside the alphabet,
        /// otherwise its position 0..63 in Alphabet.
        /// </summary>
        private readonly int[] mValues = new int[128];

        private Base64Code()
        {
            for (int i = 0; i < mValues.Length; ++i)
            {
                mValues[i] = -1;
            }
            for (int i = 0; i < Alphabet.Length; ++i)
            {
                mValues[Alphabet[i]] = i;
            }
        }

        public bool IsCode(char c)
        {
            return c < 128 && mValues[c] >= 0;
        }

        public char[] Encode(byte[] source)
        {
            // Rounds up to whole groups: 4 bytes give (4 + 2) / 3 = 2 groups, so 8 characters, and
            // the second group is filled with two zero bytes.
            int groups = (source.Length + 2) / 3;
            char[] dest = new char[groups * 4];
            for (int g = 0; g < groups; ++g)
            {
                int bits = 0;
                for (int k = 0; k < 3; ++k)
                {
                    int index = g * 3 + k;
                    bits = (bits << 8) | (index < source.Length ? source[index] : 0);
                }
                for (int k = 0; k < 4; ++k)
                {
                    // Takes the 24-bit group six bits at a time from the top, shifting by 18, 12,
                    // 6 and then 0.
                    dest[g * 4 + k] = Alphabet[(bits >> (18 - 6 * k)) & 0x3F];
                }
            }
            return dest;
        }

        public byte[] Decode(char[] source)
        {
            List<byte> dest = new List<byte>(source.Length * 3 / 4 + 3);
            int bits = 0;
            int count = 0;
            foreach (char c in source)
            {
                if (!IsCode(c))
                {
                    continue;
                }
                bits = (bits << 6) | mValues[c];
                count += 6;
                // A byte is emitted once 8 bits are pending; fewer than 8 leftover bits at the end
                // never become a byte, so 8 characters give back 6 bytes.
                if (count >= 8)
                {
                    count -= 8;
                    dest.Add((byte)((bits >> count) & 0xFF));
                }
            }
            return dest.ToArray();
        }
    }
}
