/*
 * Uses the same bit-set scheme as the event settings block: 1000 bytes addressed by 1-based id,
 * saved right after that block in the compressed user data. Marking a new bit or replacing the
 * array calls Game.SaveConfigsToServer, with true/true only when the array was all zero before the
 * mark. Unlike the event settings block, it keeps no initialized flag.
 */
using UnityEngine;
using System.IO;
using EvteVex;

namespace EvteVex
{
    public class EVENT_STATE
    {
        public const int EVENT_STATE_COUNT = 1000;
        private byte[] eventStateData = new byte[EVENT_STATE_COUNT];

        private const short VERSION = 1;
        public byte[] GetEventStateData()
        {
            return eventStateData;
        }

        /// <summary>
        /// Compares references, so changing the returned array in place and passing it back sends
        /// no save.
        /// </summary>
        public void SetEventStateData(byte[] value)
        {
            if (eventStateData != value)
            {
                eventStateData = value;
                Game.Instance.SaveConfigsToServer(false, false);
            }
        }

        /// <summary>
        /// eventId must lie between 1 and 8000. Id 114 sets mask 2 in byte index 14; a second call
        /// for 114 finds the bit already set and does nothing.
        /// </summary>
        public void SetEventStateData(int eventId)
        {
            //比如114
            //114/8 = 14.25  => ceiling 15
            int eventIdxByte = Mathf.CeilToInt(eventId / (float)(8)); //15
            
            //(15 - 1) * 8 = 112  =>  这样可以判断在eventData哪个字节里面  114 应该在eventData的第15个字节位置
            //eventId-n  将eventId计算到该字节位置
            //bitIdx 在该字节中的第几位
            int n    = (eventIdxByte - 1) * 8;
            int bitIdx = (int)(eventId - n);
            //根据beeit位置计算出该bit的2指数投影
            int tt = (int)(Mathf.Pow(2, bitIdx - 1));
            //获取该字节的原值
            byte val = eventStateData[eventIdxByte - 1];
            //将新的值push到eventData中，并SaveConfigsToserver
            int nVal = val | tt;

            if (val != nVal)
            {
                // Checked before the write, so only the first bit set into an empty array gets the
                // true/true save.
                bool bAllZero = true;
                for (int i = 0; i < eventStateData.Length; ++i)
                {
                    if (eventStateData[i] != 0)
                    {
                        bAllZero = false;
                        break;
                    }
                }

                eventStateData[eventIdxByte - 1] = (byte)nVal;

                if (bAllZero)
                {
                    Game.Instance.SaveConfigsToServer(true, true);
                }
                else
                {
                    Game.Instance.SaveConfigsToServer(false, false);
                }
            }
        }

        public void Default()
        {
            for (int i = 0; i < eventStateData.Length; ++i)
            {
                eventStateData[i] = 0;
            }
        }

        public bool Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return false;
            }
            writer.Write(VERSION);
            for (int i = 0; i < eventStateData.Length; ++i)
            {
                writer.Write(eventStateData[i]);
            }
            return true;
        }

        /// <summary>
        /// Newer versions are refused. Otherwise exactly the array's length in bytes is read, and a
        /// short stream throws to the caller.
        /// </summary>
        public bool Load(BinaryReader reader)
        {
            if (reader.ReadInt16() > VERSION)
            {
                return false;
            }
            for (int i = 0; i < eventStateData.Length; ++i)
            {
                eventStateData[i] = reader.ReadByte();
            }
            return true;
        }
    }
}
