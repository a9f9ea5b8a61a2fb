/*
 * Sub-object work kinds and priorities; the priority enum is internal to its assembly.
 */
namespace EvteVex
{
	enum SUBOBJ_WORK_PRI
	{
		PRIORITY_0,
		PRIORITY_1,
		NUM_PRIORITY
	}

	public enum SUBOBJ_WORK
	{
		WORK_INVALID = -1,
		STAND,
		MOVETOPOS,
		DEAD,
		NUM_WORK
	}
}
