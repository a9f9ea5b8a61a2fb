/*
 * Holds 18 byte values and serializes them as a version short plus 18 bytes, the fourth block of
 * the compressed user data.
 */
using UnityEngine;
using System.IO;
using EvteVex;

namespace EvteVex
{
    public class TALENT_DATA
    {
        public const int TALENT_DATA_COUNT = 18;
        private byte[] talentData = new byte[TALENT_DATA_COUNT];

        private const short VERSION = 1;
        public byte[] GetTalentData()
        {
            return talentData;
        }

        /// <summary>
        /// Indexes 18 and above are ignored, and no save is triggered.
        /// </summary>
        public void SetTalentData(byte idx, byte value)
        {
            if (idx < 0 || idx >= TALENT_DATA_COUNT)
            {
                return;
            }
            talentData[idx] = value;
        }

        public bool Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return false;
            }
            writer.Write(VERSION);
            for (int i = 0; i < talentData.Length; ++i)
            {
                writer.Write(talentData[i]);
            }
            return true;
        }

        /// <summary>
        /// Returns false for a null reader or a newer version. Otherwise it reads exactly 18 bytes,
        /// and a short stream throws to the caller.
        /// </summary>
        public bool Load(BinaryReader reader)
        {
            if (reader == null)
            {
                return false;
            }
            if (reader.ReadInt16() > VERSION)
            {
                return false;
            }
            for (int i = 0; i < talentData.Length; ++i)
            {
                talentData[i] = reader.ReadByte();
            }
            return true;
        }
    }
}
