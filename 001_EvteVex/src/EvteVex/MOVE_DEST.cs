/*
 * Two move destination kinds; DEST_2D is zero, so it is the default.
 */
using UnityEngine;
namespace EvteVex
{
    public enum MOVE_DEST
    {
        DEST_2D,
        DEST_PUSH
    }
}
