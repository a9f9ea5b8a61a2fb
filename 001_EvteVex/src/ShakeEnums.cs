/// <summary>
/// Axis maps X to 0 and Z to 1; EShakeType ends with EST_MAX at 4.
/// </summary>
enum Axis
{
    X = 0,
    Z = 1,
}

public enum EShakeType
{
    EST_NONE = 0,
    EST_LEFT_RIGHT = 1,
    EST_TOP_BOTTOM = 2,
    EST_RANDOM = 3,
    EST_MAX = 4,
}
