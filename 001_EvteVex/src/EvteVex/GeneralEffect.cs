/*
 * A general effect: a prefab instance with optional sound, placed relative to a birth object or
 * put on the UI layer, then recycled after a countdown. Parameters come from a map or an
 * `AnimEventParam`. The first `Update` calls `Prepare`, which starts an asynchronous load tied to
 * the breaker. `EffectInstanceLoaded` places the instance, arms the countdown and may shake the
 * camera. Later `Update` calls count down and hand the instance back to `ResourceMan`.
 * `IsFinished` turns true once loading has finished and the instance is gone.
 */
using System.Collections.Generic;
using UnityEngine;
using GardaTra;
using EvteVex.Unity;

namespace EvteVex
{
	public class GeneralEffect : BaseEffect
	{
		protected Vector3 m_vPos = Vector3.zero;
		protected Vector3 m_vRot = Vector3.zero;
		protected Vector3 m_vScale = Vector3.one;

		// instance in this game world
		protected GameObject m_uEffectGameObject = null;

		// which layer the the effect will create upon
		protected GameObject m_uEffectBirthObject = null;

		// the source path of the effect prefab
		protected string m_uEffectPrefabPath = null;
		
		// related to effect audio
		protected string mEffectAudioPath = string.Empty;
		protected float mEffectAudioDelay = 0f;

		// whether the game effect created on my position
		protected bool m_bFixPoint = false;

		/// <summary>
		/// `mCfgDestroyTime` is the configured lifetime in seconds. `m_fDestroyCountDown` is its
		/// running copy, set on load.
		/// </summary>
		protected float mCfgDestroyTime = 0f;
		protected float m_fDestroyCountDown = 0;

		// whether the effect attached on UI layer
		protected bool m_bUILayer = false;

		protected bool m_AudioOnlyHost = false;

		// based on the rotation of birth game object
		protected bool m_BasedBirthRotation = false;

		protected bool mIntialized;
		public GeneralEffect (GameObject hostGameObject, CustomAnimationEvent animBehav) : base(hostGameObject, animBehav)
		{
			m_iType = GameEffectType.EFFECTTYPE_GENERAL;
		}

		public override void Reset (GameObject hostGameObject, CustomAnimationEvent animBehav)
		{
			base.Reset(hostGameObject, animBehav);
			m_iType = GameEffectType.EFFECTTYPE_GENERAL;
		}
		
		public override void Dispose ()
		{
			base.Dispose();

			if (m_uEffectGameObject) {
				Bean<ResourceMan>.Instance.RecycleObject(m_uEffectPrefabPath, m_uEffectGameObject, true);
				m_uEffectGameObject = null;
			}
		}

		public override bool ParseParameterData(AnimEventParam ep)
		{
			if (!base.ParseParameterData(ep))
				return false;

			m_bFixPoint = ep.mFixPoint;
			m_bUILayer = ep.mUILayer;
			m_AudioOnlyHost = ep.mAudioOnlyHost;
			m_uEffectPrefabPath = GetEffectiveStringParameter(ep.mEffectPrefabPath);
			// The birth object is resolved by path under the host. A null or "null" path gives no
			// birth object.
			m_uEffectBirthObject = AnimationEventHandler.GetGameObjectByName(GetEffectiveStringParameter(ep.mEffectBirthObjectPath), m_hostGameObject.GetComponent<CustomAnimationEvent>());
			mCfgDestroyTime = ep.mDestroyTime;
			// A lifetime of zero or less becomes `DEFAULT_DESTROY_TIME`.
			if (mCfgDestroyTime <= 0)
				mCfgDestroyTime = DEFAULT_DESTROY_TIME;

			m_vPos	= ep.mPos;
			m_vRot	= ep.mRot;
			m_vScale = ep.mScale;

			// for effeccts audio
			mEffectAudioPath = GetEffectiveStringParameter(ep.mEffectClipPath);
			mEffectAudioDelay = ep.mEffectClipDelay;

			m_BasedBirthRotation = ep.mBaseBirthRotation;

			return true;
		}

