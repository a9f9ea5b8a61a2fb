/*
 * Keeps a set of integer ids as a comma-terminated string such as "3,7,", with tmpData caching its
 * split form. SetOperateData appends ids that are not already present, CheckAndUpdateData drops
 * ids missing from a given list, and GetNumOperateData parses the cache. Nothing here writes to
 * storage.
 */
using EvteVex;
using System;
using System.Text;

namespace EvteVex
{
    public class OPERATE_DATA_LOCAL
    {
        private string[] tmpData;
        private string operateData = "";
	
        /// <summary>
        /// Reads the cached split, which is null after SetOperateData or Clear until GetTmpData
        /// runs again. Entries that fail to parse, including the empty piece after the last comma,
        /// become 0, so "3,7," yields 3, 7, 0.
        /// </summary>
        public int[] GetNumOperateData()
        {
            int[] numOp = new int[tmpData.Length];
            for (int i = 0; i < tmpData.Length; i++)
            {
                int.TryParse(tmpData[i], out numOp[i]);
            }
            return numOp;
        }


        public string GetOperateData()
        {
            return operateData;
        }

        public string[] GetTmpData()
        {
            tmpData = operateData.Split(',');
            return tmpData;
        }

        /// <summary>
        /// Returns false when id is already listed; id 0 is never treated as a duplicate. Example:
        /// adding 5 to "3,7," gives "3,7,5,".
        /// </summary>
        public bool SetOperateData(int id)
        {
            if (operateData == "")
            {
                operateData = id + ",";
                return true;
            }
            GetTmpData();
            int tmp = 0;
            for (int i = 0; i < tmpData.Length; i++)
            {
                int.TryParse(tmpData[i], out tmp);
                if (tmp != 0 && tmp == id)
                {
                    return false;
                }
             }
            operateData += id + ",";
            tmpData = null;
            return true;
        }

        public void Load(string datas)
        {
            operateData = datas;
            GetTmpData();

        }

        /// <summary>
        /// Entries not found in idList are blanked, and the string is rebuilt without them: "3,7,"
        /// with idList {7} becomes "7,". The cache keeps the blanked entries afterwards.
        /// </summary>
        public void CheckAndUpdateData(int[] idList)
        {
            GetTmpData();
            int tmp = 0;
            bool isChanged = false;
            for (int k = 0; k < tmpData.Length; k++)
            {
                bool del = true; ;
                int.TryParse(tmpData[k], out tmp);
                for (int j = 0; j < idList.Length; j++)
                {
                    if (tmp == idList[j])
                    {
                        del = false;
                        break;
                    }
                }
                if (del)
                {
                    tmpData[k] = "";
                    isChanged = true;
                }
            }


            if (isChanged)
            {
                StringBuilder StringBuilder = new StringBuilder(512);

                for (int i = 0; i < tmpData.Length; i++)
                {
                    if (tmpData[i] != "")
                    {
                        StringBuilder.Append(tmpData[i]);
                        StringBuilder.Append(",");
                    }
                }
                operateData = StringBuilder.ToString();
            }
        }

        public void Clear()
        {
            operateData = "";
            tmpData = null;
        }
    }
}
