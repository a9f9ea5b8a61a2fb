/*
 * Describes moving one item, by tid, from a source inventory type and slot to a destination
 * inventory type and slot, all set by the constructor.
 */
using UnityEngine;

namespace EvteVex
{
    public struct MoveIvtrItem
    {
        public int tid;
        public int srcIvtrType;
        public int srcSlot;
        public int destIvtrType;
        public int destSlot;

        public MoveIvtrItem(int _tid, int _srcIvtrType, int _srcSlot, int _destIvtrType, int _destSlot)
        {
            tid = _tid;
            srcIvtrType = _srcIvtrType;
            srcSlot = _srcSlot;
            destIvtrType = _destIvtrType;
            destSlot = _destSlot;
        }
    }
}
