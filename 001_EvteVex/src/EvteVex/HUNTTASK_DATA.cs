/*
 * Stores five boolean flags and serializes them as a version short plus one byte each, 7 bytes in
 * all, as the last block of the compressed user data.
 */
using UnityEngine;
using System.IO;
using EvteVex;

namespace EvteVex
{
    public class HUNTTASK_DATA
    {
        public const int TALENT_DATA_COUNT = 5;
        private bool[] huntTaskData = new bool[TALENT_DATA_COUNT];

        private const short VERSION = 1;

        public bool[] GetHuntTaskData()
        {
            return huntTaskData;
        }

        /// <summary>
        /// Indexes 5 and above are ignored. Unlike the event blocks, setting a flag triggers no
        /// save.
        /// </summary>
        public void SetHuntTaskData(byte idx, bool value)
        {
            if (idx < 0 || idx >= TALENT_DATA_COUNT)
            {
                return;
            }
            huntTaskData[idx] = value;
        }

        public bool Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return false;
            }
            writer.Write(VERSION);
            for (int i = 0; i < huntTaskData.Length; ++i)
            {
                writer.Write(huntTaskData[i]);
            }
            return true;
        }

        /// <summary>
        /// Returns false for a null reader or a newer version. Otherwise it reads exactly five
        /// booleans, and a short stream throws to the caller.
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
            for (int i = 0; i < huntTaskData.Length; ++i)
            {
                huntTaskData[i] = reader.ReadBoolean();
            }
            return true;
        }

        public void Default()
        {
            for (int i = 0; i < huntTaskData.Length; ++i)
            {
                huntTaskData[i] = false;
            }
        }
    }
}
