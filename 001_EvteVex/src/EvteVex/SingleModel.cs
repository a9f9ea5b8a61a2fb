/*
 * Keeps one asynchronously loaded model under a container GameObject, plus an optional effect
 * attached to a named child of that model. LoadModel pushes a loading coroutine and stores its
 * breaker in mBreaker. The loaded object goes through SetSingleModelLoadResult, which recycles the
 * previous model and effect to ResourceMan before adopting the new one. LoadExternalGfx runs with
 * the same mBreaker, and Dispose breaks it before recycling both objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Co = EvteVex.Co;

namespace EvteVex
{
    public class SingleModel : IDisposable
    {

        public SingleModel(GameObject p)
        {
            mContainer = p;
        }

        public void ChangeContainer(GameObject parent)
        {
            mContainer = parent;
            Util.AddChild(mContainer, mGameObject, false, false);
        }

        /// <summary>
        /// Spins the model about its own local Y axis by dis degrees, and does nothing until a
        /// model is loaded.
        /// </summary>
        public void ClickRotation(float dis)
        {
            if (mGameObject != null)
            {
                mGameObject.transform.Rotate(new Vector3(0, 1, 0), dis);
            }
        }

        public void SetModelLayer(GardaTra.LAYER layerIn)
        {
            mContainer.layer = (int)layerIn;
        }

        public void Dispose()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }

            ReleaseModel();
            mContainer = null;
            mMeshRender = null;
        }

        /// <summary>
        /// Effect and model are recycled under the names they were loaded with, so mName and
        /// mExternamGfxName must match the current objects.
        /// </summary>
        private void ReleaseModel()
        {
            if (mExternalAttachGfx != null)
            {
                Bean<ResourceMan>.Instance.RecycleObject(mExternamGfxName, mExternalAttachGfx, true);
                mExternalAttachGfx = null;
            }

            if (mGameObject)
            {
                Bean<ResourceMan>.Instance.RecycleObject(mName, mGameObject, true);
                mGameObject = null;
            }
        }

        public void LoadModel(string modelFile, Action<SingleModel> onComplete = null)
        {
            // Runs when ResourceMan finishes. A null model is only logged, and
            // SetSingleModelLoadResult then keeps the current model.
            Action<GameObject> onRoleResComplete = (model) =>
            {
                if (model == null)
                {
                    LogMan.Logout(LogMan.Tag.Warning, "SingleModel.LoadModel Failed : " + modelFile);
                }

                SetSingleModelLoadResult(model);
                mName = modelFile;
                if (onComplete != null)
                {
                    onComplete(this);
                }
            };

            // Break is called on the previous load's breaker before the new coroutine is pushed,
            // and PushCoroutine hands back the new breaker through the out parameter.
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }

            LoadingCoroutine.PushCoroutine(LoadSingleModelRoutine(modelFile, onRoleResComplete), out mBreaker);
        }

        private IEnumerator LoadSingleModelRoutine(string modelFile, Action<GameObject> onComplete)
        {
            yield return Bean<ResourceMan>.Instance.LoadGameObj(modelFile, onComplete);
        }

        public void SetSingleModelLoadResult(GameObject root)
        {
            if (root == null)
            {
                return;
            }

            // Read before the old model is released so the replacement inherits its visibility,
            // and a first model is shown. Example: the old model is hidden and the new root
            // arrives inactive, so it is activated and then set back to inactive below.
            var isActive = mGameObject != null ? mGameObject.activeSelf : true;

            ReleaseModel();

            mGameObject = root;

            Util.AddChild(mContainer, mGameObject, false, false);
            // Only the first MeshRenderer found in the model and its children gets shadows and
            // probes turned off.
            mMeshRender = mGameObject.GetComponentInChildren<MeshRenderer>();
            if (mMeshRender != null)
            {
                mMeshRender.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                mMeshRender.receiveShadows = false;
                mMeshRender.useLightProbes = false;
                mMeshRender.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            }
            
            
            if (!mGameObject.activeSelf)
            {
                mGameObject.SetActive(true);
            }
            if (mGameObject.activeSelf != isActive)
            {
                mGameObject.SetActive(isActive);
            }
        }

        public void LoadExternalGfx(string name, string attachName)
        {
            mExternamGfxName = name;
            if (mExternalAttachGfx != null)
            {
                GameObject.Destroy(mExternalAttachGfx);
            }

            mExternalAttachGfx = null;

            // The previous effect is already destroyed here, so an empty name or the literal
            // "null" leaves the model with no effect.
            if (string.IsNullOrEmpty(name) || name == "null")
            {
                return;
            }

            LoadingCoroutine.PushCoroutine(OnExternalGfxLoad(name, attachName), mBreaker);
        }

        private IEnumerator OnExternalGfxLoad(string name, string attachName)
        {
            GameObject obj = null;

            yield return Bean<ResourceMan>.Instance.LoadGameObj(name, (result) => { obj = result; });

            // If no model is loaded or the breadth-first search finds no child named attachName,
            // the loaded object is destroyed.
            if (obj != null)
            {
                if (mGameObject == null)
                {
                    GameObject.Destroy(obj);
                    yield break;
                }

                GameObject attachObj = Util.FindChildBreadth(mGameObject, attachName);

                if (attachObj == null)
                {
                    GameObject.Destroy(obj);
                    yield break;
                }

                // The zeroed local transform puts the effect exactly on the attach point. An
                // effect attached while this one was loading is destroyed before the replacement.
                obj.transform.parent = attachObj.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;

                if (mExternalAttachGfx != null)
                {
                    GameObject.Destroy(mExternalAttachGfx);
                }

                mExternalAttachGfx = obj;

                Util.TraverseSetGameObjectLayer(obj, attachObj.layer);
            }
        }

        public GameObject gameObject
        {
            get
            {
                return mGameObject;
            }
        }

        public GameObject RootGameObject
        {
            get
            {
                return mGameObject;
            }

            set
            {
                // Assigns directly without ReleaseModel, so a model held before is not recycled.
                mGameObject = value;
            }
        }

        private GameObject mGameObject;
        private GameObject mContainer;

        private Co.Breaker mBreaker;
        private string mName = string.Empty;
        private string mExternamGfxName = string.Empty;
        private MeshRenderer mMeshRender;
        private GameObject mExternalAttachGfx;
    }
}
