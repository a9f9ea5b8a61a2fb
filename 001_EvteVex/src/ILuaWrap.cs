/// <summary>
/// A contract for types that register themselves through one parameterless call.
/// </summary>
public interface ILuaWrap
{
    void Register();
}
