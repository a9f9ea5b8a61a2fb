/*
 * Parallel success and failure policies: react to one child, or require all.
 */
namespace behaviac
{
public partial class Parallel
{
    public enum SUCCESS_POLICY
    {
        SUCCEED_ON_ONE,
        SUCCEED_ON_ALL
    }

    public enum FAILURE_POLICY
    {
        FAIL_ON_ONE,
        FAIL_ON_ALL
    }
}
}
