/*
 * Nested Parallel enums for the exit policy and whether finished children run once or loop.
 */
namespace behaviac
{
public partial class Parallel
{
    public enum EXIT_POLICY
    {
        EXIT_NONE,
        EXIT_ABORT_RUNNINGSIBLINGS
    }

    public enum CHILDFINISH_POLICY
    {
        CHILDFINISH_ONCE,
        CHILDFINISH_LOOP
    }
}
}
