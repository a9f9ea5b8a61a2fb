namespace EvteVex
{
    /// <summary>Skin slots of a cutscene actor's model; COUNT is the number of slots.</summary>
    public enum WEAR_POSITION
    {
        FASHION_FACE = 0,
        COUNT,
    }
}
