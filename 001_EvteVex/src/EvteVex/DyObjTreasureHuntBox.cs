/*
 * Shows a treasure chest that stays hidden until the host player comes within ShowBoxRadius, after
 * which it runs timers on each update. Once OpenBox has played the opening action, the chest asks
 * the dynamic-object manager to remove it after LastOpenTime seconds, or at once if OpenBox is
 * called again. A separate timer marks the chest born after LastBornTime seconds.
 */
using UnityEngine;
using GNET;

namespace EvteVex
{
    public class DyObjTreasureHuntBox : DynamicObject
    {
        /// <summary>
        /// Distance at which the hidden chest appears. It is compared squared, so 3 means a squared
        /// distance under 9.
        /// </summary>
        protected float ShowBoxRadius = 3;
        private const string openaction = "open";
        private float Invervale = 0;
        /// <summary>
        /// Seconds after opening before removal is requested.
        /// </summary>
        private float LastOpenTime = 4;
        private bool IsOpen = false;
        /// <summary>
        /// Seconds before IsBorn is set.
        /// </summary>
        private float LastBornTime = 2;
        private bool IsBorn = false;
        private float _borninverval = 0;
        private bool isShow = false;


        public float Gather_Time
        {
            get
            {
                // A fixed gather time, not read from any config.
                return 2f;
            }
        }

        public bool IsOpened
        {
            get
            {
                return IsOpen;
            }
        }

        public DyObjTreasureHuntBox()
            : base()
        {
            mDyObjType = DYOBJ_TYPE.TREASURE_BOX;
        }

        public override bool Init(MatterShowInfo info)
        {
            mModelName = "kuang_baoxiang002";
            mName = "Gold";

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

            this.mRootGameObject.layer = 13;

            BoxCollider collider = this.mRootGameObject.AddComponent<BoxCollider>();

            BoxCollider bodycollider = body.GetComponent<BoxCollider>();

            if (collider && bodycollider)
            {
                collider.center = bodycollider.center;
                collider.size = bodycollider.size;
                bodycollider.enabled = false;
            }

            if (this.mRootGameObject && this.mRootGameObject.activeSelf)
            {
                // The chest starts inactive; Update activates it when the player comes near.
                this.mRootGameObject.SetActive(false);
            }
        }

        private void Idle()
        { }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            Vector3 pos = GetPos();
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                // Once shown, the chest stays active even if the player walks away, because isShow
                // is never cleared.
                if ((Singleton<Game>.Instance.GetHostPlayer().GetPos() - pos).sqrMagnitude < ShowBoxRadius * ShowBoxRadius)
                {
                    if (this.mRootGameObject && !this.mRootGameObject.activeSelf)
                    {
                        this.mRootGameObject.SetActive(true);
                    }
                    isShow = true;
                }
            }
            // LateUpdate's timers run from here, and only after the chest has been shown.
            if(isShow)
                LateUpdate();
        }

        public override void LateUpdate()
        {
            if (IsOpen)
            {
                // Uses Unity's frame delta, not the deltaTime passed to Update.
                Invervale += Time.deltaTime;
                if (Invervale > LastOpenTime)
                {
                    // Once past the limit, removal is requested on every following call.
                    Singleton<Game>.Instance.DyObjectMan.DyObjectLeaveSyna(ID);
                }
            }

            if (!IsBorn)
            {

                _borninverval += Time.deltaTime;
                if (_borninverval > LastBornTime)
                {
                    IsBorn = true;
                    Idle();
                }
            }
        }

        public void OpenBox()
        {
            // The first call with an animator plays the opening action. A later call on an open
            // chest requests removal at once. Without an animator, a closed chest does nothing.
            if (mCharacter.Animator != null && !IsOpen)
            {
                mCharacter.PlaySimpleAction(SIMPLE_ACTION.ACT_FIRSTSHOW);
                IsOpen = true;
            }
            else
            {
                if (IsOpen)
                {
                    Singleton<Game>.Instance.DyObjectMan.DyObjectLeaveSyna(ID);
                }
            }
        }


    }
}
