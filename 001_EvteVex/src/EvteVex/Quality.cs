/*
 * Quality levels stored in a byte: HIGH is 1, MIDDLE 2, LOW 3.
 */
namespace EvteVex
{
    public enum QUALITY : byte
    {
        HIGH = 1,
        MIDDLE,
        LOW
    };
}
