/*
 * Declares enumerations for animator layers and parameters, effect types and states, app and login
 * stages, network kinds and material layers. Also declares interfaces for sky settings, for
 * initialising and clearing objects, and for reusing pooled objects. Most enum values are
 * implicit, so inserting a member renumbers those after it.
 */
using UnityEngine;

namespace EvteVex
{
	/// <summary>
	/// 动画层
	/// </summary>
	public enum ANIMATOR_LAYER
	{
		/// <summary>
		/// Implicit numbering gives MIXABLE_SKILL_k the value 3 + k and SKILL_k the value 12 + k,
		/// so SKILL_2 is 14. NUM is 23, the layer count.
		/// </summary>
		STAND = 0,
		MOVE,
		SIMPLE_ACTION,
		MIXABLE_SKILL_0,
		MIXABLE_SKILL_1,
		MIXABLE_SKILL_2,
		MIXABLE_SKILL_3,
		MIXABLE_SKILL_4,
		MIXABLE_SKILL_5,
		MIXABLE_SKILL_6,
		DOWN_MOVE,
		RIDING,
		SKILL_0,
		SKILL_1,
		SKILL_2,
		SKILL_3,
		SKILL_4,
		SKILL_5,
		SKILL_6,
		CONTINUED_ACTION,
		AUTO,
		DEAD,
		DEBUG,
		NUM,
	}

	/// <summary>
	/// 动画参数
	/// </summary>
	public enum ANIMATOR_PARAM
	{
		/// <summary>
		/// ISDEBUGING is 0 and FLY_TRIGGER is 27, so NUM is 28, the number of parameters.
		/// </summary>
		ISDEBUGING = 0,
		SPEED,
		XSPEED,
		YSPEED,
		ZSPEED,
		SKILLID,
		SKILL_TRIGGER,
		SKILL_INTERRUPT_TRIGGER,
		ISDEAD,
		DYING_TRIGGER,
		REVIVE_TRIGGER,
		AUTO_TYPE,
		ISGATHERING,
		ISROOTING,
		ISRIDING,
		SIMPLE_ACTION,
		SIMPLE_ACTION_TRIGGER,
		ISWEAPONREADY,
		ISLOCKING_TARGET,
		ISON_GROUND,
		ISHIT_DOWN,
		HIT_DOWN_TRIGGER,
		RIDE_TRIGGER,
		ISHIT_FLY,
		HIT_FLY_TRIGGER,
		PROFESSION,
		ISFLYING,
		FLY_TRIGGER,
		NUM,
	}

	public enum GameEffectType
	{
		NONE = -1,
		EFFECTTYPE_GENERAL = 0,
		EFFECTTYPE_SKILL,
		EFFECTTYPE_LINK,
	}

	internal enum EffectStatus
	{
		ESTATUS_NONE = 0,
		ESTATUS_START,
		ESTATUS_HIT,
		ESTATUS_END,
	}

	/// <summary>
	/// 天气参数
	/// </summary>
	internal interface ISkyInterface
	{
		void Load();
		void SetScatteringRadius(float fRadius);
		void SetStarTexture(Texture2D tex);
		void SetPrecipitationLevel(float fLevel);
		void SetCloudCover(float fCover);
		void SetGlowVariance(float fVar);
		void SetViewDistance(float fDis);
		void SetDayBeginHour(int hour);
		void SetNightBeginHour(int hour);
		void SetDayLength(float fMin);
		void SetNightLength(float fMin);
		void Update();
		void Release();
	}

	public enum APP_STATE
	{
		/// <summary>
		/// NONE has the implicit value 0, so a field of this type that is never set reads as NONE.
		/// </summary>
		NONE,
		BOOT_UP,
		MAIN,
	}

	public enum LUA_EXTERNAL_EVENT_LOGIN
	{
		/// <summary>
		/// Numbering starts at 1, so 0 matches no member; GET_ACTORS_FROM_SERVER is 2 and
		/// C2S_ENTERGAME is 3.
		/// </summary>
		LOGIN_RSP = 1,
		GET_ACTORS_FROM_SERVER,
		C2S_ENTERGAME,
	}

	public enum LOCK_REASON : int
	{
		NONE = 0,
		SKILL_FOLLOW_TARGET,
		GATHER,
	}

	public enum INFORM_TYPE
	{
		JOIN_GUILD = 0,
		FIND_FRIEND,
		COUNT,
	}

	public enum GAMESERVER_EVENT
	{
		/// <summary>
		/// Starts at 1 and counts up, so the eighteen members run from 1 to 18.
		/// </summary>
		DA_KAI_APP = 1,
		QUAN_XIAN_QING_QIU,
		JIE_YA_1,
		JIA_ZAI_QUAN_JU,
		PAN_DUAN_GENG_XIN,
		CHENG_GONG_XIA_ZAI,
		JIE_YA_2,
		JIA_ZAI_DI_TU,
		JIN_RU_DENG_LU,
		TAN_CHU_GONG_GAO,
		LIE_BIAO_XUAN_ZE,
		DIAN_JI_KAI_SHI,
		TAN_CHU_SDK,
		SDK_ZHU_CE,
		JUE_SE_CHUANG_JIAN,
		JIN_RU_YOU_XI,
		GUO_CHANG_DONG_HUA,
		SHOU_GE_REN_WU,
	}

	internal enum ENetType : int
	{
		ENT_NONE = 0,
		ENT_4G = 1,
		ENT_WIFI = 2,
	}

	public enum EBufEffectType
	{
		EBET_TRANSPARENT = 1,
		EBET_STONE = 2,
		EBET_FREEZEN = 3,
		EBET_ANGER = 4,
		EBET_POISONING = 5,
		EBET_BURN = 6,
		EBET_SCALAR = 7,
		EBET_GHOSTEFFECT = 8,
	}

	public enum EMatLayer : int
	{
		/// <summary>
		/// For the first six names, each layer number is one below the like-named buff type:
		/// EBET_BURN is 6 and EML_BURN is 5. SCALAR and GHOSTEFFECT have no layer of the same name,
		/// and EML_MAX is 9, the layer count.
		/// </summary>
		EML_TRANSPARENT		= 0,
		EML_STONE			= 1,
		EML_FREEZEN			= 2,
		EML_ANGER			= 3,
		EML_POISONING		= 4,
		EML_BURN			= 5,
		EML_BLINK			= 6,
		EML_FADEIN			= 7,
		EML_PRIMARY			= 8,
		EML_MAX				= 9,
	}

	/// <summary>
	/// for Destructor: Fields clean up
	/// </summary>
	public interface IBeanType
	{
		/// <summary>
		/// 初始化
		/// </summary>
		void Init();

		/// <summary>
		/// 清理
		/// </summary>
		void Clear();
	}

	/// <summary>
	/// for recycling objects that alloc on heap
	/// </summary>
	public interface IRecycleable
	{
		/// <summary>
		/// When recycle pod
		/// <para> shutdown</para>
		/// <para> clear</para>
		/// </summary>
		void OnRecycle();

		/// <summary>
		/// When reuse pod
		/// <para> startup</para>
		/// </summary>
		void OnReuse();

		/// <summary>
		/// How long will objects be cached
		/// <para>recieve from settings or configuration</para>
		/// </summary>
		float CacheTime { get; }

		/// <summary>
		/// Unlike the read-only CacheTime, this has a setter, so an implementer must keep whatever
		/// value callers assign.
		/// </summary>
		float RecycleTime { get; set; }
	}
}
