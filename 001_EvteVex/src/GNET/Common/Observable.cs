namespace GNET.Common
{
    /// <summary>
    /// The subject an Observer is told about (Observer.update). Nothing in the client raises
    /// changes, so it has no members of its own.
    /// </summary>
    public class Observable
    {
    }
}
