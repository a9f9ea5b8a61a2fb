/*
 * A pooled floating label that starts above an actor, moves away from that point and recycles
 * itself after 1.3 seconds. Init resets the lifetime and drift and picks a random offset before
 * the base setup runs. FollowActor, called once per update, places and scales the label from the
 * camera depth and then advances the drift. It then counts down the lifetime and, once it passes
 * zero, returns the object to the ResourceMan pool and marks it finished.
 */
using System;
using UnityEngine;


namespace EvteVex
{
	internal class GUIHudSelfCrit : GUIHudStaticLabel
	{
		public override string PREFAB_NAME
		{
			get
			{
				return GUIHudObject.HudPrefabName[6];
			}
		}

		public override string TYPE_NAME
		{
			get
			{
				return GUIHudObject.HudTypeName[6];
			}
		}

		protected Vector3 m_vAccumulation = Vector3.zero;

		protected float mLifeTime = 1.3f;

		protected float mSpeedY;

		public GUIHudSelfCrit(GameObject actor, float targetHeight, bool bDirUp) : base(actor, targetHeight, bDirUp)
		{
		}

		public override void Init()
		{
			this.mLifeTime = 1.3f;
			this.m_vAccumulation = Vector3.zero;
			// The offset is x in [-0.2, 0.2] and y in [-1, 0], in units that FollowActor
			// multiplies by the depth coefficient.
			this.m_relPos.x = UnityEngine.Random.Range(-0.2f, 0.2f);
			this.m_relPos.y = UnityEngine.Random.Range(-1f, 0f);
			base.Init();
			if (this.m_ObjectRef != null)
			{
				// Zero scale hides the label until the first FollowActor sets the depth-based
				// scale.
				this.m_ObjectRefTran.localScale = Vector3.zero;
			}
		}

		public override void FollowActor()
		{
			ThirdPersonViewCamera gameCamera = Singleton<Game>.Instance.GameCamera;
			if (!Util.CheckObjIsNull(gameCamera) && this.m_ObjectRef && this.m_ActorGameObject)
			{
				Vector3 vector = this.m_ActorGameObject.transform.position;
				vector.y += base.TargetHeight;
				float d = 1f;
				d = GUIHudHelper.GetScaleCoefficient(gameCamera.CurCamPos, gameCamera.CurCamForward, vector);
				// The offset and drift grow with depth: at 20 units d is 2, so an offset of 0.1
				// moves 0.2 world units. The scale is then d * 0.03, here 0.06.
				Vector3 vector2 = vector + (this.m_relPos + this.m_vAccumulation) * d;
				d *= 0.03f;
				Vector3 one = Vector3.one;
				one *= d;
				if (this.m_ObjectRefTran.position != vector2)
				{
					this.m_ObjectRefTran.position = vector2;
				}
				if (this.m_ObjectRefTran.localScale != one)
				{
					this.m_ObjectRefTran.localScale = one;
				}
				if (base.bUp)
				{
					// Upward labels drift along y at mSpeedY per second; the others drift down and
					// toward the camera at 2 units per second.
					this.m_vAccumulation += Time.deltaTime * new Vector3(0f, this.mSpeedY, 0f);
				}
				else
				{
					Vector3 normalized = (gameCamera.CurCamPos - vector2).normalized;
					this.m_vAccumulation += Time.deltaTime * (new Vector3(0f, -this.mSpeedY, 0f) + normalized * 2f);
				}
			}
			// The countdown runs even when the camera or actor is missing, so the label is still
			// recycled.
			this.mLifeTime -= Time.deltaTime;
			if (this.mLifeTime < 0f)
			{
				Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudSelfCrit>(this.TYPE_NAME, this);
				this.m_bIsFinished = true;
			}
		}
	}
}
