/// <summary>
/// The phases of tp_TagTexColorChange's back-and-forth: hold colour A, fade A to B, hold B, fade
/// B to A.
/// </summary>
public enum AToBChangeMode
{
    ATime,
    AToBTime,
    BTime,
    BToATime,
}
