/*
 * A GeneralEffect that stretches a link prefab from the caster's birth object to a target actor
 * and pins a second effect onto that target. CreateEffectInstance resolves the target from
 * TargetID and starts loading both prefabs. The load callbacks keep each instance, or return it to
 * ResourceMan when no target exists. Update re-resolves the target every frame, moves the target
 * effect to its attach point and aims and stretches the link. OnRecycle and Dispose destroy the
 * target effect and clear the target state so the instance can be pooled.
 */
using System;
using UnityEngine;
using EvteVex.Unity;

namespace EvteVex
{
	// 窜链效果
	public class LinkEffect : GeneralEffect
	{

		public LinkEffect(GameObject hostGameObject, CustomAnimationEvent animBehav)
			: base(hostGameObject, animBehav)
		{
			m_iType = GameEffectType.EFFECTTYPE_LINK;
		}

        public override void Reset(GameObject hostGameObject, CustomAnimationEvent animBehav)
        {
            base.Reset(hostGameObject, animBehav);
            // Reapplies the link type after base.Reset, as the constructor does, so an instance
            // reused through Reset keeps it.
            m_iType = GameEffectType.EFFECTTYPE_LINK;
        }

		public override void OnRecycle()
		{
			base.OnRecycle();

			// 回收默认为内存回收
			if (mTargetEffectPrefabTran != (null))
			{
				// The target effect is destroyed outright, not returned to the object pool.
				UnityEngine.Object.Destroy(mTargetEffectPrefabTran.gameObject);
                mTargetEffectPrefabTran = null;
			}

            // Clears every target reference so a reused instance starts without stale state.
            mTargetPlayer = null;
            mTargetAttachmentPoint = null;
            mTargetID = 0;
            mTargetEffectPrefabPath = null;
            mTargetEffectPrefabTran = null;
            mTargetEffectAttachPointTran = null;
            mTargetEffectAttachHeight = 0;
		}

		public override void CreateEffectInstance()
		{
			// A zero target or a target equal to the caster leaves mTargetPlayer null, so both
			// load callbacks will recycle what they load.
			if (mTargetID != 0 && mTargetID != mCasterID)
			{
				mTargetPlayer = Util.GetActorGameObject(mTargetID);
			}

			CreateLinkPrefab();
		}

		//! 创建连接的效果
		void CreateLinkPrefab()
		{
			var playsound = Util.GetComponentInChildren<PlaySound>(m_hostGameObject);
			if (AnimBehav != null)
			{
				// Both loads are asynchronous; the callbacks may run later and store their results
				// on this instance.
				Bean<GFXEffectManager>.Instance.LoadEffect(m_uEffectPrefabPath, CasterID, m_hostGameObject.layer,
					(GameObject gameObj, bool bSuccess)=> {
						this.OnLinkPrefabLoadComplete(gameObj);
				}, mBreaker);

				Bean<GFXEffectManager>.Instance.LoadEffect(mTargetEffectPrefabPath, CasterID, m_hostGameObject.layer,
					(GameObject gameObj, bool bSuccess) =>
					{
						this.OnTargetEffectLoadComplete(gameObj);
					}, mBreaker);
			}
			if (playsound != null)
			{
				// With m_AudioOnlyHost set, the sound plays only when the local host player is the
				// caster. The return skips just the sound, because the loads have already started.
				if (m_AudioOnlyHost)
				{
					HostPlayer player = Singleton<Game>.Instance.GetHostPlayer();
					if (player == null || player.CID != mCasterID)
					{
						return;
					}
				}

				playsound.Play(mEffectAudioPath, mEffectAudioDelay);
			}
		}

		void OnTargetEffectLoadComplete(GameObject obj)
		{
			if (obj != null)
			{
				if (!mTargetPlayer) // 已经死亡等情况
				{
					// With no target, the instance goes back to ResourceMan under its own path
					// instead of being kept.
					Bean<ResourceMan>.Instance.RecycleObject(mTargetEffectPrefabPath, obj, true);
					return;
				}

				mTargetEffectPrefabTran = obj.transform;

				// 默认绑到腰部
				GameObject hitPoint = Util.FindChild(mTargetPlayer, "HH_hit");
				// Prefers the "HH_hit" child. Otherwise it uses the root transform, raised by half
				// the actor's height.
				mTargetEffectAttachPointTran = hitPoint != null ? hitPoint.transform : null;
				mTargetEffectAttachHeight = 0.0f;
				if (mTargetEffectAttachPointTran == null)
				{
					mTargetEffectAttachPointTran = mTargetPlayer.transform;
					mTargetEffectAttachHeight = GUIHudHelper.GetGameObjectHeight(mTargetPlayer) / 2;
				}
			}

		}

