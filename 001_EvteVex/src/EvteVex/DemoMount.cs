/*
 * Shows one mount model for display on the UI layer. The constructor builds a root object under an
 * optional anchor and a Character on that root. LoadMount asks the Character to load a model. The
 * load callback then sets layers, hides the fx_bianshen child, and applies a -45 degree yaw and a
 * scale that shrinks for large meshes. Update resets the root's yaw every frame through Rotate,
 * and Dispose releases the Character and then the root.
 */
using UnityEngine;
using System;
using DFSkill;
using GardaTra;

namespace EvteVex
{
    public class DemoMount : System.IDisposable
    {//展示 用怪物模型 不完善
        /// <summary>
        /// Client id from ClientIDManager; it also names the root, so id 12 gives DemoMount_12.
        /// </summary>
        protected UInt64 mID;
        protected GameObject mRootGameObject;
        protected Transform _mRootTran;
        protected Transform mRootTran
        {
            get { return _mRootTran; }
        }
        protected Character mCharacter;

        public void SetIsSetPosition(bool issp)
        {
            isSetPosition = issp;
        }
        protected bool isSetPosition = true;

        /// <summary>
        /// When false, and isSetPosition is true, InitMountAnimatorState moves the root back to its
        /// parent's origin; when true, the root keeps its local position.
        /// </summary>
        protected bool mIsMountMore = true;
        public DemoMount(GameObject anchorObject, bool isMore)
        {
            mIsMountMore = isMore;
            mID = ClientIDManager.CreateID();
            mRootGameObject = Util.CreateGameObject("DemoMount_" + mID, mID, (int)LAYER.LAYER_UI);
            _mRootTran = mRootGameObject.transform;
            if (anchorObject != null)
                mRootTran.parent = anchorObject.transform;
            else
                mRootTran.position = Vector3.zero;
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
        }

        /// <summary>
        /// The Character is disposed before the root is destroyed, and each field is nulled, so a
        /// second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (mCharacter != null)
            {
                mCharacter.Dispose();
                mCharacter = null;
            }
            if (mRootGameObject)
            {
                GameObject.Destroy(mRootGameObject);
                mRootGameObject = null;
                _mRootTran = null;
            }
        }

        public void LoadMount(string name)
        {
            // A null or empty name loads nothing. If Dispose already cleared the Character, a new
            // one is made on mRootGameObject first.
            if (string.IsNullOrEmpty(name))
                return;
            if (mCharacter == null)
                mCharacter = Character.CreateCharacterClass(mRootGameObject);
            mCharacter.LoadSingleModel(name, (mountsGameObject) =>
            {
                OnMountsLoadCompleted(mountsGameObject);
            });
        }

        private void OnMountsLoadCompleted(Character model)
        {
            // The whole completion runs at once through this action, which returns immediately if
            // the load produced no model.
            Action action = () =>
            {
                if (model == null)
                    return;

                GameObject modelObj;
                if (mRootGameObject)
                {
                    Util.TraverseSetGameObjectLayer(mRootGameObject, (int)LAYER.LAYER_UI);
                    if (model.gameObject && model.gameObject.transform.FindChild("fx_bianshen") != null)
                    {
                        GameObject fx_bianshen_obj = model.gameObject.transform.FindChild("fx_bianshen").gameObject;
                        if (fx_bianshen_obj != null)
                        {
                            fx_bianshen_obj.gameObject.SetActive(false);
                        }
                    }
                    mRootTran.localRotation = Quaternion.AngleAxis(-45, Vector3.up);
                    mRootTran.localScale = Vector3.one * 0.9f;
                }
                modelObj = model.gameObject;
                if (modelObj)
                {
                    InitMountAnimatorState();
                    {
                        // The model's second child is taken as the skinned body whose bounds
                        // decide the final scale.
                        GameObject shapeObject = modelObj.transform.GetChild(1).gameObject;
                        if (shapeObject != null)
                        {
                            SkinnedMeshRenderer skin = shapeObject.GetComponent<SkinnedMeshRenderer>();
                            if (skin)
                            {
                                Vector3 meshSize = skin.bounds.size;
                                float x = meshSize.x;
                                float y = meshSize.y;
                                float z = meshSize.z;
                                // A mesh whose bounds exceed 4, 3 or 1 on the x, y or z axis is
                                // shrunk further. Bounds of 5 x 2 x 0.5 fail only the x test and
                                // give scale 0.5, replacing the 0.9 set above.
                                if (x > 4 || y > 3 || z > 1)
                                {
                                    mRootTran.localScale = Vector3.one * 0.5f;
                                }
                            }
                        }
                    }
                }
            };
            action();
        }

        /// <summary>
        /// Returns false, changing nothing, while the Character or its Animator is missing.
        /// </summary>
        public bool InitMountAnimatorState()
        {
            if ((mCharacter == null) || (mCharacter.Animator == null))
                return false;
            if (!(mIsMountMore) && isSetPosition)
                mRootTran.localPosition = Vector3.zero;

            mCharacter.Animator.cullingMode = UnityEngine.AnimatorCullingMode.AlwaysAnimate;//add for 没渲染到就不执行动作的情况
            return true;
        }

        /// <summary>
        /// Turns the root about its own up axis by dis degrees, relative to its current rotation.
        /// </summary>
        public void ClickRotation(float dis)
        {
            mRootTran.Rotate(Vector3.up, dis);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            if (mRootGameObject)
            {
                // Sets an absolute world yaw of 150 degrees, so every call gives the same
                // rotation.
                mRootTran.rotation = Quaternion.AngleAxis(150, Vector3.up);
            }
        }
        public void SetGameObjectPosition(Vector3 mPosition, Quaternion mRotation)
        {
            mRootTran.localPosition = mPosition;
        }

        /// <summary>
        /// Called each frame, this overrides any ClickRotation turn with the fixed yaw set by
        /// Rotate.
        /// </summary>
        public void Update()
        {
            //新建角色结束之后 切角度的动作被破坏 导致黑影
            Rotate(Vector3.up, Time.deltaTime * 45);
        }

    }
}