		public override void MapStringToMembers(Dictionary<string, string> map)
		{
			base.MapStringToMembers(map);
			m_bFixPoint			= AnimationEventHandler.GetBool(map, "fix");
			m_bUILayer			= AnimationEventHandler.GetBool(map, "uiLayer");
			m_AudioOnlyHost		= AnimationEventHandler.GetBool(map, "audioOnlyHost");
			m_uEffectPrefabPath = AnimationEventHandler.GetString(map, "path");
			m_uEffectBirthObject = AnimationEventHandler.GetGameObjectFromMap(map, "bir", m_hostGameObject.GetComponent<CustomAnimationEvent>());
			mCfgDestroyTime = AnimationEventHandler.GetFloat(map, "destroy");
			if (mCfgDestroyTime <= 0)
				mCfgDestroyTime = DEFAULT_DESTROY_TIME;
			// A missing key gives a zero vector, so an absent "sca" means a scale of (0,0,0), not
			// the (1,1,1) field default.
			m_vPos				= AnimationEventHandler.GetVector3(map, "pos");
			m_vRot				= AnimationEventHandler.GetVector3(map, "rot");
			m_vScale			= AnimationEventHandler.GetVector3(map, "sca");


			// for effeccts audio
			mEffectAudioPath	= AnimationEventHandler.GetString(map, "effectAudio");
			mEffectAudioDelay	= AnimationEventHandler.GetFloat(map, "effectAudioDelay");

			// based on the rotation of birth game object
			m_BasedBirthRotation = AnimationEventHandler.GetBool(map, "baseBirthRotation");
		}

		public override bool EqualEventParam(AnimEventParam ep)
		{
			if (!base.EqualEventParam(ep))
				return false;

			if (m_bFixPoint != ep.mFixPoint)
				return false;

			if (m_bUILayer != ep.mUILayer)
				return false;
			
			if (m_uEffectPrefabPath != ep.mEffectPrefabPath)
				return false;

			if (m_AudioOnlyHost != ep.mAudioOnlyHost)
				return false;
			
			if (m_vPos != ep.mPos)
				return false;
			
			if (m_vRot != ep.mRot)
				return false;
			
			if (m_vScale != ep.mScale)
				return false;
			
			if (mCfgDestroyTime != ep.mDestroyTime)
				return false;
			
			if (mEffectAudioPath != ep.mEffectClipPath)
				return false;
			
			if (mEffectAudioDelay != ep.mEffectClipDelay)
				return false;
			
			if (m_BasedBirthRotation != ep.mBaseBirthRotation)
				return false;

			return true;
		}

		public override void ExportToEventParam(AnimEventParam ep)
		{
			base.ExportToEventParam(ep);
			
			ep.mFixPoint			= m_bFixPoint;
			ep.mUILayer				= m_bUILayer;
			ep.mEffectPrefabPath	= m_uEffectPrefabPath;
			ep.mAudioOnlyHost		= m_AudioOnlyHost;
			ep.mPos					= m_vPos;
			ep.mRot					= m_vRot;
			ep.mScale				= m_vScale;
			ep.mDestroyTime			= mCfgDestroyTime;
			ep.mEffectClipPath		= mEffectAudioPath;
			ep.mEffectClipDelay		= mEffectAudioDelay;
			ep.mBaseBirthRotation	= m_BasedBirthRotation;
		}

		public override void Update ()
		{
			base.Update();

			// Counts down only while an instance exists, so nothing happens before the load
			// completes.
			if (m_uEffectGameObject) {
				m_fDestroyCountDown -= Time.deltaTime;
				if (m_fDestroyCountDown <= 0) {
					Bean<ResourceMan>.Instance.RecycleObject(m_uEffectPrefabPath, m_uEffectGameObject, true);
					m_uEffectGameObject = null;
				}
			}
		}

		public override bool IsFinished ()
		{
			// Until the load callback runs, the effect is never finished, even though
			// `m_uEffectGameObject` is null.
			return mIntialized && m_uEffectGameObject == null;
		}
		
		// load complete callback function for instance game object
		private void EffectInstanceLoaded(GameObject gfx)
		{
			// Set even when the load returns null, so a failed load finishes the effect right
			// away.
			mIntialized = true;
			if (gfx != null) {
				m_uEffectGameObject = gfx;

				Transform tran = m_uEffectGameObject.transform;
				// Starts from an identity world transform. With no UI flag and no birth object,
				// the instance stays at the origin.
				tran.position = Vector3.zero;
				tran.localScale = Vector3.one;
				tran.rotation = Quaternion.identity;

				m_fDestroyCountDown = mCfgDestroyTime;     // auto destroy time

				IntializeEffectInstance(m_uEffectGameObject);

                //检查是否属于镜头震动：
                CameraShakeController csc = m_uEffectGameObject.GetComponent<CameraShakeController>();
                if (null != csc)
                {
                    HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
                    // Shakes only for the local player's own caster, unless the controller forces
                    // it.
                    if ((null != hp && hp.CID == CasterID) || csc.mForce)
                        Bean<CameraShakeHandler>.Instance.Shake(csc.mDelayShakeTime, csc.mAmplitude, csc.mDecay, csc.mRot, csc.mRotScale, 
                            csc.mType, csc.mRandom, csc.mInterval);
                }
			}
		}
		