		void OnLinkPrefabLoadComplete(GameObject obj)
		{
			// Marked initialized even when nothing loaded or the prefab was recycled.
			mIntialized = true;

			if (obj)
			{
				if (!mTargetPlayer) // 已经死亡等情况
				{
					Bean<ResourceMan>.Instance.RecycleObject(m_uEffectPrefabPath, obj, true);
					return;
				}

				// 设定模型父物体
				m_uEffectGameObject = obj;

				// 计算倒计时长
				m_fDestroyCountDown = mCfgDestroyTime;

				IntializeEffectInstance(m_uEffectGameObject);

				// 拍脸
				CameraShakeController camShke = obj.GetComponent<CameraShakeController>();

				if (camShke != null)
				{
					HostPlayer player = Singleton<Game>.Instance.GetHostPlayer();
					// Shakes only for the caster's own host player, unless the controller forces
					// it.
					if ((player != null && player.CID == CasterID) || camShke.mForce)
					  Bean<CameraShakeHandler>.Instance.Shake(camShke.mDelayShakeTime, camShke.mAmplitude, camShke.mDecay,
						camShke.mRot, camShke.mRotScale, camShke.mType, camShke.mRandom, camShke.mInterval);
				}

				// 设置link座位
				if (mTargetPlayer != null)
				{
					// 优先链接点
					mTargetAttachmentPoint = Util.FindChild(mTargetPlayer, "HH_Link");
					// Prefers the "HH_Link" child and falls back to the actor root.
					if (mTargetAttachmentPoint == null)
					{
						mTargetAttachmentPoint = mTargetPlayer;
					}
				}
			}

		}

		public override void Update()
		{
            // Looked up every frame, so a despawned target becomes null and positioning stops.
            mTargetPlayer = Util.GetActorGameObject(mTargetID);

            // 更新倒计时、速度、距离等
            base.Update();

			if (mTargetPlayer != null)
			{
				// 目标
				if (mTargetEffectPrefabTran && mTargetEffectAttachPointTran)
				{
					Vector3 pos = mTargetEffectAttachPointTran.position;
					pos.y += mTargetEffectAttachHeight;
					mTargetEffectPrefabTran.position = pos;
					mTargetEffectPrefabTran.rotation = mTargetEffectAttachPointTran.rotation;
				}

				// 链接体
				if (m_uEffectGameObject && mTargetAttachmentPoint)
				{
					// 计算
					Vector3 dir = mTargetAttachmentPoint.transform.position - m_uEffectBirthObject.transform.position;
					Transform trans = m_uEffectGameObject.transform;
					trans.position = m_uEffectBirthObject.transform.position;
					// The link's local +Z is aimed at the target and scaled by the distance. For a
					// gap of (0,0,6), the rotation is identity and the scale is (1,1,6), so a
					// prefab one unit long along Z spans it.
					trans.rotation = Quaternion.FromToRotation(Vector3.forward, dir);
					trans.localScale = new Vector3(1f, 1f, dir.magnitude);
				}
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			// Destroys the target effect here too, since it was never handed to the pool.
			if (mTargetEffectPrefabTran != (null))
			{
				UnityEngine.Object.Destroy(mTargetEffectPrefabTran.gameObject);
				mTargetEffectPrefabTran = null;
			}
		}

		private GameObject mTargetPlayer = null;
		private GameObject mTargetAttachmentPoint = null;
        private UInt64 mTargetID = 0;
		protected string mTargetEffectPrefabPath = null;
		protected Transform mTargetEffectPrefabTran = null;
		private Transform mTargetEffectAttachPointTran = null;
		private float mTargetEffectAttachHeight = 0.0f;

        public UInt64 TargetID
        {
            get { return mTargetID; }
            set { mTargetID = value; }
        }
	}
}
