/*
 * A lazily created singleton that loads effect prefabs through `Resources.Load` and caches them by
 * the path the caller passed in. Each cache entry holds the loaded object, or null until a load
 * succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	class PriorityGamePrefab
	{
		public GameObject PrefabObject = null;
		public string PrefabPath = "";
		public PriorityGamePrefab(string path) {
			PrefabPath = path;	
		}
	}

	public class GameEffectPrefabManager
	{	
		private static GameEffectPrefabManager m_Instance = null;
		public static GameEffectPrefabManager Instance {
			get {
				if (m_Instance == null) {
					m_Instance = new GameEffectPrefabManager();
				}
				return m_Instance;
			}
		}

		private Dictionary<string, PriorityGamePrefab> m_PrefabsDic = new Dictionary<string, PriorityGamePrefab>();
		
		private GameEffectPrefabManager ()
		{
			Init();
		}

		private void Init() 
		{
		}

		// get the game effect prefab from host empty gameObject data--path
		public GameObject GetGameEffectPrefab(string path)
		{	
			if (string.IsNullOrEmpty(path)) {
				return null;
			}

			// Found in the cache. A successful earlier load is reused; otherwise loading is tried
			// again.
			if (m_PrefabsDic.ContainsKey(path)) {
				PriorityGamePrefab priorityGamePrefab = m_PrefabsDic[path];
				if (priorityGamePrefab.PrefabObject != null) {
					return priorityGamePrefab.PrefabObject;
				} else {
					// `Resources.Load` paths have no extension. For example, "Fx/Fire.prefab"
					// becomes "Fx/Fire"; any text after ".prefab" is cut as well.
					int extIndex = path.IndexOf(".prefab");
					if (extIndex >= 0)
						path = path.Substring(0, extIndex);
					priorityGamePrefab.PrefabObject = (GameObject)Resources.Load(path, typeof(GameObject));
					if (priorityGamePrefab.PrefabObject != null) {
						priorityGamePrefab.PrefabPath = path;
						return priorityGamePrefab.PrefabObject;
					} else {
						return null;
					}
				}
			} else {

				// The entry is stored under the original path before loading. A failed load leaves
				// a null object that the next call retries.
				PriorityGamePrefab prefab = new PriorityGamePrefab(path);
				m_PrefabsDic.Add(path, prefab);

				int extIndex = path.IndexOf(".prefab");
				if (extIndex >= 0)
					path = path.Substring(0, extIndex);
				prefab.PrefabObject = (GameObject)Resources.Load(path, typeof(GameObject));
				if (prefab.PrefabObject != null) {
					prefab.PrefabPath = path;
					return prefab.PrefabObject;
				} 
				else {
					return null;
				}
			}
		}
	}
}
