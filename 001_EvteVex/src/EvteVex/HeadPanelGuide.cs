/*
 * A MonoBehaviour that keeps an NPC guide panel, with three text labels under a "TargetGuide"
 * child, hovering above an actor. The panel copies the game camera's rotation.
 * CreateHeaderPanelGuide clones the prefab from ResourceMan, or, when no clone is available, loads
 * it asynchronously and hands it to the NPC through AsyncCreateNpcHeaderGuide. Either way it
 * parents, scales, labels and layers the panel, then adds and initialises this component or resets
 * the one already there. UpdateRotation, called with the owning NPC, follows the camera and the
 * actor. It asks the NPC to destroy the panel once the show time is exceeded.
 */
using System;
using LuaInterface;
using UnityEngine;

namespace EvteVex
{
	public class HeadPanelGuide : MonoBehaviour
	{
		public float TargetHeight
		{
			get
			{
				return this.mTargetHeight;
			}
			set
			{
				this.mTargetHeight = value;
			}
		}

		public GameObject TargetActor
		{
			get
			{
				return this.m_ActorGameObject;
			}
			set
			{
				this.m_ActorGameObject = value;
			}
		}

		public float RelativeHeight
		{
			get
			{
				return this.mRelHeight;
			}
			set
			{
				this.mRelHeight = value;
			}
		}

		public GameObject TargetObject
		{
			get
			{
				return this.mTargetObject;
			}
			set
			{
				this.mTargetObject = value;
			}
		}

		public string GetPrefabName()
		{
			return this.mPrefabName;
		}

		public void Init(int showTime, string uiName)
		{
			// Init must run before UpdateRotation, which writes through mTran.
			this.mTran = base.transform;
			this.mTargetObject = Util.FindChildBreadth(base.gameObject, "TargetGuide");
			this.mTime = 0f;
			this.mShowTime = showTime;
			this.mPrefabName = uiName;
		}

		public void UpdateRotation(NPC npc)
		{
			if (!this.mCurShowState)
			{
				return;
			}
			// Time accumulates only while shown, so hiding pauses the countdown; with showTime 15,
			// expiry comes after more than 15 shown seconds.
			this.mTime += Time.deltaTime;
			if (this.mTime > (float)this.mShowTime)
			{
				if (npc != null)
				{
					npc.DestoryNpcHeaderGuide();
					return;
				}
				// With a null NPC it only logs and goes on updating, logging again on every later
				// call.
				Debugger.LogError("HeadPanelGuide can not find npc", new object[0]);
			}
			ThirdPersonViewCamera gameCamera = Singleton<Game>.Instance.GameCamera;
			// Until an actor is assigned, only the timer advances.
			if (gameCamera == null || this.m_ActorGameObject == null)
			{
				return;
			}
			// Rotation and position are written only when they change; the cached values let
			// unchanged frames skip the transform writes.
			if (this.mCurRotation != gameCamera.CurCamRotation)
			{
				this.mCurRotation = gameCamera.CurCamRotation;
				this.mTran.rotation = this.mCurRotation;
			}
			Vector3 vector = this.m_ActorGameObject.transform.position;
			vector.y += this.TargetHeight;
			// d is fixed at 1, so the panel sits TargetHeight + RelativeHeight above the actor;
			// for 2 and 0.5 that is 2.5.
			float d = 1f;
			Vector3 vector2 = vector;
			vector2.y += this.RelativeHeight * d;
			if (this.mCurPos != vector2)
			{
				this.mCurPos = vector2;
				this.mTran.position = vector2;
			}
		}

		public void Default()
		{
			// Default clears the cached rotation and the timer and restores a 15-second show time,
			// but keeps the show state, cached position and prefab name.
			this.mCurRotation = Quaternion.identity;
			this.mTime = 0f;
			this.mShowTime = 15;
		}

