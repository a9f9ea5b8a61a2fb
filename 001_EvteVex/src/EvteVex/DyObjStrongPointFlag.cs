/*
 * Shows a stronghold flag whose model and name come from a mine template found by the server's
 * template id. Init must succeed before any Mine* property or GetNameColor is used, because each
 * reads the loaded template. InitGameObjectState puts the root on the drop layer and gives it a
 * copy of the model's box collider while disabling the original. It then builds a header panel
 * whose height follows that collider and whose name color depends on the mine group.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class DyObjStrongPointFlag : DynamicObject
    {
        /// <summary>
        /// Null until Init finds the template; Gather_Time and all the Mine* properties read it
        /// directly.
        /// </summary>
        private mine mDataMine = null;
        protected bool mbPickedUp = false;


        public float Gather_Time
        {
            get
            {
                return mDataMine.mine_collect_time;
            }
        }

        public int MineID
        {
            get
            {
                return mDataMine.id;
            }
        }

        public int MineCounterIndex
        {
            get
            {
                return mDataMine.counter_index;
            }
        }

        public int MineCounterMaxCout
        {
            get
            {
                return mDataMine.counter_max_count;
            }
        }

        public long MineGroup
        {
            get
            {
                return mDataMine.mine_group;
            }
        }

        public DyObjStrongPointFlag()
        {
            mDyObjType = DYOBJ_TYPE.STRONGPOINT_FLAG;
        }

        public override bool Init(MatterShowInfo info)
        {
            // A missing template makes Init fail before base.Init runs.
            mDataMine = DataContainer.Instance.getmineById(info.base_info.templid);
            if(mDataMine == null)
            {
                return false;
            }
            // The first entry of the drop-model list is used as the model.
            mModelName = mDataMine.mine_dropmodel[0];
            mName = mDataMine.mine_name;

            return base.Init(info);
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();

            if (mCharacter == null || RootObject == null)
                return;

            InitAnimatorState();

            GameObject body = mCharacter.gameObject;
            if (body == null)
                return;

            mRootGameObject.layer = (int)ACTOR_LAYER.LAYER_DROP;
            BoxCollider collider = mRootGameObject.AddComponent<BoxCollider>();
            BoxCollider bodycollider = body.GetComponent<BoxCollider>();

            if (collider && bodycollider)
            {
                collider.center = bodycollider.center;
                collider.size = bodycollider.size;
                // Disabling the body's box leaves the root's copy as the only active collider.
                bodycollider.enabled = false;
            }

            float headPanelRelativeHeight = 0.2f;

            mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
            if (mHeaderPanel)
            {
                mHeaderPanel.TargetActor = mRootGameObject;
                // The panel height is taken from the collider's y size.
                mHeaderPanel.TargetHeight = collider.size.y;
                mHeaderPanel.RelativeHeight = headPanelRelativeHeight;
                mHeaderPanel.SetName(mName);
                mHeaderPanel.SetNameColor(GetNameColor());
                mHeaderPanel.Show(IsDyObjHeaderVisiable());
            }
        }

        /// <summary>
        /// Compares MineGroup for exact equality. 1 or 256 give NAMECOLS[1], and 2 or 512 give
        /// NAMECOLS[3]. Any other value, including combinations such as 3, gives green.
        /// </summary>
        public Color GetNameColor()
        {
            if (MineGroup == 1 || MineGroup == 256)
            {
                return PlayerUtil.NAMECOLS[1];
            }
            else if (MineGroup == 2 || MineGroup == 512)
            {
                return PlayerUtil.NAMECOLS[3];
            }
            else
            {
                return Color.green;
            }
        }
    }
}
