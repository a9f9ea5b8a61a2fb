/*
 * Shows a player model for a city-owner display and pairs it with a dynamic object, under one
 * fixed id, that carries its name and header panel. SetStarCityOwnerInfo builds or reuses the
 * holder GameObject, replaces the DemoPlayer model, resets both completion flags and registers the
 * dynamic object. Update must then be called repeatedly: it applies the stored equipment until the
 * model reports success, and it sets the header height once the model reports a positive collider
 * height. Dispose releases the model and destroys the holder.
 */
using UnityEngine;
using GardaTra;
using GNET;

namespace EvteVex
{
    public class StrongPointManager
    {
        /// <summary>
        /// Fixed id under which the dynamic object is registered, looked up and removed; each
        /// method here addresses the same object.
        /// </summary>
        ulong matterId = 3377699721528372L;
        DemoPlayer mPlayerModel;
        GameObject PicModel;
        Camera mCamera;
        int[] mEquipIllusion;

        int modelScale = 5;
        bool isSetHeight = false;

        bool isSetModelData = false;
        public StrongPointManager()
        {
            isSetHeight = false;
        }

        public void CreateStarCityOwner()
        {
            MatterShowInfo info = new MatterShowInfo();
            info.base_info = new _MatterShowInfo();
            info.base_info.matterid = matterId;
            info.base_info.matterType = 13;
            info.base_info.posX = 0;
            info.base_info.posY = 0;
            info.base_info.posZ = 0;
            info.base_info.dir = 1;
            Game.Instance.DyObjectMan.DyObjectEnter(ref info);
        }

        public void ClearStarCityOwner()
        {
            DynamicObject tDyObject = Game.Instance.DyObjectMan.GetDynamicObject(matterId);
            // The is test is false for null, so nothing is removed when no object of that type is
            // registered under the id.
            if( tDyObject is DyObjStarCityOwner )
            {
                Game.Instance.DyObjectMan.DyObjectLeaveSyna(matterId);
            }
        }

        public void SetStarCityOwnerInfo(int prof, int[] pos, int layer,int act, int mGender, int scale,string name)
        {
            modelScale = scale;
            PLAYER_GENDER gender;
            // 0 selects male; any other value selects female.
            if (mGender == 0)
                gender = PLAYER_GENDER.GENDER_MALE;
            else
                gender = PLAYER_GENDER.GENDER_FEMALE;
            if (PicModel == null)
                PicModel = Util.CreateGameObject("UIGetModelPic", 0, layer, true);
            // pos needs at least three elements; the same scale goes into all three axes and later
            // into the header height, so 5 gives (5,5,5).
            PicModel.transform.position = new Vector3(pos[0], pos[1], pos[2]);
            PicModel.transform.localScale = new Vector3(scale, scale, scale);

            if (mPlayerModel != null)
                mPlayerModel.Dispose();
            mPlayerModel = new DemoPlayer(PicModel, (LAYER)layer);
            // Clearing both flags makes Update reapply equipment and header height to the new
            // model.
            isSetModelData = false;
            isSetHeight = false;
            mPlayerModel.Load(prof, gender);
            mPlayerModel.SetStrongPointPlay(act);
            CreateStarCityOwner();
            DyObjStarCityOwner dyObj = Game.Instance.DyObjectMan.GetDynamicObject(matterId) as DyObjStarCityOwner;
            if( dyObj != null )
            {
                dyObj.SetName(name);
            }
        }

        public void ClearStarCityOwnerInfo()
        {
            if (mPlayerModel != null)
                mPlayerModel.ClearModelStrongPointInfo();
        }

        public void UpdateEquipments(int[] mequips)
        {
            // Only stores the array; Update applies it once a model exists and retries until
            // SetModelStrongPointInfo returns true.
            mEquipIllusion = mequips;

        }

        public void Update()
        {
            if (mEquipIllusion != null && !isSetModelData && mPlayerModel != null)
            {
                mPlayerModel.UpdateEquipments(mEquipIllusion);
                isSetModelData = mPlayerModel.SetModelStrongPointInfo(); // 设置驻点动作和模型
            }

            if (!isSetHeight && mPlayerModel != null)
            {
                if (mPlayerModel.GetCharacterCapsuleColliderHeight() > 0) //要获取到capsuleCollider的CharacterController，因此需要判断是否已经获取到
                {
                    DyObjStarCityOwner dyObj = Game.Instance.DyObjectMan.GetDynamicObject(matterId) as DyObjStarCityOwner;
                    if (dyObj != null)
                    {
                        dyObj.SetHeaderPanelHeight(mPlayerModel.GetCharacterCapsuleColliderHeight(), modelScale);
                        isSetHeight = true;
                    }

                }
            }

        }

        public void Dispose()
        {
            ClearStarCityOwnerInfo();
            if (mPlayerModel != null)
                mPlayerModel.Dispose();
            mPlayerModel = null;
            if (PicModel != null)
                GameObject.Destroy(PicModel);
        }
    }
	
}
