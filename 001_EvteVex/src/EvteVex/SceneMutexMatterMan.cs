/*
 * Keeps the scene's mutex matters in step with the host player's country and that country's king.
 * OnEnterGameWorld passes the current scene's country, made zero-based, to
 * SceneMutexMatterContainer, then UpdateMutexMatterKing sends the container a king code. Depending
 * on whether the container then holds any king matter, it refreshes, spawns or removes the king
 * dynamic object. UpdateMutexMatterKing and ClearGuideMove address that object by one shared fixed
 * id.
 */
using System;
using GNET;
using UnityEngine;

namespace EvteVex
{
	/// <summary>
	/// 切换场景时需要清除的的静态物体
	/// </summary>
	public class SceneMutexMatterMan : IDisposable
	{
		public void Dispose()
		{
		}

		public bool OnEnterGameWorld()
		{
			// 更新玩家国家编号
			if (Bean<DFSceneManager>.Instance.CurSceneCfg != null)
			{
				// map_country is one-based here, so a config with map_country 3 sends country
				// index 2.
				SceneMutexMatterContainer.UpdateMutexMatterCountry(Bean<DFSceneManager>.Instance.CurSceneCfg.map_country - 1);
			}

			UpdateMutexMatterKing();

			return true;
		}

		/// <summary>
		/// 更新国王信息
		/// </summary>
		public void UpdateMutexMatterKing()
		{
			if (Singleton<Game>.Instance.GetHostPlayer() != null 
				&& Bean<DFSceneManager>.Instance.CurSceneCfg != null)
			{
				// Only countries 1 to 6 are handled, so the index into mKingInfo is 0 to 5.
				// Outside that range, with a host and a config present, the container's king state
				// is left as it was.
				if (Bean<DFSceneManager>.Instance.CurSceneCfg.map_country > 0 
					&& Bean<DFSceneManager>.Instance.CurSceneCfg.map_country <= 6)
				{
					Singleton<Game>.Instance.GetHostPlayer().ShowCountryId = Bean<DFSceneManager>.Instance.CurSceneCfg.map_country - 1;
					if (Singleton<Game>.Instance.GetHostPlayer().mKingInfo[Bean<DFSceneManager>.Instance.CurSceneCfg.map_country - 1].hasKing)
					{
						// King codes sent to the container are 0 for no king, 1 for kingGender 0
						// and 2 for kingGender 1. Any other gender sends nothing.
						if (Singleton<Game>.Instance.GetHostPlayer().mKingInfo[Bean<DFSceneManager>.Instance.CurSceneCfg.map_country - 1].kingGender == 0)
						{
							SceneMutexMatterContainer.UpdateMutexMatterKing(1);
						}
						else if (Singleton<Game>.Instance.GetHostPlayer().mKingInfo[Bean<DFSceneManager>.Instance.CurSceneCfg.map_country - 1].kingGender == 1)
						{
							SceneMutexMatterContainer.UpdateMutexMatterKing(2);
						}
					}
					else
					{
						SceneMutexMatterContainer.UpdateMutexMatterKing(0);
					}
				}
			}
			else
			{
				SceneMutexMatterContainer.UpdateMutexMatterKing(0);
			}

			// The count is read after the update above, so the container's list decides whether
			// the king object is kept or removed.
			if (SceneMutexMatterContainer.mLstSceneMutexMatterKing.Count >= 1)
			{
				ulong guideId = 3377699721528272;
				DyObjectKing object_guide =
					Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(guideId) as DyObjectKing;
				if (object_guide != null)
				{
					// 重新设置国王名字，头衔
					object_guide.SetName();
				}
				else
				{
					_MatterShowInfo matterInfoKing = new _MatterShowInfo();
					matterInfoKing.matterid = guideId;
					matterInfoKing.matterType = (int)DYOBJ_TYPE.KING;
					// The new king object takes the first king matter's local position, not its
					// world position.
					matterInfoKing.posX = SceneMutexMatterContainer.mLstSceneMutexMatterKing[0].transform.localPosition.x;
					matterInfoKing.posY = SceneMutexMatterContainer.mLstSceneMutexMatterKing[0].transform.localPosition.y;
					matterInfoKing.posZ = SceneMutexMatterContainer.mLstSceneMutexMatterKing[0].transform.localPosition.z;
					matterInfoKing.dir = 1;
					MatterShowInfo matterInfoTemp = new MatterShowInfo();
					matterInfoTemp.base_info = matterInfoKing;
					Singleton<Game>.Instance.DyObjectMan.DyObjectEnter(ref matterInfoTemp);
				}
			}
			else
			{
				ClearGuideMove();
			}
		}

		/// <summary>
		/// 清除王对象
		/// </summary>
		public void ClearGuideMove()
		{
			// Must stay equal to the id used in UpdateMutexMatterKing, or the spawned object is
			// never found and removed.
			ulong guideId = 3377699721528272;
			if (Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(guideId) as DyObjectKing != null)
			{
				Singleton<Game>.Instance.DyObjectMan.DyObjectLeaveSyna(guideId);
			}
		}

		public bool OnLeaveGameWorld()
		{
			return true;
		}

		public void Update()
		{
		}

		public void LateUpdate()
		{
		}
	}
}
