/*
 * Keeps a 1000-byte bit set addressed by 1-based event id, so ids run from 1 to 8000, and
 * serializes it as a version short followed by the raw bytes. Marking a new id or replacing the
 * array calls Game.SaveConfigsToServer, with true/true arguments when the set was empty before the
 * mark. Load and Default also raise a flag reporting that the data has been filled.
 */
using UnityEngine;
using System.IO;
using EvteVex;

namespace EvteVex
{
    public class EVENT_SETTING
    {
        public const int EVENT_COUNT = 1000;
        private byte[] eventData = new byte[EVENT_COUNT];

        private const short VERSION = 1;
        private bool    isDataInit;

        public bool GetIsDataInit()
        {
            return isDataInit;
        }
        public byte[] GetEventData()
        {
            return eventData;
        }

        /// <summary>
        /// Compares references, not contents. Writing into the array returned by GetEventData and
        /// passing that same array back sends no save.
        /// </summary>
        public void SetEventData(byte[] value)
        {
            if (eventData != value)
            {
                eventData = value;
                Game.Instance.SaveConfigsToServer(false, false);
            }
        }

        /// <summary>
        /// eventId must lie between 1 and 8000; 0 or below gives index -1 and throws. Id 8 gives
        /// byte index 0, bitIdx 8 and mask 128; id 9 gives byte index 1 and mask 1.
        /// </summary>
        public void SetEventData(int eventId)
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
            byte val = eventData[eventIdxByte - 1];
            //将新的值push到eventData中，并SaveConfigsToserver
            int nVal = val | tt;
            
            
            // If the bit is already set, nothing changes and no save is sent.
            if (val != nVal)
            {
                // Emptiness is checked before the write, so the true/true save happens only for
                // the first bit set into an all-zero array.
                bool bAllZero = true;
                for (int i = 0; i < eventData.Length; ++i)
                {
                    if (eventData[i] != 0)
                    {
                        bAllZero = false;
                        break;
                    }
                }
                
                eventData[eventIdxByte - 1] = (byte)nVal;
                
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
            for (int i = 0; i < eventData.Length; ++i)
            {
                eventData[i] = 0;
            }
            isDataInit = true;
        }

        public bool Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return false;
            }
            writer.Write(VERSION);
            for (int i = 0; i < eventData.Length; ++i)
            {
                writer.Write(eventData[i]);
            }
            return true;
        }

        /// <summary>
        /// Accepts versions up to VERSION and reads as many bytes as the current array holds, 1000
        /// by default; a short stream throws to the caller.
        /// </summary>
        public bool Load(BinaryReader reader)
        {
            if (reader.ReadInt16() > VERSION)
            {
                return false;
            }
            for (int i = 0; i < eventData.Length; ++i)
            {
                eventData[i] = reader.ReadByte();
            }
            isDataInit = true;
            return true;
        }
    }
}
