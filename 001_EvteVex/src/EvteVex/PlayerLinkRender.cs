/*
 * Stretches one instance of the "ObjectPrefab/LinkRender" prefab between a start and an end point.
 * The setters record only real changes and raise a dirty flag, and Update applies the transform
 * when that flag is set, so an unchanged link costs nothing per frame. Dispose destroys the
 * instance.
 */
using UnityEngine;

namespace EvteVex
{
    public class PlayerLinkRender : System.IDisposable
    {
        private GameObject mLinkObject;
        private bool mMask = false;
        private Vector3 mStart = Vector3.zero;
        private Vector3 mEnd = Vector3.zero;
        private Co.Breaker mBreak;


        public PlayerLinkRender()
        {
            var linkPrefab = Resources.Load<GameObject>("ObjectPrefab/LinkRender");
            mLinkObject = Object.Instantiate(linkPrefab);
            // The instance survives scene loads, so only Dispose removes it.
            Object.DontDestroyOnLoad(mLinkObject);
        }

        public void Dispose()
        {
            if(mBreak != null)
            {
                mBreak.Break();
                mBreak = null;
            }

            if (mLinkObject != null)
            {
                Object.Destroy(mLinkObject);
                mLinkObject = null;
            }
        }

        public void SetStartPos(Vector3 pos)
        {
            if(pos != mStart)
            {
                mMask = true;
                mStart = pos;
            }
        }

        public void SetEndPos(Vector3 pos)
        {
            if(pos != mEnd)
            {
                mMask = true;
                mEnd = pos;
            }
        }

        void OnDirty()
        {
            if(mLinkObject != null)
            {
                var vec = mEnd - mStart;
                var trans = mLinkObject.transform;
                // Aligns the prefab's up axis with the start-to-end vector. For start (0,0,0) and
                // end (0,4,0), rotation is identity, the y scale is 2 and the position is (0,2,0).
                trans.rotation = Quaternion.FromToRotation(Vector3.up, vec);
                trans.localScale = new Vector3(0.3f, vec.magnitude / 2, 0.3f);
                trans.position = (mStart + mEnd) / 2f;
            }
        }

        /// <summary>
        /// The class is not a MonoBehaviour, so its owner must call this each frame for position
        /// changes to appear.
        /// </summary>
        public void Update()
        {
            if(mMask)
            {
                mMask = false;
                OnDirty();
            }
        }
    }
}
