/// <summary>
/// Holds the client core version number in a static field that can be reassigned.
/// </summary>
public static class ClientCoreVersion
{
    public static int CoreVersion = 291;
}
