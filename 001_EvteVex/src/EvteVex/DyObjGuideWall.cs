/*
 * Places a guide wall whose model is taken from the host player's guide-move state. It turns the
 * model 90 degrees about the vertical axis, puts it on layer 14 and snaps its position to the
 * ground.
 */
using UnityEngine;
using GNET;

namespace EvteVex
{
    public class DyObjGuideWall : DynamicObject
    {
        private ulong mMatterId = 0;

        private bool mIsRun = true;

		public DyObjGuideWall()
        {
            mDyObjType = DYOBJ_TYPE.GUIDE_WALL;
        }


        public override void Dispose()
        {
            base.Dispose();
        }


        public override bool Init(MatterShowInfo info)
        {
            mModelName = Singleton<Game>.Instance.GetHostPlayer().GuideMoveMan.GuideWall.modeName;
            mName = "kuang_zhangaiqiang";

            mMatterId = info.base_info.matterid;
            return base.Init(info);
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();

            if (mCharacter == null || RootObject == null)
                return;

            InitAnimatorState();

            GameObject obj = mCharacter.gameObject;
 
            // The rotation is applied to the model body, not to the root.
            obj.transform.Rotate(new Vector3(0, 90, 0));
            obj.layer = 14;
        }

        public override Vector3 CalculatePositionAt(Vector3 pos)
        {
			// Projects the given position onto the ground using the same mask value as DyObjScene.
			return Util.GetGroundPos(pos, false, 16384);
        }
	}
}
