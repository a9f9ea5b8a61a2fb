/*
 * Shows an instance entrance that prompts the host player to enter after they have stood inside
 * its square area for more than half a second. Init copies the host player's instance-gate info.
 * Update tracks presence with mbInCollider and mTimeElapse, and uses mMyInstGateState so the
 * prompt appears only once per visit. Confirming the prompt sends the enter request to the server,
 * and Dispose hides a prompt that is still open.
 */
using System;
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class DyObjInstGate : DynamicObject
    {
        private InstGateInfo mInstGateInfo;
        protected float mTimeElapse = 0.0f;
        protected bool mbInCollider = false;

        /// <summary>
        /// 0 while outside, 1 inside and not yet prompted, 2 prompted during this visit; leaving
        /// the area resets it to 0.
        /// </summary>
        private int mMyInstGateState = 0;
        
        /// <summary>
        /// True while this gate's prompt is on screen. The confirm action sends the request only
        /// while this is set.
        /// </summary>
        private bool bIsMessageBoxShow = false;

        


        public DyObjInstGate()
        {
            mDyObjType = DYOBJ_TYPE.INST_GATE;
            // Distance at which the model is hidden, read from the constant config.
            HideModel_Dist = DataContainer.Instance.getConstCfg().DistHideModelInstGate;
        }

        public override bool Init(MatterShowInfo info)
        {
            HostPlayer hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
            if(hostPlayer != null)
            {
                // With no host player, the info stays null and Update returns early.
                mInstGateInfo = hostPlayer.InstGateMan.InstGateInfo;
            }
            
            mModelName = "fx_chuansongmen02";
            mName = Bean<Locale>.Instance.GetBaseString("INST_GATE");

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

            mRootGameObject.layer = 13;
            BoxCollider collider = mRootGameObject.GetComponent<BoxCollider>();
            if (collider == null)
            {
                collider = mRootGameObject.AddComponent<BoxCollider>();   
            }
            BoxCollider bodycollider = body.GetComponent<BoxCollider>();

            if (collider && bodycollider)
            {
                collider.center = bodycollider.center;
                collider.size = bodycollider.size;
                bodycollider.enabled = false;
            }

			float headPanelRelativeHeight = 0.2f;

			mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
			mHeaderPanel.TargetActor = mRootGameObject;
			mHeaderPanel.TargetHeight = collider.size.y;
			mHeaderPanel.RelativeHeight = headPanelRelativeHeight;
            mHeaderPanel.SetName(mName);
			mHeaderPanel.SetNameColor(Color.green);
			mHeaderPanel.Show(IsDyObjHeaderVisiable());
        }

        HostPlayer _hostPlayer = null;
        HostPlayer hostPlayer
        {
            get
            {
                if (_hostPlayer == null)
                {
                    _hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
                }
                return _hostPlayer;
            }
        }
        
        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (hostPlayer == null)
                return;
            if(mInstGateInfo == null)
                return;
            
            Vector3 hostposition = hostPlayer.GetPos();
            Vector3 meposition = GetPos();

            float dist = DataContainer.Instance.getConstCfg().InstGateDist;
            // The area is a square whose half-width is InstGateDist/2 minus 0.3. For example, a
            // distance of 4 gives 1.7, so the player must be within 1.7 in both x and z. Height is
            // ignored.
            if(Math.Abs(meposition.x - hostposition.x) < dist/2.0f-0.3f && Math.Abs(meposition.z - hostposition.z) < dist/2.0f-0.3f)
            {
                // The first frame inside only starts the timer at zero; later frames add
                // deltaTime.
                if(!mbInCollider)
                {
                    mbInCollider = true;
                    mTimeElapse = 0.0f;
                }
                else
                {
                    mTimeElapse += deltaTime;
                }

                if(mMyInstGateState == 0)
                {
                    mMyInstGateState = 1;
                }
            }
            else
            {
                mbInCollider = false;
                mTimeElapse = 0.0f;
                mMyInstGateState = 0;
            }
            
            // While the player stays inside, this is reached about every half second, because the
            // timer is cleared below.
            if(mTimeElapse > 0.5f)
            {

                // The prompt is offered only when all three hold: the gate names an instance map,
                // the check map equals the current scene, and the end time is still ahead.
                // Otherwise the timer restarts and the check repeats.
                if(mInstGateInfo.instMapId > 0 && mInstGateInfo.instCheckMapId == Bean<DFSceneManager>.Instance.CurrentSceneId && mInstGateInfo.instEndTime - TimeMan.CurrentTime > 0)
                {
                    if(mMyInstGateState == 1)
                    {
                        // Both confirm and cancel clear bIsMessageBoxShow, so confirm sends at
                        // most one request per prompt.
                        Action confirm = ()=>
                        {
                            if(bIsMessageBoxShow)
                            GNET.C2S.CmdSelfEnterInstGate();
                            bIsMessageBoxShow = false;
                        }
                        ;
                        Action Cancel =  ()=>
                        {
                            bIsMessageBoxShow = false;
                        }
                        ;

                        SceneCfg scfg = DataContainer.Instance.getSceneCfgById(mInstGateInfo.instMapId);
                        // An unknown map id leaves the scene name empty in the message.
                        string sceneName = "";
                        if (scfg != null)
                        {
                            sceneName = scfg.map_name;
                        }

                        if (hostPlayer.BehaviorAgent != null)
                        {
                            // Any movement in progress is stopped before the prompt appears.
                            hostPlayer.BehaviorAgent.StopMove();
                        }
                        bIsMessageBoxShow = true;
                        Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(String.Format(Bean<Locale>.Instance.GetBaseString("ARE_YOU_SURE_ENTER_INST"), sceneName), confirm, Cancel, 5, confirm);

                        // State 2 blocks a new prompt until the player leaves the area and comes
                        // back.
                        mMyInstGateState = 2;
                    }

                    // Clearing this makes the next frame inside restart the timer at zero.
                    mbInCollider = false;
                }
                
                mTimeElapse = 0.0f;

            }
            
        }

        public override void Dispose()
        {
            base.Dispose();
            // Closes this gate's prompt if it is still showing when the gate is removed.
            if (bIsMessageBoxShow)
            {
                Bean<UIManager>.Instance.CurUIDlgMan.HideMessageBox();
            }
        }
    }
}
