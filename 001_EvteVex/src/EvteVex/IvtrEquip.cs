/*
 * Holds one equipment item's TID as a plain public field.
 */
using UnityEngine;

namespace EvteVex
{
    public class IvtrEquip
    {
        // 装备Id
        public int TID;
    }
}
