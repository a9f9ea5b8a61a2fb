namespace GNET
{
	/// <summary>
	/// Other players' forbid bits, as FORBID_MASK: hit back is the hit-fly, knock back the knock-down.
	/// </summary>
	public enum ForbidMask
	{
		FORBID_KNOCKBACK = 0x20,
		FORBID_HITBACK = 0x40,
	}

	public enum NPC_FORBID_FLAG
	{
		NPCFF_MOVE = 0x1,
		NPCFF_ATTACK = 0x2,
		NPCFF_CAST_SKILL = 0x4,
		NPCFF_ANIMATE = 0x8,
		NPCFF_ROOTING = 0x10,
		NPCFF_HIT_DOWN = 0x20,
		NPCFF_HIT_FLY = 0x40,
		NPCFF_BE_BLACKHOLE = 0x80,
	}

	public enum NPC_MOVE_MODE : ushort
	{
		NPC_NO_CHASE_MOVE = 0x1,
	}

	public enum GFX_EFFECT_TYPE
	{
		GFX_EFFECT_HUGE = 1,
		GFX_EFFECT_INVISIBLE,
		GFX_EFFECT_SKIN_HARD,
	}

	public enum PLAYER_CAMP_MASK : ulong
	{
		CAMP_MASK_0 = 0x1,
		CAMP_MASK_1 = 0x2,
		CAMP_MASK_8 = 0x100,
		CAMP_MASK_9 = 0x200,
	}
}
