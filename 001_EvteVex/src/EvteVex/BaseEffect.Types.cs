/*
 * Callback type for when an effect finishes playing, plus skill flight-path kinds.
 */
namespace EvteVex
{
    public delegate void OnEffectPlayEnd( BaseEffect effect );

    public enum SkillFlyType
    {
        SFT_NONE = 0,
        SFT_LINE,
        SFT_PARABOLA,

        SFT_CURVE, // 圆弧
        SFT_MISSILE,
    }
}
