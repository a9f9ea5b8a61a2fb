/*
 * Simple actions numbered from one; NUM_ACT is 7, one past ACT_BORN.
 */
namespace EvteVex
{
	public enum SIMPLE_ACTION
	{
		ACT_BEHURTED = 1,
		ACT_FIRSTSHOW,
		ACT_PEACE_TO_FIGHT,
		ACT_FIGHT_TO_PEACE,
		ACT_IDLE,
		ACT_BORN,
		NUM_ACT,
    }
}
