/*
 * Shows a mine as a flag whose model and name colour follow a battle camp byte. Init looks up the
 * mine template by template id, refuses templates without a drop-model list, and stores the camp
 * from the extended show info before handing off to the base Init. GetModelName maps the camp to
 * an entry in that list. Once a model is loaded, InitGameObjectState places it, moves its box
 * collider onto the root object and builds a camp-coloured head panel. BattleFlagChange reloads
 * the model when a new camp arrives, and CheckMineCamp reports whether the flag's camp differs
 * from the host's.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class DyObjBattleFlag : DyObjMine
    {
        /// <summary>
        /// Template record set in Init; its mine_dropmodel list is indexed by camp, so Init refuses
        /// a null record or list before anything indexes it.
        /// </summary>
        private mine mDataMine;
        protected byte mBattleCamp;
        public byte BattleCamp
        {
            get { return mBattleCamp; }
            set { mBattleCamp = value; }
        }

        public DyObjBattleFlag()
        {
            mDyObjType = DYOBJ_TYPE.BATTLE_FLAG;
            HideModel_Dist = DataContainer.Instance.getConstCfg().DistHideModelBattleFlag;
        }

        public override bool Init(MatterShowInfo info)
        {
            // Returning false here skips base Init entirely, so no root object, model or culling
            // bound is created for an unusable template.
            mDataMine = DataContainer.Instance.getmineById(info.base_info.templid);
            if (mDataMine == null || mDataMine.mine_dropmodel == null)
            {
                return false;
            }
            mBattleCamp = info.ext_info.battleCamp;
            mName = mDataMine.mine_name;
            return base.Init(info);
        }
        protected override string GetModelName()
        {
            // A byte camp cannot be negative, so the upper bound decides: with two models in the
            // list, camp 1 picks index 1 and camp 2 falls through to the empty name.
            if (mBattleCamp >= 0 && mBattleCamp < mDataMine.mine_dropmodel.Count)
            {
                return mDataMine.mine_dropmodel[mBattleCamp];
            }
            return "";
        }
        /// <summary>
        /// Replaces the base setup instead of calling it, so it repeats the distance-based hide
        /// check and the local transform reset but does not look up the gather effect children.
        /// </summary>
        protected override void InitGameObjectState()
        {
            //distance 
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);
            }
            mIsHideModel = mDistToHost > HideModel_Dist;
            //show modle
            if (mCharacter != null)
            {
                mCharacter.Show(!IsModelHide);
            }

			if (mCharacter == null || mRootGameObject == null)
			{
				return;
			}

			this.InitAnimatorState();

			GameObject dyObj = mCharacter.gameObject;
			if (dyObj == null)
			{
				return;
			}

			//adjust local
			dyObj.layer = (int)ACTOR_LAYER.LAYER_DROP;
			Transform dyObjTrans = dyObj.transform;
			dyObjTrans.localPosition = Vector3.zero;
			dyObjTrans.localScale = Vector3.one;
			dyObjTrans.localRotation = Quaternion.identity;

			mRootGameObject.layer = (int)ACTOR_LAYER.LAYER_DROP;
			// The active collider lives on the root object; the model's own box collider only
			// lends its center and size and is then disabled, leaving one collider enabled.
			BoxCollider bc = mRootGameObject.GetComponent<BoxCollider>();
			if (bc == null)
			{
				bc = mRootGameObject.AddComponent<BoxCollider>();
			}

			BoxCollider dyObjBC = dyObj.GetComponent<BoxCollider>();
			if (bc && dyObjBC)
			{
				bc.center = dyObjBC.center;
				bc.size = dyObjBC.size;
				dyObjBC.enabled = false;
			}

			float relHeight = 0.2f;
			// The panel is kept across model reloads after a camp change, so only the first load
			// creates one; later runs only update its height, name and colour.
			if (mHeaderPanel == null)
			{
				mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
			}
			if (mHeaderPanel)
			{
				mHeaderPanel.TargetActor = mRootGameObject;
				// Panel height follows the root collider, which took the model collider's size
				// when the model has one.
				mHeaderPanel.TargetHeight = bc.size.y;
				mHeaderPanel.RelativeHeight = relHeight;

				mHeaderPanel.SetName(mName);
				mHeaderPanel.SetNameColor(Util.GetNameColor(BattleCamp));
				mHeaderPanel.Show(IsDyObjHeaderVisiable());
			}
		}

        /// <summary>
        /// Repeated reports of the current camp are ignored, and oldCamp is not consulted. For an
        /// in-range camp the matching model is loaded and InitGameObjectState runs again in the
        /// load callback so collider, name colour and visibility follow the new camp.
        /// </summary>
        public void BattleFlagChange(byte oldCamp, byte newCamp)
        {
            if (mBattleCamp == newCamp || mDataMine == null)
            {
                return;
            }

            mBattleCamp = newCamp;

            if (newCamp >= 0 && newCamp < mDataMine.mine_dropmodel.Count)
            {
                if (mCharacter != null)
                {
                    //重新加载旗子模型
                    mCharacter.Dispose();
                }

				mCharacter.LoadSingleModel(mDataMine.mine_dropmodel[newCamp], (obj) => {
					InitGameObjectState();
				});
            }
        }

        public override bool CheckMineCamp()
        {
            // The byte camp is widened and compared with the host's ulong camp; true means the
            // flag belongs to another camp.
            ulong myCamp = Singleton<Game>.Instance.GetHostPlayer().Camp;
            if (BattleCamp == myCamp)
            {
                return false;
            }
            return true;
        }
    }
}