		public virtual void CreateEffectInstance()
		{
            // The load starts only when the effect is bound to an animation component. The success
            // flag is ignored, and the object is passed on as is.
            PlaySound temp = Util.GetComponentInChildren<PlaySound>(m_hostGameObject);
            if(AnimBehav != null)
                Bean<GFXEffectManager>.Instance.LoadEffect(m_uEffectPrefabPath, CasterID, m_hostGameObject.layer, (GameObject gameObj, bool bSuccess) =>
                    {
                        EffectInstanceLoaded(gameObj);
                    }, mBreaker);

			// Sound needs a `PlaySound` under the host and a non-empty clip path. The sound plays
			// whether or not the prefab load started.
			if (temp == null || string.IsNullOrEmpty(mEffectAudioPath))
				return;

			// Host-only audio plays only when the local player is the caster.
			if (m_AudioOnlyHost) {
				HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
				if (hp == null || hp.CID != mCasterID)
					return;
			}

			temp.Play(mEffectAudioPath, mEffectAudioDelay);
		}

		public void IntializeEffectInstance(GameObject gameObject)
		{
			if (gameObject == null) {
				return;
			}

			// UI effects get the UI layer recursively and are hidden, then shown only when the
			// local player is the caster.
			if (m_bUILayer) {
				Util.TraverseSetGameObjectLayer(gameObject, (int)LAYER.LAYER_UI);

				if (gameObject.gameObject.activeSelf)
				{
				    gameObject.SetActive(false);
				}

			    HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
			    if (hp != null && hp.CID == mCasterID && gameObject && !gameObject.activeSelf)
			    {
                    gameObject.SetActive(true);
			    }
			} else if (m_uEffectBirthObject != null) {
				Transform tran = gameObject.transform;
				Transform birthTran = m_uEffectBirthObject.transform;

				// create the game effect on my position
				if (m_bFixPoint) {
					// Assigning `parent` keeps the world position; the position is then
					// overwritten just below.
					tran.parent = birthTran;
				}

				// The offset is rotated by the host and scaled component-wise by the birth root's
				// scale. For example, pos (0,1,2), identity rotation and root scale (2,2,2) give
				// (0,2,4) added to the birth position. The scale below is local, so when parented
				// it is relative to the birth object.
				Vector3	offset = Vector3.Scale(m_hostGameObjectTran.rotation * m_vPos, birthTran.root.localScale);

				// offset
				tran.position = offset + birthTran.position;

				// rotation
				if (m_BasedBirthRotation) {
					// The rotation is taken either from the birth object or from the host, then
					// `m_vRot` in Euler degrees is applied on top.
					tran.rotation = birthTran.rotation * Quaternion.Euler(m_vRot);
				}
				else {
					tran.rotation = m_hostGameObjectTran.rotation * Quaternion.Euler(m_vRot);
				}

				// scale
				tran.localScale = m_vScale;

                if (gameObject && !gameObject.activeSelf)
                {
				    gameObject.SetActive(true);
                }
			}
		}

		public override void Prepare ()
		{
			base.Prepare();
			CreateEffectInstance();
		}
		
		public override void OnRecycle()
		{
			base.OnRecycle();

			// The live instance is returned to the pool before the fields are cleared, and every
			// parameter goes back to its field default.
			if (m_uEffectGameObject) {
				Bean<ResourceMan>.Instance.RecycleObject(m_uEffectPrefabPath, m_uEffectGameObject, true);
				m_uEffectGameObject = null;
			}

			m_uEffectGameObject = null;
			m_uEffectBirthObject = null;
			m_uEffectPrefabPath = null;

			mEffectAudioPath = string.Empty;
			mEffectAudioDelay = 0;

			m_bFixPoint = false;

			mCfgDestroyTime = 0;
			m_fDestroyCountDown = 0;
			
			m_vPos		= Vector3.zero;
			m_vRot		= Vector3.zero;
			m_vScale	= Vector3.one;

			m_bUILayer = false;

			m_BasedBirthRotation = false;

			mIntialized = false;
		}
	}
}
