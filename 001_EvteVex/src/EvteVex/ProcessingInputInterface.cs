using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Turns the raw mouse or touch input of a frame into one action (click, rotate, zoom) that
    /// the host player, the camera and the dialogs read during the next frame. A press that
    /// moves less than CLICK_MOVE_LIMIT pixels before its release is a click; one that moves
    /// further turns the camera, unless it began on the UI or the joystick is held; the wheel or
    /// a two-finger pinch zooms. bUIAction tells whether the action's point is on the UI; a click
    /// whose press was on the UI stays the UI's, though its release finds the dialog it closed gone.
    /// </summary>
    public class ProcessingInputInterface : Bean<ProcessingInputInterface>
    {
        public enum InputModel
        {
            mouse,
            touch
        }

        public struct ActionData
        {
            public EAction eType;
            public bool bUIAction;
            // Screen position of the action.
            public Vector2 vVec;
            // Movement since the last frame in the mouse axis's units, for rotate.
            public Vector2 vDelta;
            // Zoom amount, positive to come closer.
            public float fZoom;
        }

        private const float CLICK_MOVE_LIMIT = 10f;
        // The camera turns by the mouse axis's units: Unity's Mouse X is the pixel delta times its sensitivity.
        private const float AXIS_PER_PIXEL = 0.1f;

        private ActionData mCurrentAction;
        private bool mPressed;
        private bool mDragging;
        private bool mPressOnUI;
        private int mFingerId = -1;
        private Vector2 mPressPos;
        private Vector2 mLastPos;
        private float mLastPinch;

        public ActionData CurrentAction
        {
            get { return mCurrentAction; }
        }

        public InputModel CurInputModel
        {
            get { return Input.touchSupported ? InputModel.touch : InputModel.mouse; }
        }

        public bool HoldSteering { get; set; }

        public MoveButtonWidget SteeringComponent { get; set; }

        public void Reset()
        {
            mCurrentAction = new ActionData();
            mPressed = false;
            mDragging = false;
            mFingerId = -1;
            mLastPinch = 0f;
        }

        public void LateUpdate()
        {
            mCurrentAction = new ActionData();
            if (CurInputModel == InputModel.touch)
            {
                UpdateTouch();
            }
            else
            {
                UpdateMouse();
            }
        }

        private void UpdateMouse()
        {
            float wheel = Input.mouseScrollDelta.y;
            if (wheel != 0f)
            {
                SetAction(EAction.EACTION_ZOOM, Input.mousePosition);
                mCurrentAction.fZoom = wheel;
                return;
            }
            UpdatePress(Input.GetMouseButton(0), Input.mousePosition);
        }

        private void UpdateTouch()
        {
            Touch[] touches = Input.touches;
            if (touches.Length >= 2 && !HoldSteering)
            {
                mPressed = false;
                float pinch = Vector2.Distance(touches[0].position, touches[1].position);
                if (mLastPinch > 0f)
                {
                    SetAction(EAction.EACTION_ZOOM, (touches[0].position + touches[1].position) * 0.5f);
                    mCurrentAction.fZoom = (pinch - mLastPinch) * 0.01f;
                }
                mLastPinch = pinch;
                return;
            }
            mLastPinch = 0f;

            for (int i = 0; i < touches.Length; ++i)
            {
                if (mFingerId == -1 || touches[i].fingerId == mFingerId)
                {
                    mFingerId = touches[i].fingerId;
                    UpdatePress(touches[i].phase != TouchPhase.Ended && touches[i].phase != TouchPhase.Canceled, touches[i].position);
                    return;
                }
            }
            UpdatePress(false, mLastPos);
        }

        private void UpdatePress(bool held, Vector2 pos)
        {
            if (held)
            {
                if (!mPressed)
                {
                    mPressed = true;
                    mDragging = false;
                    mPressPos = pos;
                    mLastPos = pos;
                    SetAction(EAction.EACTION_ONE, pos);
                    mPressOnUI = mCurrentAction.bUIAction;
                    return;
                }
                if (!mDragging && Vector2.Distance(pos, mPressPos) > CLICK_MOVE_LIMIT)
                {
                    mDragging = true;
                }
                // A press that began on the UI (the joystick among it) does not turn the camera.
                if (mDragging && !HoldSteering && !mPressOnUI)
                {
                    SetAction(EAction.EACTION_ROTATE, pos);
                    mCurrentAction.vDelta = (pos - mLastPos) * AXIS_PER_PIXEL;
                }
                mLastPos = pos;
                return;
            }

            if (mPressed && !mDragging)
            {
                SetAction(EAction.EACTION_CLICK, pos);
                mCurrentAction.bUIAction |= mPressOnUI;
            }
            mPressed = false;
            mDragging = false;
            mFingerId = -1;
        }

        private void SetAction(EAction type, Vector2 pos)
        {
            mCurrentAction.eType = type;
            mCurrentAction.vVec = pos;
            mCurrentAction.bUIAction = UICamera.Raycast(pos);
        }
    }
}
