/*
 * A pooled floating effect label that is placed above an actor, drifts and then returns itself to
 * the ResourceMan pool after 1.3 seconds. Init sets a random starting offset and a zero scale, and
 * clears the drift and lifetime. FollowActor then runs once per update: it computes a depth
 * coefficient from the game camera and uses it for both the position and the scale. It grows the
 * accumulated drift and finally ticks the lifetime, setting the finished flag once the lifetime
 * expires.
 */
using System;
using UnityEngine;


namespace EvteVex
{
	internal class GUIHudSelfEffect : GUIHudStaticLabel
	{
		public override string PREFAB_NAME
		{
			get
			{
				return GUIHudObject.HudPrefabName[7];
			}
		}

		public override string TYPE_NAME
		{
			get
			{
				return GUIHudObject.HudTypeName[7];
			}
		}

		protected Vector3 m_vAccumulation = Vector3.zero;

		protected float mLifeTime = 1.3f;

		protected float mSpeedY;

		public GUIHudSelfEffect(GameObject actor, float targetHeight, bool bDirUp) : base(actor, targetHeight, bDirUp)
		{
		}

		public override void Init()
		{
			this.mLifeTime = 1.3f;
			this.m_vAccumulation = Vector3.zero;
			// Random x in [-0.2, 0.2] and y in [-1, 0], later scaled by the depth coefficient.
			this.m_relPos.x = UnityEngine.Random.Range(-0.2f, 0.2f);
			this.m_relPos.y = UnityEngine.Random.Range(-1f, 0f);
			base.Init();
			if (this.m_ObjectRef != null)
			{
				// The label stays invisible until FollowActor gives it a scale.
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
				// For a point 30 units deep, d is 3: the offset is tripled and the scale becomes 3
				// * 0.03 = 0.09.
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
					// Drift accumulates per second: upward at mSpeedY, or else downward plus 2
					// units per second toward the camera.
					this.m_vAccumulation += Time.deltaTime * new Vector3(0f, this.mSpeedY, 0f);
				}
				else
				{
					Vector3 normalized = (gameCamera.CurCamPos - vector2).normalized;
					this.m_vAccumulation += Time.deltaTime * (new Vector3(0f, -this.mSpeedY, 0f) + normalized * 2f);
				}
			}
			// This runs outside the camera/actor check, so the label is recycled even if its actor
			// is gone.
			this.mLifeTime -= Time.deltaTime;
			if (this.mLifeTime < 0f)
			{
				Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudSelfEffect>(this.TYPE_NAME, this);
				this.m_bIsFinished = true;
			}
		}
	}
}
