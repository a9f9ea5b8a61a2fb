/*
 * Moves a GameObject that has a required CharacterController and keeps its facing and grounded
 * flag up to date. DoMove is the physics path. It builds a velocity from the direction and speed,
 * or from the current horizontal velocity plus a fall speed when airborne. It then applies
 * gravity, clamps vertical speed, moves through CharacterController.Move, caps flying height at
 * the scene's fly_high, and sets grounded from collision flags. DoSimpleMove and DoSimpleMoveDelta
 * instead write the transform directly, optionally snapping to ground heights from Util. DoMove
 * and DoSimpleMoveDelta return false until Start has cached the controller.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    [RequireComponent(typeof(CharacterController))]
    public class CharacterMotorController : MonoBehaviour
    {
        /// <summary>
        /// When true, DoMove logs only for objects whose name starts with "hostPlayer".
        /// </summary>
        public static bool DebugMove = false;
        public float maxVelocityChange = 10.0f;
        public float gravity = 10.0f;
        public float maxRotationSpeed = 360.0f;
        public Vector3 lastMovement = Vector3.zero;
        public float maxFallingVel = -3.0f; //下落的最大速度（负数，value越小越快）
        /// <summary>
        /// Applied symmetrically: DoMove clamps vertical movement to the range -maxVetVertVel to
        /// +maxVetVertVel.
        /// </summary>
        public float maxVetVertVel = 10.0f; //竖直方向的最大速度
        public bool m_Grounded;
        public bool grounded
        {
            get
            {
                return m_Grounded;
            }
            protected set
            {
                m_Grounded = value;
            }
        }
        private Transform _myTran;
        /// <summary>
        /// Caches transform lazily, so helpers that use MyTran also work before Start has run.
        /// </summary>
        private Transform MyTran
        {
            get
            {
                if (_myTran == null)
                {
                    _myTran = transform;
                }
                return _myTran;
            }
        }
        
        CharacterController mController = null;
        void Start()
        {
            _myTran = transform;
            mController = GetComponent(typeof(CharacterController)) as CharacterController;
        }
        public void Invoke(string message)
        {
        }
        /// <summary>
        /// Flattens the direction onto the plane perpendicular to up and snaps rotation at once.
        /// Directions with squared length of 0.01 or less (length 0.1 or less) leave rotation
        /// unchanged.
        /// </summary>
        private void UpdateFacingImmediat(Vector3 desiredMovement)
        {
            desiredMovement = MathUtil.ProjectOntoPlane(desiredMovement, MyTran.up);
            if (desiredMovement.sqrMagnitude > 0.01f)
            {
                Quaternion orientation = Quaternion.LookRotation(desiredMovement, MyTran.up);
                if (MyTran.rotation != orientation)
                {
                    MyTran.rotation = orientation;
                }
            }
        }
        /// <summary>
        /// Height difference is dropped, so only yaw changes. Returns true whenever a target
        /// exists, even when it is too close (within 0.1) to turn toward.
        /// </summary>
        private bool TurnToTarget(GameObject targetObject)
        {
            if (targetObject != null)
            {
                Vector3 targetPos = targetObject.transform.position;
                Vector3 dirVector = targetPos - MyTran.position;
                dirVector.y = 0;
                if (dirVector.sqrMagnitude > 0.01f)
                {
                    MyTran.forward = dirVector.normalized;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Turns gradually. ConstantSlerp is given a step of maxRotationSpeed * deltaTime, for
        /// example 360 * 0.02 = 7.2 per call. With no usable direction, the rotation is rebuilt
        /// from the current forward and up.
        /// </summary>
        private void UpdateFacingDirection(float deltaTime, Vector3 desiredMovement)
        {
            Vector3 normalized = desiredMovement.normalized;
            normalized = MathUtil.ProjectOntoPlane(normalized, MyTran.up);
            if (normalized.sqrMagnitude > 0.01f)
            {
                Vector3 forward = MathUtil.ConstantSlerp(MyTran.forward, normalized, maxRotationSpeed * deltaTime);
                forward = MathUtil.ProjectOntoPlane(forward, MyTran.up);
                if (forward.sqrMagnitude > 0.01f)
                {
                    Quaternion orientation = default(Quaternion);
                    orientation.SetLookRotation(forward, MyTran.up);
                    MyTran.rotation = orientation;
                }
            }
            else
            {
                Quaternion orientation2 = default(Quaternion);
                orientation2.SetLookRotation(MyTran.forward, MyTran.up);
                MyTran.rotation = orientation2;
            }
        }
        /// <summary>
        /// Returns false only when the controller is missing. correctFacing takes priority over
        /// targetObject, and isFlying skips gravity and the vertical clamp entirely.
        /// </summary>
        public bool DoMove(float deltaTime, Vector3 moveDir, float speed, bool correctFacing = true, GameObject targetObject = null, bool isFlying = false)
        {

            bool debug = false;
            if (DebugMove)
            {
                debug = mController.gameObject.name.StartsWith("hostPlayer");
            }
            if (mController == null)
            {
                return false;
            }
            Vector3 currentVelocity = mController.velocity;
            if (grounded)
            {
                currentVelocity = MathUtil.ProjectOntoPlane(currentVelocity, MyTran.up);
            }

            // Calculate how fast we should be moving
            Vector3 movement;

            bool isFalling = false;
            if (isFlying == false)
            {
                if (grounded)
                {
                    // Normalizing makes speed alone set the horizontal speed; a zero direction
                    // stays zero and produces no horizontal motion.
                    moveDir.Normalize();

                    movement = moveDir * speed;
                    movement.y = 0;

                }
                else
                {
                    // Airborne: moveDir is ignored for motion, and the character keeps going along
                    // its current horizontal velocity at the given speed. Vertical speed starts at
                    // no more than maxFallingVel: with the default -3, an upward 2 becomes -3 and
                    // a fall of -5 stays -5.
                    isFalling = true;//落下
                    Vector3 horizontalVel = currentVelocity;
                    horizontalVel.y = 0;
                    movement = horizontalVel.normalized * speed;
                    movement.y = Mathf.Min(maxFallingVel, currentVelocity.y);
                }
                // Gravity is applied as one step, with a floor of 0.05 so a grounded character
                // still presses into the floor. With gravity 10 and deltaTime 0.02, 0.2 is
                // subtracted, so a fall of -3 becomes -3.2.
                float deltaY = gravity * deltaTime;
                movement.y -= Mathf.Max(deltaY, 0.05f);

                if (movement.y > maxVetVertVel)
                {
                    movement.y = maxVetVertVel;
                }
                else if (movement.y < -maxVetVertVel)
                {
                    movement.y = -maxVetVertVel;
                }
            }
            else
            {
                // Flying moves along the full 3D direction with no gravity and no vertical clamp.
                moveDir.Normalize();
                movement = moveDir * speed;

            }

            if (DebugMove & debug)
            {
                LogMan.Logout(LogMan.Tag.Log, "velocity : " + mController.velocity.ToString("F3") + "movement : " + movement.ToString());
            }

            Transform tranTemp = mController.transform;
            Vector3 lastPos = tranTemp.position;
            
            // Move takes a displacement, so the velocity is scaled by deltaTime here.
            CollisionFlags collisionFlags = mController.Move(movement * deltaTime);
            Vector3 currentPos = tranTemp.position;

            //限定飞行能到达的最高高度
            if (Bean<DFSceneManager>.Instance.CurSceneCfg.fly_high <= currentPos.y & isFlying)
            {
                // Snaps the transform straight down to the height cap, outside the controller's
                // collision handling.
                currentPos.y = Bean<DFSceneManager>.Instance.CurSceneCfg.fly_high;
                tranTemp.position = currentPos;
            }

            if (DebugMove & debug)
            {
                Vector3 deltaMove = currentPos - lastPos;
                Vector3 deltaMoveXZ = deltaMove;
                deltaMoveXZ.y = 0;
                float xzMoveDis = deltaMoveXZ.magnitude;
                float xzMoveSpeed = xzMoveDis / deltaTime;

                Vector3 reqMoveXZ = movement;
                reqMoveXZ.y = 0;
                float reqXZSpeed = reqMoveXZ.magnitude;

                LogMan.Logout(LogMan.Tag.Log, "------DoMove grounded " + grounded + "  curpos " + currentPos.ToString("F2") + ", LastPos: " + lastPos.ToString("F2")
                + "delta:" + deltaMove.ToString("F2"));
                LogMan.Logout(LogMan.Tag.Log, "--------------------- horDis:" + xzMoveDis + ",horSpeed:" + xzMoveSpeed + ",Reqmove:" + movement.ToString("F2") + ",reqHorSpeed:" + reqXZSpeed + ",time:" + deltaTime);
            }

            if (!isFlying)//飞行不存在无法落地的情况
            {
                // Grounded only when this move touched something below.
                grounded = (collisionFlags & CollisionFlags.CollidedBelow) != 0;
                if (!grounded && isFalling)
                {
                    // A falling character that did not move at all (less than 0.01 units) is
                    // treated as grounded. The next call then takes the grounded branch instead of
                    // staying in the fall, and a warning with scene and position is logged.
                    if ((currentPos - lastPos).sqrMagnitude < 0.0001f)
                    {
                        grounded = true;
                        LogMan.Logout(LogMan.Tag.Warning, "DoMove Fall Failed scene: {0}, Pos: {1}, flag: {2}", Bean<DFSceneManager>.Instance.CurScene,
                          currentPos.ToString("F2"), collisionFlags);
                    }
                }
            }
            else
            {
                grounded = true;
            }
            // Facing changes only while grounded, so an airborne character keeps its orientation.
            if (grounded)
            {
                if (correctFacing)
                {
                    UpdateFacingImmediat(moveDir);
                }
                else if (targetObject != null)
                {
                    TurnToTarget(targetObject);
                }
            }
            return true;
        }
        /// <summary>
        /// Moves the transform directly with no collision. normMoveDir is not normalized here, so
        /// its length scales the speed. When neither flying nor correctHeight is set, grounded is
        /// left unchanged. Always returns true.
        /// </summary>
        public bool DoSimpleMove(float deltaTime, Vector3 normMoveDir, float speed, bool correctHeight = false,
            bool correctFacing = true, bool isFlying = false)
        {
            bool opRes = true;

            Vector3 movement = normMoveDir * speed;

            Vector3 lastPos = MyTran.position;
            Vector3 curPos = lastPos + movement * deltaTime;

            if (isFlying)
            {
                grounded = true;
            }
            else if (correctHeight)
            {
                // Only pushes the position up, never down. With ground at y 5, a target y of 4.8
                // snaps to 5 and becomes grounded, while 5.3 stays put and becomes airborne.
                Vector3 groundPos = Util.GetGroundPos(curPos, true, 0);
                if (curPos.y < groundPos.y)
                {
                    grounded = true;
                    curPos.y = groundPos.y;
                }
                else
                {
                    grounded = false;
                }
            }

            MyTran.position = curPos;

            if (correctFacing)
            {
                UpdateFacingImmediat(normMoveDir);
            }
            return opRes;
        }
        /// <summary>
        /// dleta is a displacement applied as is, not a velocity. The controller's radius is passed
        /// to the ground lookup. Returns false without a controller and true otherwise.
        /// </summary>
        public bool DoSimpleMoveDelta(float deltaTime, Vector3 dleta, bool correctFacing = true)
        {
            if (mController == null)
            {
                return false;
            }

            float radius = mController.radius;

            bool opRes = true;


            Vector3 curPos = mController.transform.position;
            curPos += dleta;
            Vector3 groundPos = Util.GetActorGroundPos(curPos, radius, false, 0);
            // Same rule as DoSimpleMove: positions below the ground snap up and count as grounded,
            // and anything above is airborne.
            if (curPos.y < groundPos.y)
            {
                grounded = true;
                curPos.y = groundPos.y;
            }
            else
            {
                grounded = false;
            }

            MyTran.position = curPos;


            if (correctFacing)
            {
                UpdateFacingImmediat(dleta);
            }
            return opRes;
        }
    }
}
