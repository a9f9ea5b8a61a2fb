namespace EvteVex
{
    /// <summary>
    /// The Unity layer a created object renders on (Unity's built-in layer numbers).
    /// </summary>
    public enum RenderLayer
    {
        Default = 0,
        UI = 5,
    }
}
