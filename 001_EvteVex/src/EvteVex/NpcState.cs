/*
 * NPC work kinds and two priority levels; each NUM_ member counts the members before it.
 */
namespace EvteVex
{
	public enum NPC_WORK_PRI
	{
		PRIORITY_0,
		PRIORITY_1,
		NUM_PRIORITY
	}

	public enum NPC_WORK
	{
		WORK_INVALID = -1,
		STAND,
		MOVETOPOS,
		DEAD,
		CASTSKILL,
		FLASHPATHMOVE,
		HIT_EFFECT,
		SCROLLAHEAD,
		KNOCKDOWN,
		NUM_WORK
	}
}
