/// <summary>
/// Log levels in declaration order, from Log at 0 to LogException at 6.
/// </summary>
public enum LogSeverity
{
    Log,
    LogDebug,
    LogInfo,
    LogWarning,
    LogAssert,
    LogError,
    LogException
}
