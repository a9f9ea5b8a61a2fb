/*
 * A component that receives animation events on a character and forwards them to an
 * `AnimationEventHandler`. `Invoke` takes a text message, while `InvokeInt` looks up a stored
 * parameter record by id. The component also holds the caster id, the target ids and the pending
 * per-target damage data that skill effects take from it. `FlushDamageInfo` reports whatever is
 * left.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	public class CustomAnimationEvent : MonoBehaviour
	{
		public const string EVENT_CREATE_EFFECT = "GeneralEffect";
		public const string EVENT_SKILL_EFFECT = "SkillEffect";
		public const string EVENT_LINK_EFFECT = "LinkEffect";

		private AnimationEventHandler mHandler = null;
		private GardaTra.CharacterAnimEventContainer mEventDataContainer;

		[HideInInspector]
		private ulong mCasterID = 0;
		public ulong CasterID{
			get {
				return mCasterID;
			}
			set {
				if (mCasterID != value) {
					mCasterID = value;
				}
			}
		}
		
		[HideInInspector]
		List<ulong> mTargetIDs = new List<ulong>(8);
		public List<ulong> TargetIDs {
			get {
				return mTargetIDs;
			}
		}
		
		[HideInInspector]
		private byte mAttackStamp = 0;
		public byte AttackStamp {
			get {
				return mAttackStamp;
			}
			set {
				mAttackStamp = value;
			}
		}
		
		/// <summary>
		/// Shared with the handler, which removes each skill target's entries from this same list.
		/// </summary>
		[HideInInspector]
		private List<TARGET_DATA> mTargetInfo = null;
		
		[HideInInspector]
		private ATT_STATUS mAttStatus = ATT_STATUS.NONE;
		public ATT_STATUS AttStatus {
			get {
				return mAttStatus;
			}
			set {
				mAttStatus = value;
			}
		}

		private void Awake()
		{
			mHandler = new AnimationEventHandler();
			mTargetInfo = new List<TARGET_DATA>();
		}

		public void OnDestroy()
		{
			if (mHandler != null) {
				mHandler.Dispose();
				mHandler = null;
			}

			Bean<GFXEffectManager>.Instance.RemoveEffectForCaster(CasterID);
		}

		public void Invoke(string message)
		{
			if (mHandler != null)
				mHandler.Handle(message, this);
		}

		/// <summary>
		/// The event container is fetched lazily, on first use, and cached. Unknown ids are
		/// ignored.
		/// </summary>
		public void InvokeInt(int id)
		{
			if (mEventDataContainer == null) {
				mEventDataContainer = GetComponent<GardaTra.CharacterAnimEventContainer>();
			}
				
			if (mEventDataContainer != null) {
				GardaTra.AnimEventParam ep = mEventDataContainer.GetEventParameter(id);
				if (ep != null) {
					mHandler.Handle(ep, this);
				}
			}
		}

		public void AddTargetData(TARGET_DATA target)
		{
			if (mTargetInfo != null)
				mTargetInfo.Add(target);
			return;
		}
		
		public List<TARGET_DATA> GetTargetData()
		{
			return mTargetInfo;
		}
		
		/// <summary>
		/// The argument is not used; all entries are cleared.
		/// </summary>
		public void ClearTargetData(string effectName)
		{
			if (mTargetInfo != null)
				mTargetInfo.Clear();
		}

		public void FlushDamageInfo()
		{
			if (mTargetInfo == null)
				return;

			if (mTargetInfo.Count > 0) {
				// The list is copied and cleared before reporting, so manager calls that add new
				// entries don't change the list being iterated.
				List<TARGET_DATA> _copyOut = new List<TARGET_DATA>();
				_copyOut.AddRange(mTargetInfo);
				mTargetInfo.Clear();

				for (int i = 0; i < _copyOut.Count; i++) {
					TARGET_DATA _tData = _copyOut[i];

					Bean<GFXEffectManager>.Instance.SkillEffectShowDamageInfo(mCasterID, _tData.idTarget, _tData.modifier, _tData.damage, _tData.reboundDamage, _tData.absorbDamage);
				}

                //办这个时候才算统一施加伤害 状态也在这里统一设置
                AttStatus = ATT_STATUS.NONE;
			}
		}
	}
}
