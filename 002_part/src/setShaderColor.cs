/// <summary>
/// Which shader colour the tp_ colour scripts change: none (the script removes itself), the
/// material's main colour, or its "_TintColor".
/// </summary>
public enum setShaderColor
{
    None,
    MainColor,
    TintColor,
}
