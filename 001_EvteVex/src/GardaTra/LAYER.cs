namespace GardaTra
{
    /// <summary>
    /// Unity layer numbers of the UI roots and the model views.
    /// </summary>
    public enum LAYER
    {
        LAYER_UI = 5,
        LAYER_UI2 = 8,
        UI_COMMON = 9,
        LAYER_FIRSTSHOW = 10,
        LAYER_SUPPOER_SHOW = 11,
    }
}
