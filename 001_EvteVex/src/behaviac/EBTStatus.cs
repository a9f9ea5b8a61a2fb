/*
 * Behavior tree node status; the default value zero is BT_INVALID.
 */
namespace behaviac
{
    [TypeMetaInfo]
    public enum EBTStatus
    {
        BT_INVALID,
        BT_SUCCESS,
        BT_FAILURE,
        BT_RUNNING
    }
}
