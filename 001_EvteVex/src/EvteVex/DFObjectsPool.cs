/*
 * Keeps two name-keyed pools: deactivated GameObjects parked under a shared container object, and
 * class instances that implement IDisposable and IRecycleable. Recycle calls store an object under
 * its name until that name's list or the number of names hits a cap. Overflowing GameObjects go to
 * a delayed-destroy queue, and overflowing instances are disposed at once. Get calls take the
 * oldest entry for a name and reactivate it or call OnReuse. Update must run every frame: it
 * destroys queued GameObjects in batches and periodically calls ClearCache to expire entries by
 * age. Dispose and Clear tear everything down, including the container.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using EvteVex.Unity;

namespace EvteVex
{
	/// <summary>
	/// 功能：避免对象的儿童创建与销毁，将不再使用的对象放入池中复用，和GFXManager相似
	/// </summary>
	public class DFObjectsPool : System.IDisposable
	{
        public delegate void ReUseFunc(GameObject obj);

		public DFObjectsPool()
		{

		}

		public void Dispose()
		{
			// Disposing the pool is the same as Clear, so every pooled object and the container
			// are destroyed.
			Clear();
		}

        public static void Init() 
        {
            // The memory tier picks one config value, and it is used for both the GameObject list
            // cap and the instance list cap. The fields are static, so the result applies to every
            // pool instance.
            if (DFSystemInfo.IsHighMemory)
            {
                MAX_QUEUE_COUNT = DataContainer.Instance.getConstCfg().MaxPoolCountHigh;
                MAX_DISPOSABLE_COUNT = DataContainer.Instance.getConstCfg().MaxPoolCountHigh;
            }
            else if (DFSystemInfo.IsMidMemory)
            {
                MAX_QUEUE_COUNT = DataContainer.Instance.getConstCfg().MaxPoolCountMid;
                MAX_DISPOSABLE_COUNT = DataContainer.Instance.getConstCfg().MaxPoolCountMid;
            }
            else
            {
                MAX_QUEUE_COUNT = DataContainer.Instance.getConstCfg().MaxPoolCountLow;
                MAX_DISPOSABLE_COUNT = DataContainer.Instance.getConstCfg().MaxPoolCountLow;
            }

            LogMan.Logout(LogMan.Tag.Info, "systemMemorySize : {0}, Max pool:{1}-{2}", DFSystemInfo.SystemMemorySize, MAX_QUEUE_COUNT, MAX_DISPOSABLE_COUNT);
        }

        /// <summary>
        /// Collects every ParticleSystem in the hierarchy, inactive ones included, and restarts
        /// each. Play(false) starts only that system, because its child systems are already in the
        /// array.
        /// </summary>
        void ReUseGfxFunc(GameObject obj) 
        {
            ParticleSystem[] systems = obj.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < systems.Length; i++)
            {
                systems[i].Play(false);
            }
        }

		/// <summary>
		/// 根据名称获取一个对象
		/// </summary>
		/// <param name="name">名称</param>
		/// <returns>找到的对象或空</returns>
        public GameObject GetObject(string name, bool bRestart = true)
		{
			// An empty name is never stored, so it can only miss.
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

			if (mCacheObjects.ContainsKey(name))
			{
				// 如果池中有
				var cachedObjs = mCacheObjects[name];
				if (cachedObjs.Count > 0)
				{
					// Index 0 is the oldest recycled entry, so reuse is first in, first out.
					var item = cachedObjs[0];

					// The error is only logged; the code carries on with the entry.
					if (null == item || item.Obj == null)
					{
						Debug.LogError("Object Has Been Destroyed: " + name);
					}

					GameObject result = item.Obj;
					if (result)
					{
						// 解除与父对象之间的联系，恢复缩放
						result.transform.parent = null;
						// Unparenting keeps the world transform, so the scale is set back to one
						// explicitly.
						result.transform.localScale = Vector3.one;
                        if (!result.activeSelf)
                        {
                            result.SetActive(true);
                        }

                        // With bRestart, the particle effects replay from the start as if newly
                        // spawned.
                        if (bRestart)
                        {
                            ReUseGfxFunc(result);
                        }
					}

					// 从池中移除
					cachedObjs.RemoveAt(0);
					// A name whose list becomes empty is dropped, so any name left in the
					// dictionary still has entries.
					if (cachedObjs.Count <= 0)
					{
						mCacheObjects.Remove(name);
					}

					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// True exactly when GetObject would return a pooled entry for this name.
		/// </summary>
		public bool ContainsUnUsedObject(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}

			if (mCacheObjects.ContainsKey(name) && mCacheObjects[name].Count > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Deactivates and unparents the object now, but the actual Destroy happens later, in
		/// batches, in Update.
		/// </summary>
		public void DelayDestroy(GameObject obj)
		{
			if (null == obj)
			{
				return;
			}
			if (obj.activeSelf)
			{
				obj.SetActive(false);
			}

			obj.transform.parent = null;
			mDelayDestroyObjects.Enqueue(obj);
		}

		/// <summary>
		/// 回收GameObject对象
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="obj">对象</param>
        public void RecycleObject(string name, GameObject obj, bool bSeparateParent = true)
		{
			// A nameless object cannot be looked up again, so it is queued for destruction
			// instead.
			if (string.IsNullOrEmpty(name))
			{
				DelayDestroy(obj);
				return;
			}

            // Objects whose name starts with the no-recycle prefix are never pooled.
            if (obj.name.StartsWith(NORECYCLE_OBJECT_NAME))
            {
                DelayDestroy(obj);
                return;
            }

			// 隔离父对象之间的联系
            if (bSeparateParent)
            {
                // Moves the object to the scene root and then under the lazily created
                // PoolContainer, so pooled objects collect under one parent.
                obj.transform.parent = null;
                obj.transform.parent = PoolContainer.transform;
            }
			// 设非激活状态
			if (obj.activeSelf)
			{
				obj.SetActive(false);
			}

			if (mCacheObjects.ContainsKey(name))
			{
				var cachedObjs = mCacheObjects[name];
				// Each name holds at most MAX_QUEUE_COUNT objects; extra ones are destroyed rather
				// than pooled.
				if (cachedObjs.Count < MAX_QUEUE_COUNT)
				{
					// 如果池对应的队列大小还没有达到最大值则添加
					CachedItem newItem = new CachedItem(this);
					newItem.Obj = obj;
					// ClearCache compares this timestamp against its cacheTime to expire idle
					// objects.
					newItem.LastOpTime = Time.realtimeSinceStartup;

					cachedObjs.Add(newItem);
				}
				else
				{
					// 队列已满则放入待销毁队列，逐帧销毁
					mDelayDestroyObjects.Enqueue(obj);
				}
			}
			else
			{
				// 首先判断池的种类有没有达到最大值
				if (mCacheObjects.Count > MAX_TYPE_COUNT)
				{
					// 如果已经达到最大值
					// 放入待销毁队列，逐帧销毁
					mDelayDestroyObjects.Enqueue(obj);

					// Asks the next Update to run ClearCache regardless of its timer, so expired
					// names can be freed.
					currentFrameNeedClearCache = true;
				}
				else
				{
					// 如果没有达到最大值，则充实对象池
					var cachedObjs = new List<CachedItem>();

					CachedItem newItem = new CachedItem(this);
					newItem.Obj = obj;
					newItem.LastOpTime = Time.realtimeSinceStartup;
					cachedObjs.Add(newItem);

					mCacheObjects.Add(name, cachedObjs);
				}
			}
		}

		/// <summary>
		/// 回收Disposable对象
		/// 返回是否回收成功
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="obj">对象</param>
        public bool RecycleDisposable<T>(string name, T obj) where T : class, IDisposable, IRecycleable
		{
			// Returns true only when obj was stored; on false the object was either rejected
			// untouched or already disposed.
			if (string.IsNullOrEmpty(name) || null == obj)
			{
				return false;
			}

			if (mCacheDisposables.ContainsKey(name))
			{
				List<IDisposable> cachedObjs = mCacheDisposables[name];
				// Each name holds at most MAX_DISPOSABLE_COUNT instances.
				if (cachedObjs.Count < MAX_DISPOSABLE_COUNT)
				{
					// 如果池对应的队列大小还没有达到最大值则添加
					cachedObjs.Add(obj);

                    // RecycleTime is later compared with the instance's own CacheTime in
                    // ClearCache.
                    obj.OnRecycle();
                    obj.RecycleTime = Time.realtimeSinceStartup;

					return true;
				}
				else
				{
					// A full list means the instance is disposed immediately, so the caller must
					// not keep using it.
					obj.Dispose();

					return false;
				}
			}
			else
			{
				// 首先判断池的种类有没有达到最大值
				if (mCacheDisposables.Count > MAX_TYPE_COUNT)
				{
					// 如果已经达到最大值

					currentFrameNeedClearCache = true;

					obj.Dispose();

					return false;
				}
				else
				{
					// 如果没有达到最大值，则充实对象池
					List<IDisposable> cachedObjs = new List<IDisposable>();
					cachedObjs.Add(obj);
                    obj.OnRecycle();
                    obj.RecycleTime = Time.realtimeSinceStartup;

					mCacheDisposables.Add(name, cachedObjs);

					return true;
				}
			}
		}

		/// <summary>
		/// 获取可回收的类实例
		/// </summary>
		/// <typeparam name="T">类型</typeparam>
		/// <param name="name">名称</param>
		/// <returns>类实例</returns>
        public T GetDisposable<T>(string name) where T : class, IDisposable, IRecycleable
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

			if (mCacheDisposables.ContainsKey(name))
			{
				// 如果池中有
				List<IDisposable> result = mCacheDisposables[name];
				if (result.Count > 0)
				{
					// Oldest instance first; OnReuse runs before it is handed back.
					IDisposable r = result[0];
					result.RemoveAt(0);
					(r as IRecycleable).OnReuse();
					if (result.Count <= 0)
					{
						mCacheDisposables.Remove(name);
					}

                    // The as cast yields null when the stored instance is not a T.
                    return r as T;
				}
			}

			return null;
		}

		/// <summary>
		/// 每帧刷新
		/// </summary>
		public void Update()
		{
			float currentTime = Time.realtimeSinceStartup;

			// 销毁未被Recycle的GameObject对象
			if (mDelayDestroyObjects.Count > MAX_DESTROY_COUNT_PER_FRAME || currentTime - mLastDestroyTime > MAX_RELEASE_DELAY)
			{
				// 每帧销毁
				int destroyCount = 0;

				// Without a large backlog, a pass runs only after MAX_RELEASE_DELAY (0.5 s) and
				// destroys up to 8 objects.
				int maxDestroyPerFrame = 8;

                // A backlog above 100 triggers a pass every frame, sized as count/100: 250 queued
                // gives 2, and 1000 gives 10.
                if (mDelayDestroyObjects.Count > MAX_DESTROY_COUNT_PER_FRAME)
                {
                    // (每次删除不少于对象池数量的 1/个数/100）
                    maxDestroyPerFrame = mDelayDestroyObjects.Count / MAX_DESTROY_COUNT_PER_FRAME;
                }

                mLastDestroyTime = currentTime;
				while (mDelayDestroyObjects.Count > 0 && destroyCount < maxDestroyPerFrame)
				{
					GameObject destroyTarget = mDelayDestroyObjects.Dequeue();
					// Entries already destroyed elsewhere compare equal to null; they are dequeued
					// without counting toward the batch.
					if (null != destroyTarget)
					{
						destroyCount++;
						Component.Destroy(destroyTarget);
					}
				}
			}

			// 缓存清空
			if (currentFrameNeedClearCache || currentTime - mLastClearCacheTime > 10.0f || currentTime - mLastClearCacheTime > Bean<ResourceMan>.Instance.CacheTime)
			{
				// Runs when flagged by a recycle, or when the shorter of 10 s and ResourceMan's
				// CacheTime has passed since the last clear.
				currentFrameNeedClearCache = false;
				mLastClearCacheTime = currentTime;

				ClearCache(Bean<ResourceMan>.Instance.CacheTime);
			}
		}

		/// <summary>
		/// With force set, everything is expired regardless of age.
		/// </summary>
		public void ClearCache(float cacheTime, bool force = false)
		{
			// 1.清空超过一定时间的GameObject对象
			removeItems.Clear();
			float currentTime = Time.realtimeSinceStartup;

			// Only the lists are edited inside the loop. Emptied names go into removeItems and are
			// removed afterwards, because a Dictionary cannot change while its keys are being
			// enumerated.
			foreach (string key in mCacheObjects.Keys)
			{
				List<CachedItem> val = mCacheObjects[key];
				if (null == val || val.Count <= 0)
				{
					removeItems.Add(key);
					continue;
				}

				// Walking backwards keeps RemoveAt from skipping the element that shifts into the
				// freed slot.
				for (int i = val.Count - 1; i >= 0; i--)
				{
					var item = val[i];
					if (null == item)
					{
						val.RemoveAt(i);
						continue;
					}

					if (force || (currentTime - item.LastOpTime > cacheTime))
					{
						val.RemoveAt(i);
						// CachedItem.Dispose hands the object to DelayDestroy, so it is destroyed
						// by a later Update, not here.
						item.Dispose();
					}
				}

				if (val.Count <= 0)
				{
					removeItems.Add(key);
				}
			}
			for (int i = 0; i < removeItems.Count; i++)
			{
				mCacheObjects.Remove(removeItems[i]);
			}
			removeItems.Clear();

			// 2.清空超过一定时间的Disposable对象
			foreach (string key in mCacheDisposables.Keys)
			{
				List<IDisposable> val = mCacheDisposables[key];
				if (null == val || val.Count <= 0)
				{
					removeItems.Add(key);
					continue;
				}

				for (int i = val.Count - 1; i >= 0; i--)
				{
					var item = val[i];
					var object2 = item as IRecycleable;
					if (null == object2)
					{
						val.RemoveAt(i);
						continue;
					}

					// Instances expire by their own CacheTime; the cacheTime argument applies only
					// to GameObjects.
					if (force || (currentTime - object2.RecycleTime > object2.CacheTime))
					{
						val.RemoveAt(i);
						item.Dispose();
					}
				}

				if (val.Count <= 0)
				{
					removeItems.Add(key);
				}
			}
			for (int i = 0; i < removeItems.Count; i++)
			{
				mCacheDisposables.Remove(removeItems[i]);
			}
			removeItems.Clear();
		}

		/// <summary>
		/// 清空
		/// </summary>
		public void Clear()
		{
			foreach (List<CachedItem> val in mCacheObjects.Values)
			{
                // Disposing each CachedItem pushes its object onto the delayed queue, which the
                // drain below then destroys. That is why the drain comes after this step.
                IteratorDestroyGameObject<CachedItem>(val.GetEnumerator());
			}
			mCacheObjects.Clear();

			foreach (List<IDisposable> val in mCacheDisposables.Values)
			{
				for (int i = val.Count - 1; i >= 0; i--)
				{
					val[i].Dispose();
				}

				val.Clear();
			}
			mCacheDisposables.Clear();

            // 销毁待销毁Queue中的对象
            DestroyGameObjectQueue(mDelayDestroyObjects);

            // Nulled after destroying, so PoolContainer creates a fresh container if the pool is
            // used again.
            if (mPoolContainer)
            {
                GameObject.Destroy(mPoolContainer);
                mPoolContainer = null;
            }
		}

        /// <summary>
        /// Casts each element to T and disposes every non-null one.
        /// </summary>
        void IteratorDestroyGameObject<T>(IEnumerator itor) where T : IDisposable
        {
            while (itor.MoveNext())
            {
                var item = (T)itor.Current;
                if (item != null)
                {
                    item.Dispose();
                }
            }
        }

        void DestroyGameObjectQueue(Queue<GameObject> queue)
        {
            if (queue == null)
            {
                return;
            }

            while (queue.Count > 0)
            {
                var val = queue.Dequeue();
                if (val != null)
                {
                    // Destroy is called on each GameObject straight away, with no per-frame limit.
                    GameObject.Destroy(val);
                }
            }        
        }

        ///////////////////// DEBUG INFO /////////////////////////////
        public string GetFormatPoolGameObj()
        {
            // Debug text: one "[count]: name" line per pooled name, under a header with the number
            // of names.
            var tempDic = mCacheObjects;
            string[] temp = new string[tempDic.Count];
            int i = 0;
            var itor = tempDic.GetEnumerator();
            while (itor.MoveNext())
            {
                temp[i] = string.Format("[{0}]: {1}", itor.Current.Value.Count, itor.Current.Key);
                i++;
            }
            itor.Dispose();
            return string.Format("Pool gameObjs: {0} \n{1}", temp.Count(), string.Join("\n", temp));
        }

        /// <summary>
        /// Same layout as GetFormatPoolGameObj, for the class-instance pool.
        /// </summary>
        public string GetFormatPoolClass()
        {
            var tempDic = mCacheDisposables;
            string[] temp = new string[tempDic.Count];
            int i = 0;
            var itor = tempDic.GetEnumerator();
            while (itor.MoveNext())
            {
                temp[i] = string.Format("[{0}]: {1}", itor.Current.Value.Count, itor.Current.Key);
                i++;
            }
            itor.Dispose();
            return string.Format("Pool class: {0} \n{1}", temp.Length, string.Join("\n", temp));
        }

        ///////////////////// Properties /////////////////////////////
        private GameObject PoolContainer
        {
            get
            {
                // Created on first use, and again after Clear destroys it.
                if (mPoolContainer == null)
                {
                    mPoolContainer = Util.CreateGameObject("PoolContainer", 0ul, 0, true);
                }
                return mPoolContainer;
            }
        }

        /// <summary>
        /// Pairs a pooled GameObject with the time it was last recycled.
        /// </summary>
        public class CachedItem : IDisposable
        {
            public GameObject Obj;
            public float LastOpTime;

            private DFObjectsPool mPool;

            public CachedItem(DFObjectsPool pool)
            {
                mPool = pool;
            }

            public void Dispose()
            {
                // Obj is cleared after handing it off, so a second Dispose does nothing.
                if (Obj != null && mPool != null)
                {
                    Obj.transform.parent = null;
                    mPool.DelayDestroy(Obj);
                    Obj = null;
                }
            }
        }

        /// <summary>
        /// Prefix that marks a GameObject as never poolable.
        /// </summary>
        public const string NORECYCLE_OBJECT_NAME = "NoRecycle";

        // 释放对象的最大间隔，如果超过了这个间隔则进行释放
        const float MAX_RELEASE_DELAY = 0.5f; 

        // 当出现游戏逻辑帧卡超过此值时，删除对象池中的对象，可以防止切换场景时卡帧
        const int MAX_DESTROY_COUNT_PER_FRAME = 100;

        // 对象池的对象队列的大小
        public static int MAX_QUEUE_COUNT = 60;
        /// <summary>
        /// 类型的池的队列大小
        /// </summary>
        public static int MAX_DISPOSABLE_COUNT = 60;

        // GameObject池的种类上限
        /// <remarks>
        /// 因为池子的对象种类只会与场景中的美术资产种类有关，应该在一个有限的值，
        /// 如果游戏资产不超过这个种类值，池子就会充实，理论上对象池中的项不可能到达这个上限
        /// </remarks>
        static int MAX_TYPE_COUNT = 30;

        /// <summary>
        /// GameObject Cache Container
        /// </summary>
        private GameObject mPoolContainer;

		/// <summary>
		/// GameObject Caches
		/// </summary>
		private Dictionary<string, List<CachedItem>> mCacheObjects = new Dictionary<string, List<CachedItem>>();

		/// <summary>
		/// Disposable Caches
		/// </summary>
		private Dictionary<string, List<IDisposable>> mCacheDisposables = new Dictionary<string, List<IDisposable>>();

		/// <summary>
		/// 被销毁的GameObject缓存
		/// </summary>
		Queue<GameObject> mDelayDestroyObjects = new Queue<GameObject>();

		/// <summary>
		/// Set by a rejected recycle so that the next Update runs ClearCache immediately.
		/// </summary>
		bool currentFrameNeedClearCache = false;
		float mLastDestroyTime = 0.0f;
		float mLastClearCacheTime = 0.0f;

		/// <summary>
		/// Scratch list of names to remove, reused by both halves of ClearCache.
		/// </summary>
		List<string> removeItems = new List<string>();
	}
}
