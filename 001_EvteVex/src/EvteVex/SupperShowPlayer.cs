/*
 * A lobby showcase variant of FirstShowPlayer that passes anchor index 0, used only when no anchor
 * is given, and puts its model on the SUPPOER_SHOW layer.
 */
using UnityEngine;
using DFSkill;
using GardaTra;

namespace EvteVex
{
    public class SupperShowPlayer : FirstShowPlayer
    {//大厅人物展示界面每个角色
        public SupperShowPlayer(bool autoPlayAnimation, GameObject anchorObject) :base(0 ,autoPlayAnimation,anchorObject)
        {
        }
        /// <summary>
        /// Skips both base versions, so the first-show layer and rotation are not applied.
        /// </summary>
        protected override void InitGameObjectState()
        {
            InitAnimatorState();
            if (!mRootGameObject)
                return;
            Util.TraverseSetGameObjectLayer(mRootGameObject, (int)LAYER.LAYER_SUPPOER_SHOW);
            RootTran.localPosition = Vector3.zero;
            RootTran.localRotation = Quaternion.identity;
            RootTran.localScale = Vector3.one;
        }
        public void Rotate(Vector3 axis, float angle)
        {
            if (mRootGameObject)
            {
                if (Profession == (int)FC_PROFESSION_TYPE.FC_PROFESSION_MT)
                {
                    RootTran.rotation = Quaternion.AngleAxis(140, Vector3.up);
                }
                else
                {
                    RootTran.rotation = Quaternion.AngleAxis(180, Vector3.up);
                }
            }
        }
        /// <summary>
        /// Does not call the base Update, so the first-show pause check never runs; each frame only
        /// resets the fixed yaw set by Rotate.
        /// </summary>
        public override void Update(float deltaTime)
        {
            Rotate(Vector3.up, deltaTime * 45);
        }

        public void SetModelLayer(LAYER layerIn)
        {
            // Only the root's own layer changes; child objects keep theirs.
            mRootGameObject.layer = (int)layerIn;
        }
    }
}
