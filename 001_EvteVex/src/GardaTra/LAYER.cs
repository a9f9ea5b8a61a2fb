namespace GardaTra
{
    /// <summary>
    /// Unity layer numbers of the UI roots and the model views. The two NGUI roots sit on the
    /// layers their cameras draw (Game.InitUICamera: masks 512 and 1024).
    /// </summary>
    public enum LAYER
    {
        UI_COMMON = 5,
        LAYER_UI = 9,
        LAYER_UI2 = 10,
        LAYER_FIRSTSHOW = 18,
        LAYER_SUPPOER_SHOW = 19,
    }
}
