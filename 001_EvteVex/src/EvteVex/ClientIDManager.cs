/*
 * Hands out IDs for client-only objects the server does not know about, and tracks fade objects
 * created under such IDs. CreateID bumps one shared static counter. CreateFadeClientObject,
 * GetFadeClientObject and DestroyFadeClientObject all work on a single static dictionary keyed by
 * those IDs.
 */
using EvteVex;
using UnityEngine;
using System.Collections.Generic;


namespace EvteVex
{
    /// <summary>
    /// 客户端 临时、预加载 对象拥有的 服务器端不存在的对象 的id管理
    /// </summary>
    public static class ClientIDManager
    {
        static ulong mIndex = 0; 

        #region common

        /// <summary>
        /// 创建ID
        /// </summary>
        public static ulong CreateID()
        {
            ++mIndex;
            // Each ID is a fixed offset plus the counter: the first call returns 3940649673949184
            // + 1 and each later call returns one more. No ID repeats while the counter does not
            // wrap.
            return 3940649673949184UL + mIndex;
        }

        #endregion //common

        #region fadeObj

        //渐变物体
        static Dictionary<ulong, GameObject> mFadeClientObjDic = new Dictionary<ulong, GameObject>();

        /// <summary>
        /// 创建渐变对象 注意要自己 对这个对象进行渐变处理
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="pos"></param>
        public static ulong CreateFadeClientObject(GameObject parent, Vector3 pos)
        {
            // A non-null parent is required because its transform is read; the position given is
            // local to that parent.
            GameObject newGameObj = GameObject.CreatePrimitive(PrimitiveType.Capsule);
            newGameObj.transform.parent = parent.transform;
            newGameObj.transform.localPosition = pos;

            ulong objID = CreateID();

            mFadeClientObjDic.Add(objID, newGameObj);

            return objID;
        }

        public static GameObject GetFadeClientObject(ulong id)
        {
            GameObject gameObject = null;
            if (mFadeClientObjDic.TryGetValue(id, out gameObject))
            {
                return gameObject;
            }
            else
            {
                return null;
            }
        }

        public static bool DestroyFadeClientObject(ulong id)
        {
            if (mFadeClientObjDic.ContainsKey(id))
            {
                GameObject.Destroy(mFadeClientObjDic[id]);

                mFadeClientObjDic.Remove(id);

                return true;
            }

            return false;
        }

        #endregion //fadeObj
    }
}//namespace 
