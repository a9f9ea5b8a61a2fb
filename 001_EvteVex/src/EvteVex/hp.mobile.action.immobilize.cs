/*
 * Holds the player in place: Update keeps returning RUNNING without moving, so the action ends
 * only when the agent's immobilize flag is cleared and it is interrupted.
 */
using UnityEngine;

namespace EvteVex
{
    public class HPActionImmobilize : HPActionBase
    {
        private float mTime;

        public HPActionImmobilize(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }

        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mImmobilizeSign);
        }

        public void SetParam(float fTime)
        {
            mTime = fTime;
        }


        public override void Reset()
        {
            base.Reset();
        }

        protected override void OnFirstUpdate()
        {
            base.OnFirstUpdate();
        }


        /// <summary>
        /// Never succeeds or fails on its own; only the interrupt ends it.
        /// </summary>
        public override behaviac.EBTStatus Update()
        {
            base.Update();
            return behaviac.EBTStatus.BT_RUNNING;
        }
    }
}
