/*
 * Turns pointer or keyboard input into the host player's JoyDirection through an on-screen
 * joystick knob. Init caches the knob's transform, rest position and parent, takes the travel
 * limits from a SphereCollider and the first child's sprite, registers the widget as the input
 * interface's steering component and hooks press and drag events. A press records the touch id and
 * sets HoldSteering. A drag, or a JointMove poll, moves the knob within a circle and publishes the
 * unit direction, and a release recentres it. Move feeds keyboard axes only while steering is not
 * held.
 */
using UnityEngine;

namespace EvteVex
{
    public class MoveButtonWidget : WidgetContainer
    {
        /// <summary>
        /// Touch id captured on press; JointMove follows only the touch whose fingerId matches it.
        /// </summary>
        public int mFingerId = -1;

        /// <summary>
        /// 摇杆最大半径和操作点半径
        /// </summary>
        public float fViewRadius;
        public float fSelfRadius;

        /// <summary>
        /// Rest position in the parent's local space, captured once in Init; every drag offset is
        /// measured from it.
        /// </summary>
        Vector3 mOrginalPos;
        /// <summary>
        /// Normalized offset from the rest position; a zero offset normalizes to zero, so a touch
        /// exactly on the centre steers nowhere.
        /// </summary>
        Vector3 mDir;
        Transform mParent;

        public Camera uicamera;

        private Transform _Tran;
        protected Transform Tran
        {
            get { return _Tran; }
        }

        public override void Init()
        {
            base.Init();
            _Tran = transform;
            mOrginalPos = Tran.localPosition;
            mParent = Tran.parent;

            SphereCollider mSphere = GetComponent<SphereCollider>();
            if (mSphere != null)
            {
                // Without a collider the field keeps whatever value it already had.
                fViewRadius = mSphere.radius;
            }

            UISprite mSprite = Tran.GetChild(0).GetComponent<UISprite>();
            if (mSprite != null)
            {
                fSelfRadius = mSprite.width / 2;
            }

            if (Singleton<Game>.Instance.uiCamera)
            {
                uicamera = Singleton<Game>.Instance.uiCamera.cachedCamera;
            }

            // Registers this widget as the input interface's steering component before the press
            // and drag handlers are attached.
            Bean<ProcessingInputInterface>.Instance.SteeringComponent = this;

            UIEventListener.Get(gameObject).onPress = OnBtnPress;
            UIEventListener.Get(gameObject).onDrag = DragJoint;
        }

        /// <summary>
        /// Multiplies the local scale component-wise by each ancestor's local scale up to the root;
        /// local (2,2,1) under a parent of (0.5,0.5,1) yields (1,1,1).
        /// </summary>
        Vector3 GetScale()
        {
            Vector3 scale = Tran.localScale;
            Transform mParent = Tran.parent;
            for (; mParent != null; mParent = mParent.parent)
            {
                scale.Scale(mParent.localScale);
            }
            return scale;
        }

        public void Move()
        {
            HostPlayer tPlayer = Singleton<Game>.Instance.GetHostPlayer();
            if (tPlayer == null) return;
            // While the knob is held (the mouse is touch -1, as no finger), its drag steers.
            if (Bean<ProcessingInputInterface>.Instance.HoldSteering) return;

            // GetAxis values lie in [-1, 1] and are passed through unnormalized; with no axis
            // input the direction is zeroed on each call.
            if (Input.GetAxis("Horizontal") != 0 ||
            Input.GetAxis("Vertical") != 0)
            {
                tPlayer.JoyDirection = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
                return;
            }
            tPlayer.JoyDirection = Vector2.zero;
        }

		private void DragJoint(GameObject sender,Vector2 tDelta)
		{ 
            if( uicamera == null ) return;
			// The UI camera turns the touch's screen position into world space, then the parent
			// turns it into local space, the same space as mOrginalPos.
			Vector3 touchpos = uicamera.ScreenToWorldPoint((Vector3)(UICamera.currentTouch.pos));

            touchpos = mParent.InverseTransformPoint(touchpos);

            Vector2 v2Dir = new Vector2(touchpos.x - mOrginalPos.x, touchpos.y - mOrginalPos.y);
			mDir = v2Dir.normalized;

            // Squared lengths are compared to avoid a square root. With fViewRadius 100 and
            // fSelfRadius 30 the limit is 70: an offset (30,40) of length 50 puts the knob on the
            // touch, while (300,400) is clamped to direction (0.6,0.8) times 70, i.e. (42,56) from
            // rest, keeping the rest z.
            if (v2Dir.sqrMagnitude < (fViewRadius - fSelfRadius) * (fViewRadius - fSelfRadius))
            {
                Tran.localPosition = touchpos;
            }
            else
            {
                Vector2 pos = (Vector2)(mDir * (fViewRadius - fSelfRadius));
                Tran.localPosition = new Vector3(mOrginalPos.x + pos.x, mOrginalPos.y + pos.y, mOrginalPos.z);
            }
            // JoyDirection gets the unit direction, not the offset length, so a short drag steers
            // as hard as a full one.
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
                 Singleton<Game>.Instance.GetHostPlayer().JoyDirection = new Vector2(mDir.x, mDir.y);           
		}

        public void JointMove()
        {
            // Mouse position is the default; in touch mode the tracked finger's position replaces
            // it, and nothing moves when that finger is no longer among the active touches.
            Vector3 touchpos = Input.mousePosition;
            if (Bean<ProcessingInputInterface>.Instance.CurInputModel == ProcessingInputInterface.InputModel.touch)
            {
                bool hasTouch = false;
                foreach (Touch touch in Input.touches)
                {

                    if (touch.fingerId == mFingerId)
                    {
                        touchpos = touch.position;
                        hasTouch = true;
                        break;
                    }
                }

                if (hasTouch == false)
                    return;
            }

            touchpos = uicamera.ScreenToWorldPoint(touchpos);

            touchpos = mParent.InverseTransformPoint(touchpos);

            Vector2 v2Dir = new Vector2(touchpos.x - mOrginalPos.x, touchpos.y - mOrginalPos.y);
            mDir = v2Dir.normalized;

            // Same clamping and direction publishing as DragJoint, driven by polling instead of
            // the drag event.
            if (v2Dir.sqrMagnitude < (fViewRadius - fSelfRadius) * (fViewRadius - fSelfRadius))
            {
                Tran.localPosition = touchpos;
            }
            else
            {
                                
                Vector2 pos = (Vector2)(mDir * (fViewRadius - fSelfRadius));
                Tran.localPosition = new Vector3(mOrginalPos.x + pos.x, mOrginalPos.y + pos.y, mOrginalPos.z);
            }
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
                Singleton<Game>.Instance.GetHostPlayer().JoyDirection = new Vector2(mDir.x, mDir.y);
        }

        public void ResetJoint()
        {
            // Zero local position recentres the knob; the player direction is cleared only when a
            // host player exists.
            Tran.localPosition = Vector3.zero;

            HostPlayer tPlayer = Singleton<Game>.Instance.GetHostPlayer();
            if (tPlayer == null) return;
            tPlayer.JoyDirection = Vector2.zero;
        }

        /// <summary>
        /// HoldSteering mirrors the press state. A finger id of -1 means no finger is being
        /// tracked. A release recentres the knob.
        /// </summary>
        private void OnBtnPress(GameObject sender, bool isPressed)
        {
            Bean<ProcessingInputInterface>.Instance.HoldSteering = isPressed;
            if (isPressed)
            {
                mFingerId = UICamera.currentTouchID;
            }
            else
            {
                mFingerId = -1;
                ResetJoint();
            }
        }
    }
}
