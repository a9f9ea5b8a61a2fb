/*
 * Builds a static scene object itself instead of calling the base Init. It creates the root and
 * parents it to the dynamic container, then fills position, direction, ids and model from the
 * server info and a trends_item config. It then creates the character and loads the skeleton, and
 * shows the character once all resources are ready.
 */
using UnityEngine;

namespace EvteVex
{
	public class DyObjScene : DynamicObject
	{
		public DyObjScene() : base()
		{
			mDyObjType = DYOBJ_TYPE.SCENE_OBJ;
			HideModel_Dist = DataContainer.Instance.getConstCfg().DistHideModelDyObjScene;
		}

		public override bool Init(GNET.MatterShowInfo info)
		{
			mRootGameObject = Util.CreateGameObject("dynObj_scene_" + info.base_info.matterid, info.base_info.matterid, 14, true);
			_mRootTran = mRootGameObject.transform;
			// Returns false when the root could not be created.
			if(null == mRootGameObject)
				return false;

			RootTran.parent = Singleton<Game>.Instance.DyObjectMan.GetDynamicContainer().transform;

			SetInfo(info);

            mCharacter = Character.CreateCharacterClass(mRootGameObject);

			LoadSkeleton();
			return true;
		}

		protected override void InitGameObjectState()
		{
			// Does not call the base version. It only puts the body on layer 14 and resets its
			// local position, scale and rotation to the root's.
			GameObject body = mCharacter.gameObject;
			if(null != body)
			{
				body.layer = 14;
				Transform trans = body.transform;
				trans.localPosition = Vector3.zero;
				trans.localScale = Vector3.one;
				trans.localRotation = Quaternion.identity;
			}
		}

		public  override Vector3 CalculatePositionAt(Vector3 pos)
		{
			return Util.GetGroundPos(pos, false, 16384);
		}

		protected override void SetInfo(GNET.MatterShowInfo info)
		{
			// The server position is snapped to the ground before it is applied.
			mServerPos = CalculatePositionAt(new Vector3(info.base_info.posX, info.base_info.posY, info.base_info.posZ));
			SetPos(mServerPos, false);
			SetDirection(MathUtil.DecompressDirH(info.base_info.dir));
			mID = info.base_info.matterid;
			mTID = info.base_info.templid;
			trends_item cfg = DataContainer.Instance.gettrends_itemById(info.base_info.templid);
			// Without a matching config, the model name is left unchanged.
			if( null != cfg)
			{
				mModelName = cfg.trends_item_model;
			}
		}

		protected override void OnAllResourceReady()
		{
			if(mCharacter != null)
				mCharacter.Show(true);
		}

	}
}
