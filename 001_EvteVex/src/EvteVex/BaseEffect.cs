/*
 * Defines the common life cycle of pooled animation effects. `CreateEffect` takes a recycled
 * instance from the `ResourceMan` pool by type name and re-binds it with `Reset`, or constructs a
 * new one. Parameters then arrive either as a key/value map routed to `MapStringToMembers` or as
 * an `AnimEventParam`. The first `Update` runs `Prepare` once, and subclasses do their real
 * creation there. A `Co.Breaker` is kept per use so that pending asynchronous work can be broken
 * in `Dispose` or `OnRecycle`.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GardaTra;
using EvteVex.Unity;

namespace EvteVex
{
	public abstract class BaseEffect : IDisposable, IRecycleable
	{
		/// <summary>
		/// `CreateEffect` indexes this array by `(int)type`, so the order must match the integer
		/// values of the general, skill and link types.
		/// </summary>
		public static string[] RcyEffectName = new string[]{ "generalefffect", "skilleffect", "linkeffect" };

		public static float DEFAULT_DESTROY_TIME = 3f;
		protected bool m_bPrepared = false;
		protected string m_strName = null;
		protected GameEffectType m_iType = 0;
		protected bool m_bFirstEditorView = true;
		protected GameObject m_hostGameObject = null;
		protected Transform m_hostGameObjectTran = null;
		protected CustomAnimationEvent mAnimBehav;
		/// <summary>
		/// Handed to asynchronous loads. Breaking it stops their callbacks for this use of the
		/// effect.
		/// </summary>
		protected Co.Breaker mBreaker;
		public CustomAnimationEvent AnimBehav {
			get {
				return mAnimBehav;
			}
		}
		protected ulong mCasterID = 0;
		public ulong CasterID{
			get {
				return mCasterID;
			}
			set {
				mCasterID = value;
			}
		}

		public BaseEffect (GameObject hostGameObject, CustomAnimationEvent animBehav)
		{
			m_hostGameObject = hostGameObject;
			m_hostGameObjectTran = m_hostGameObject.transform;
			mAnimBehav = animBehav;
			mBreaker = new Co.Breaker();
		}

		/// <summary>
		/// Mirrors the constructor for a pooled instance. It replaces the breaker that `OnRecycle`
		/// only broke.
		/// </summary>
		public virtual void Reset(GameObject hostGameObject, CustomAnimationEvent animBehav)
		{
			m_hostGameObject = hostGameObject;
			m_hostGameObjectTran = m_hostGameObject.transform;
			mAnimBehav = animBehav;
			mBreaker = new Co.Breaker();
		}

		public virtual void Dispose ()
		{	
			if (mBreaker != null) {
				mBreaker.Break();
				mBreaker = null;
			}
		}

		/// <summary>
		/// Returns false for null or blank input. The parsing rules match
		/// `AnimationEventHandler.ParseMessage`.
		/// </summary>
		public virtual bool ParseParameterString (string str) {
			if (str == null || str.Trim() == "")
				return false;
			
			Dictionary<string, string> map = new Dictionary<string, string>();
			string[] paramArray = str.Split(new string[] {"@@"}, StringSplitOptions.RemoveEmptyEntries);
			foreach (string p in paramArray) {
				string[] keyValue = p.Split('=');
				if (keyValue.Length == 2 && keyValue[1] != "" && keyValue[1] != "null") {
					map[keyValue[0].Trim()] = keyValue[1];
				}
			}
			
			this.MapStringToMembers(map);

			return true;
		}

		public virtual bool ParseParameterData(AnimEventParam ep)
		{
			if (ep == null)
				return false;

			return true;
		}

		public virtual bool ParseParameterString(Dictionary<string, string> map)
		{
			if (map == null || map.Count <= 0) {
				return false;
			}
			
			this.MapStringToMembers(map);
			
			return true;
		}
		
		public virtual void MapStringToMembers(Dictionary<string, string> map)
		{
			Name	= AnimationEventHandler.GetString(map, "Name");
		}

		public virtual bool EqualEventParam(AnimEventParam ep)
		{ 
			if ((int)m_iType != ep.mType)
				return false;

			return true;
		}
		
		public virtual void ExportToEventParam(AnimEventParam ep) 
		{
			ep.mType = (int)m_iType;
		}

		/// <summary>
		/// `m_bPrepared` makes `Prepare` run on the first `Update` only, until `OnRecycle` clears
		/// it.
		/// </summary>
		public virtual void Update ()
		{
			if (!m_bPrepared) {
				Prepare();
			}
		}

		public virtual void Prepare ()
		{
			m_bPrepared = true;
		}
		
		public virtual bool IsFinished ()
		{
			return true;
		}
		
		/// <summary>
		/// Returns the instance to a neutral state before pooling. The broken breaker is kept until
		/// `Reset` swaps in a new one.
		/// </summary>
		public virtual void OnRecycle ()
		{
			m_bPrepared = false;
			m_strName = null;
			m_iType = GameEffectType.EFFECTTYPE_GENERAL;
			m_hostGameObject = null;
			m_hostGameObjectTran = null;
			mAnimBehav = null;
			m_bFirstEditorView = true;
			
			if (mBreaker != null) {
				mBreaker.Break();
			}

			mCasterID = 0;
		}
		
		public virtual void OnReuse ()
		{
		}
		
		public string Name {
			set {
				m_strName = value;
			}
			get {
				return m_strName;
			}
		}

		public GameEffectType EffectType {
			get {
				return m_iType;
			}
		}	

		/// <summary>
		/// Twice the resource manager's cache time.
		/// </summary>
		public float CacheTime {
			get {
				return Bean<ResourceMan>.Instance.CacheTime * 2;
			}
		}

		public float RecycleTime {
			get;
			set;
		}

		/// <summary>
		/// Any other type, including NONE, returns null.
		/// </summary>
		public static BaseEffect CreateEffect(GameEffectType type, GameObject hostGameObject, CustomAnimationEvent animBehav)
		{
			BaseEffect e = null;
				
			if (type == GameEffectType.EFFECTTYPE_GENERAL) {
				e = Bean<ResourceMan>.Instance.GetDisposable<GeneralEffect>(RcyEffectName[(int)type]);
				if (e != null) {
					e.Reset(hostGameObject, animBehav);
				} else {
					e = new GeneralEffect(hostGameObject, animBehav);
				}
			} else if (type == GameEffectType.EFFECTTYPE_SKILL) {
				e = Bean<ResourceMan>.Instance.GetDisposable<SkillEffect>(RcyEffectName[(int)type]);
				if (e != null) {
					e.Reset(hostGameObject, animBehav);
				} else {
					e = new SkillEffect(hostGameObject, animBehav);
				}
			} else if (type == GameEffectType.EFFECTTYPE_LINK) {
				e = Bean<ResourceMan>.Instance.GetDisposable<LinkEffect>(RcyEffectName[(int)type]);
				if (e != null) {
					e.Reset(hostGameObject, animBehav);
				} else {
					e = new LinkEffect(hostGameObject, animBehav);
				}
			} 
			return e;		
		}

		/// <summary>
		/// Builds the path from `obj` up to the child of `targetObject`. For example, Hand under
		/// Arm under Hero, with target Hero, gives "Arm/Hand". Any leading "root name/" prefix is
		/// then removed.
		/// </summary>
		public static string GetRelativePath(UnityEngine.Transform obj, GameObject targetObject)
		{
			string name = obj.name;
			if (obj.name == targetObject.name) {
				name = obj.name;
			}
			else {
				while (obj.parent.name != targetObject.name) {
					obj = obj.parent;
					name = obj.name + "/" + name;
				}

				name = name.Replace(obj.root.name + "/", "");
			}
			
			return name;
		}
		
		/// <summary>
		/// Treats both empty text and the literal "null" as no value.
		/// </summary>
		public static string GetEffectiveStringParameter(string inStr)
		{
			if (string.IsNullOrEmpty(inStr))
				return null;
			
			if (inStr == "null")
				return null;

			return inStr;
		}
	}
}
