/*
 * Writes the small header stored ahead of the compressed user data: a version, a fixed short 2,
 * then the current game-setting quality and device level as single bytes.
 */
using UnityEngine;
using System.IO;
using EvteVex;

namespace EvteVex
{
    public class UnCompressedData
    {
        private const short VERSION = 1;

        public bool Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return false;
            }
            writer.Write(VERSION);
            writer.Write((short)2);
            writer.Write((byte)Bean<Config>.Instance.GameSetting.Quality);
            writer.Write((byte)Config.DeviceLevel);
            return true;
        }

        /// <summary>
        /// Reads and discards the three values after the version, moving the reader 4 bytes so the
        /// compressed payload starts where Config expects.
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

            reader.ReadInt16(); //serverType
            reader.ReadByte(); //quality
            reader.ReadByte(); //deviceLevel
            return true;
        }

        public void Default()
        {
        }
    }
}
