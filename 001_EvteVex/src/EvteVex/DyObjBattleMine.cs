/*
 * Mine shown for battle mines, with its own hide distance from the constant config and a name
 * colour picked from bit flags in MineGroup.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class DyObjBattleMine : DyObjMine
    {
        public DyObjBattleMine()
        {
            mDyObjType = DYOBJ_TYPE.BATTLE_MINE;
            HideModel_Dist = DataContainer.Instance.getConstCfg().DistHideModelBattleMine;
        }

        public override Color GetNameColor()
        {
            // Bits 1 or 256 win over bits 2 or 512; with none of them set the name is green.
            if ((MineGroup & 1) != 0 || (MineGroup & 256) != 0)
                return PlayerUtil.NAMECOLS[1];
            if ((MineGroup & 2) != 0 || (MineGroup & 512) != 0)
                return PlayerUtil.NAMECOLS[3];

            return Color.green;
        }
    }
}
