namespace EvteVex
{
	/// <summary>
	/// Unity layers of the world's actors (the scene's layer table): 27 host player, 16 other
	/// players, 12 NPCs, 13 drops and matters, 15 selection colliders, 22/23 scene and terrain
	/// (9 and 10 are the UI cameras'). The game camera draws 27 and 16, the ground casts
	/// (Util.IgnoreLayer) skip both, and clicks (Util.ClickCastLayer) pass through the host's 27.
	/// </summary>
	public enum GameLayer
	{
		LM_HOSTPLAYER = 27,
		LM_COLLIDER = 22,
		LM_STATIC = 23,
		LM_CHARACTER_COLLIDE = 28,
	}

	public enum ACTOR_LAYER
	{
		LAYER_DROP = 13,
	}

	public enum PhysicsLayers
	{
		OTHERPLAYER = 16,
		SELECTION = 15,
	}

	public static class Const
	{
		public enum Layer
		{
			npc = 12,
			selection = 15,
		}
	}

	/// <summary>
	/// Layers of ChangeMatEffect (nine; 0 wins over all, 6 over the timed 1-5, 7 only over the
	/// base 8). NOHIT, FACTRAN and GHOST are buff effect types handled apart from the layers, which
	/// take effect types 1-9.
	/// </summary>
	public enum MAT_EFFECT_LAYER
	{
		MAT_EFFECT_LAYER_UNDEAD = 0,
		MAT_EFFECT_LAYER_SNEAK = 6,
		MAT_EFFECT_LAYER_BEATTACKED = 7,
		MAT_EFFECT_LAYER_NOHIT = 10,
		MAT_EFFECT_LAYER_FACTRAN = 11,
		MAT_EFFECT_LAYER_GHOST = 12,
	}

	/// <summary>
	/// Damage modifier bits, as GNET.SKILL_DAMAGE_TYPE sends them.
	/// </summary>
	public enum DAMAGE_TYPE : uint
	{
		DAMAGE_TYPE_MISS = 0x1,
		DAMAGE_TYPE_CRIT = 0x2,
		DAMAGE_TYPE_ATTACK = 0x4,
		DAMAGE_TYPE_CURE = 0x8,
		DAMAGE_TYPE_CURE_MASK = 0x8,
		DAMAGE_TYPE_DODGE = 0x10,
		DAMAGE_TYPE_KILLED = 0x8000,
	}

	/// <summary>
	/// The base of MathUtil.LogInt that turns one damage bit into its label index.
	/// </summary>
	public enum DAMAGE_COUNT_MASK : uint
	{
		DAMAGE_COUNT_0 = 2,
	}

	public enum EQUIPMENT_POSITION
	{
		EQUIPMENT_POS_WEAPON = 0,
		EQUIPMENT_POS_BODY,
		EQUIPMENT_POS_WING,
		EQUIPMENT_POS_MAX,
	}

	public enum SkillTimeType
	{
		Interrupt = 1,
	}

	/// <summary>
	/// Skill template types 0 and 1 are the active ones (SkillTempl.skill_type).
	/// </summary>
	public enum SkillType
	{
		Init = 0,
		Active = 1,
		Passive = 2,
	}

	public enum COUNTRYWAR_BROADCAST_TYPE
	{
		PLAYER_DEAD = 0,
	}

	public enum CountryWarDeathType
	{
		Killed = 0,
		SelfKill = 1,
	}

	public enum IS_CHARIOT
	{
		ISCHARIOT_NO = 0,
		ISCHARIOT_YES = 1,
	}

	public enum FC_PROFESSION_TYPE
	{
		FC_PROFESSION_MT = 0,
	}

	public enum DlgLoadState
	{
		NONE = 0,
		NORMAL,
		LOADING,
	}

	public enum PreloadState
	{
		NONE = 0,
		LOADING,
		FINISHED,
	}

	public enum MAPTYPE
	{
		TYPE_NORMAL = 0,
		TYPE_BIG = 1,
	}

	/// <summary>
	/// Damage is held for the attack event while its effect is working.
	/// </summary>
	public static class E_DodgeStatus
	{
		public const ATT_STATUS E_DODGE = ATT_STATUS.WORKING;
	}

	public enum eTGM_MatterType
	{
		enumTGM_MT_INSTMOVE = (int)DYOBJ_TYPE.INST_GATE,
	}
}
