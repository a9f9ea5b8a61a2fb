/*
 * Loads one model for a cutscene, either as a plain game object or as a skinned Character created
 * from the container passed to the constructor. LoadSingleModel queues a coroutine through
 * LoadingCoroutine that waits a frame and then asks ResourceMan for the object. LoadModel hands
 * the work to the Character. Both paths store the result in mGameObject, make sure it carries a
 * CustomAnimationEvent with a fresh caster ID, and then pass it to the caller's callback. Dispose
 * cancels any queued load, destroys the model and disposes the Character.
 */
using UnityEngine;
using System;
using System.Collections;

namespace EvteVex
{
    public class CSSingleModelObjLoder : IDisposable
    {
        Character mCaracter;
        GameObject mGameObject;
        GameObject mContainer;

        private Co.Breaker mBreaker;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public GameObject RootGameObject
        {
            get { return mGameObject; }
            set { mGameObject = value; }
        }

        /// <summary>
        /// The Character is built once, from this container. LoadModel depends on it and Dispose
        /// releases it.
        /// </summary>
        public CSSingleModelObjLoder(GameObject p)
        {
            mContainer = p;
            mCaracter = Character.CreateCharacterClass(mContainer);
        }

        /// <summary>
        /// The stored model is reparented under the new container as well as the container field
        /// being replaced, so call this only after a load has set mGameObject.
        /// </summary>
        public void ChangeContainer(GameObject parent)
        {
            mContainer = parent;
            Util.AddChild(mContainer, mGameObject, false, false);
        }

        public void Dispose()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            // Unity destroys objects at the end of the frame, so the model is unparented first to
            // take it out of the container's hierarchy at once.
            if (mGameObject)
            {
                mGameObject.transform.parent = null;
                GameObject.Destroy(mGameObject);
                mGameObject = null;
            }

            if (null != mCaracter)
            {
                mCaracter.Dispose();
            }
            mContainer = null;
        }

        /// <summary>
        /// 载入模型
        /// </summary>
        /// <param name="modelFile">模型完整文件名 包含目录</param>
        public void LoadSingleModel(string modelFile, System.Action<GameObject> onComplete)
        {
            // Wraps the caller's callback so that every model from this path is stored and tagged
            // with a new caster ID before onComplete sees it.
            System.Action<GameObject> realComplete = delegate (GameObject model)
            {
                mGameObject = model;
                CustomAnimationEvent cmp = mGameObject.GetComponent<CustomAnimationEvent>();
                if (null == cmp) cmp = mGameObject.AddComponent<CustomAnimationEvent>();
                cmp.CasterID = ClientIDManager.CreateID();

                if (null != onComplete)
                {
                    onComplete(mGameObject);
                }
            };

            // A new request breaks the earlier queued routine, so only the latest model load
            // remains pending, and LoadingCoroutine writes the new breaker into mBreaker.
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }

            LoadingCoroutine.PushCoroutine(LoadSingleModelRoutine(modelFile, realComplete), out mBreaker);
        }

        /// <summary>
        /// 载入模型
        /// </summary>
        /// <param name="modelFile">模型完整文件名 包含目录</param>
        /// <param name="skinsName">蒙皮完整文件名 包含目录</param>
        public void LoadModel(string modelFile, string[] skinsName, System.Action<GameObject> onComplete)
        {
            mCaracter.LoadModel(modelFile, skinsName, (Character obj) =>
            {
                // The model is read from mCaracter.gameObject, not from the callback argument, and
                // null is treated as a failed load.
                mGameObject = mCaracter.gameObject;
                if (mGameObject != null)
                {
                    CustomAnimationEvent cmp = mGameObject.GetComponent<CustomAnimationEvent>();
                    if (null == cmp) cmp = mGameObject.AddComponent<CustomAnimationEvent>();
                    cmp.CasterID = ClientIDManager.CreateID();

                    // Deactivating and then reactivating runs OnDisable and OnEnable again on the
                    // model's components after the new component is added.
                    mGameObject.SetActive(false);
                    mGameObject.SetActive(true);
                    if (null != onComplete)
                    {
                        onComplete(mGameObject);
                    }
                }
                else
                {
                    // On failure the caller still gets a callback, with null, and the cutscene
                    // manager is told that loading failed, so callers must handle a null model.
                    LogMan.Logout(LogMan.Tag.Error, "CutsceneMan Load Caractor Model Failed modelFile = {0}", modelFile);
                    if (null != onComplete)
                    {
                        onComplete(null);
                    }
                    Singleton<Game>.Instance.CutsceneMan.LoadCutSceneFailed();
                }
            }, false);

        }

        IEnumerator LoadSingleModelRoutine(string modelFile, System.Action<GameObject> onComplete)
        {
            // Skips one frame, so the resource request starts no earlier than the frame after the
            // routine is queued.
            yield return null;

            yield return Bean<ResourceMan>.Instance.LoadGameObj(modelFile, onComplete);
        }
    }
}
