/*
 * Owns every live sub-object, keyed by bullet id in a dictionary plus a key list that gives a
 * stable iteration order. SubObjEnter replaces any object with the same id and adds the new one to
 * both collections, while SubObjLeave removes it from both and disposes it. Update ticks each
 * object and collects those whose disappear countdown is full, removing them only after the loop
 * so the key list is not changed while it is walked. The shared container GameObject parents all
 * sub-object roots and is destroyed in Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GNET;

namespace EvteVex
{
	public class SubObjManager : IDisposable
	{
		/// <summary>
		/// The dictionary and the key list are kept in step by SubObjEnter and SubObjLeave; the
		/// list holds ids in insertion order.
		/// </summary>
		protected Dictionary<ulong, SubObj> mDicSubObj;
		protected List<ulong> mLstRemove;
		List<ulong> mSubObjKeyList;
		protected GameObject mSubObjContainer;

        public SubObjManager()
		{
			mDicSubObj = new Dictionary<ulong, SubObj>();
			mSubObjKeyList = new List<ulong>();
			mLstRemove = new List<ulong>();
		}

        public void Dispose()
        {
            for(int i = 0; i < mSubObjKeyList.Count; ++i)
            {
                if( mDicSubObj.ContainsKey(mSubObjKeyList[i]) )
                {
                    SubObj subObj = mDicSubObj[mSubObjKeyList[i]];
                    if( null != subObj )
                    {
                        subObj.Dispose();
                    }
                }
            }
            mDicSubObj.Clear();
            mSubObjKeyList.Clear();
            mLstRemove.Clear();

            if( mSubObjContainer )
            {
                GameObject.Destroy(mSubObjContainer);
                mSubObjContainer = null;
            }
        }

		public bool OnEnterGameWorld()
		{
          	for(int i = 0; i < mSubObjKeyList.Count; ++i)
            {
                if( mDicSubObj.ContainsKey(mSubObjKeyList[i]) )
                {
                    SubObj subObj = mDicSubObj[mSubObjKeyList[i]];
                    if( null != subObj )
                    {
                        subObj.OnEnterGameWorld();
                    }
                }
            }

			return true;
		}

		public bool OnLeaveGameWorld()
		{
			return true;
		}

		public SubObj GetSubObj(ulong id)
		{
			SubObj subObj = null;
			mDicSubObj.TryGetValue(id, out subObj);
			return subObj;
		}

		public SubObj GetSubObjByTID(int tid)
		{
			// Reads the collections through the game singleton's SubObjMan rather than this
			// instance's fields, and returns the first match in insertion order.
			Dictionary<ulong, SubObj> dicSubObj = Singleton<Game>.Instance.SubObjMan.AllSubObj;
			List<ulong> subObjKeyList = Singleton<Game>.Instance.SubObjMan.SubObjKeyList;
			
			int subObjCount = dicSubObj.Count;
			ulong subObjID = 0;
			SubObj subObj = null;
			for(int i = 0;i < subObjCount;i++)
			{
				subObjID = subObjKeyList[i];
				subObj = dicSubObj[subObjID];
				if (subObj != null && subObj.TID == tid)
				{
					return subObj;
				}
			}
			return null;
		}

		public Dictionary<ulong, SubObj> AllSubObj
		{
			get { return mDicSubObj; }
		}

		public List<ulong> SubObjKeyList
		{
			get { return mSubObjKeyList; }
		}

		protected SubObj CreateSubObj(ref GNET.S2C.BulletShowInfo info)
		{
			SubObj subObj = null;
    		int nSubObjTemplID = info.base_info.templid;
 			// A sub-object is created only when its template id also exists in the sys_monster
 			// table.
 			if( DataContainer.Instance.getsys_monsterById(nSubObjTemplID)==null)
    		    return null;
			
            subObj = new SubObj();
			if (subObj == null) 
			{
				return null;
			}
	        if( !subObj.Init(ref info))
	      	{
				subObj.Dispose();
				return null;
			}

			return subObj;
		}

		public void Update()
		{
			for (int i = 0; i < mSubObjKeyList.Count; i++)
			{
				ulong id = mSubObjKeyList[i];
				if (mDicSubObj.ContainsKey(id))	
				{
					SubObj subObj = mDicSubObj[id];
					if (subObj != null)
					{
						subObj.Update(TimeMan.DeltaTime);
						// 自身死亡后倒计时满了就表示自身需要被移除了
						if (subObj.ShouldDisappear())
						{
							mLstRemove.Add (id);
						}
					}
				}
			}

			// Removal is deferred until after the loop above, so SubObjLeave never edits the key
			// list while it is being iterated.
			for (int i = 0; i < mLstRemove.Count; i++)
				SubObjLeave(mLstRemove[i]);
			mLstRemove.Clear();
		}

		public void LateUpdate()
		{
			for (int i = 0; i < mSubObjKeyList.Count; i++)
			{
				ulong id = mSubObjKeyList[i];
				if (mDicSubObj.ContainsKey(id))	
				{
					SubObj subObj = mDicSubObj[id];
					if (subObj != null)
					{
						subObj.LateUpdate();
					}
				}
			}
		}

		public bool SubObjEnter(ref GNET.S2C.BulletShowInfo info)
		{
			// A duplicate id disposes the old object first. If creating the new one then fails,
			// the id is left absent and false is returned.
			if (GetSubObj(info.base_info.bulletid) != null)
			{
				SubObjLeave(info.base_info.bulletid);
			}

			SubObj subObj = CreateSubObj(ref info);
			if (subObj == null)
			{
				return false;
			}

			mDicSubObj.Add(info.base_info.bulletid, subObj);
			mSubObjKeyList.Add(info.base_info.bulletid);

			return true;
		}

		public bool SubObjLeave(ulong idSubObj)
		{
			SubObj subObj = GetSubObj(idSubObj);
			
			if (subObj != null)
			{
				mDicSubObj.Remove(idSubObj);
				subObj.Dispose();
				if(mSubObjKeyList.Contains(idSubObj))
				{
					mSubObjKeyList.Remove(idSubObj);	
				}
			}

			return true;
		}

		public GameObject GetSubObjContainer() 
		{
			if (mSubObjContainer == null) 
			{
				// The container is created on first request, on the first Init that parents a root
				// under it.
				mSubObjContainer = Util.CreateGameObject("SubObjContainer", 0, 16);
			}
			return mSubObjContainer;
		}

	}
}