		public void Show(bool bShow)
		{
			// Only a change from the stored state touches TargetGuide, and then only if its active
			// flag differs.
			if (this.mCurShowState != bShow)
			{
				this.mCurShowState = bShow;
				if (this.mTargetObject && this.mTargetObject.activeSelf != bShow)
				{
					this.mTargetObject.gameObject.SetActive(bShow);
				}
			}
		}

		public static HeadPanelGuide CreateHeaderPanelGuide(string uiName, int showTime, NPC npc, string desc1, string desc2, string desc3)
		{
			GameObject gameObject = null;
			string lowerName = uiName.ToLower();
			// A null clone sends the call down the async path, which returns null at once; the
			// panel reaches the NPC later, inside the load callback.
			gameObject = Bean<ResourceMan>.Instance.CloneGameObj(lowerName, true);
			if (gameObject == null)
			{
				LoadingCoroutine.PushCoroutine(Bean<ResourceMan>.Instance.LoadUIGameObj(lowerName, delegate(GameObject obj)
				{
					if (!obj.activeSelf)
					{
						obj.SetActive(true);
					}
					obj.transform.parent = GUIHudObject.NpcHudContainer.transform;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localRotation = Quaternion.identity;
					// Both paths apply the same uniform 0.015 scale under NpcHudContainer.
					obj.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
					obj.transform.FindChild("TargetGuide").FindChild("Target1").FindChild("Label").GetComponent<UILabel>().text = desc1;
					obj.transform.FindChild("TargetGuide").FindChild("Target2").FindChild("Label").GetComponent<UILabel>().text = desc2;
					obj.transform.FindChild("TargetGuide").FindChild("Target3").FindChild("Label").GetComponent<UILabel>().text = desc3;
					Util.TraverseSetGameObjectLayer(obj, 11);
					if (obj.GetComponent<HeadPanelGuide>() == null)
					{
						obj.AddComponent<HeadPanelGuide>();
						// The async path stores uiName as given, while the synchronous path stores
						// the lower-cased name, so GetPrefabName can differ in case.
						obj.GetComponent<HeadPanelGuide>().Init(showTime, uiName);
					}
					else
					{
						obj.GetComponent<HeadPanelGuide>().Default();
					}
					npc.AsyncCreateNpcHeaderGuide(obj.GetComponent<HeadPanelGuide>());
				}, false), null);
				return null;
			}
			Transform transform = gameObject.transform;
			transform.parent = GUIHudObject.NpcHudContainer.transform;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
			transform.FindChild("TargetGuide").FindChild("Target1").FindChild("Label").GetComponent<UILabel>().text = desc1;
			transform.FindChild("TargetGuide").FindChild("Target2").FindChild("Label").GetComponent<UILabel>().text = desc2;
			transform.FindChild("TargetGuide").FindChild("Target3").FindChild("Label").GetComponent<UILabel>().text = desc3;
			Util.TraverseSetGameObjectLayer(gameObject, 11);
			HeadPanelGuide headPanelGuide = gameObject.GetComponent<HeadPanelGuide>();
			if (headPanelGuide == null)
			{
				headPanelGuide = gameObject.AddComponent<HeadPanelGuide>();
				headPanelGuide.Init(showTime, lowerName);
			}
			else
			{
				headPanelGuide.Default();
			}
			return headPanelGuide;
		}

		public void DestoryHeaderPanelGuide()
		{
			// This destroys the whole panel GameObject, not just this component.
			UnityEngine.Object.Destroy(base.gameObject);
		}

		private Vector3 mCurPos = Vector3.zero;

		private float mCurScale = 1f;

		private Vector3 mVecScale = Vector3.zero;

		private Quaternion mCurRotation = Quaternion.identity;

		private float mRelHeight;

		private bool mCurShowState = true;

		private GameObject m_ActorGameObject;

		private Transform mTran;

		private float mTargetHeight;

		private int mShowTime = 15;

		private string mPrefabName;

		private GameObject mTargetObject;

		private float mTime;
	}
}
