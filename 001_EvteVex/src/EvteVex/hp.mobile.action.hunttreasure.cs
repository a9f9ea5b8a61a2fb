/*
 * Opens a treasure-hunt box: the first update faces the box and loads its gather time. Update
 * counts that time down and, on reaching zero, sends the gain command to the server once and
 * succeeds.
 */
using UnityEngine;

namespace EvteVex
{
    public class HPActionHuntTreasure : HPActionBase
    {
        private ulong mIDTarget;
        private float mTime;

        public HPActionHuntTreasure(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }

        /// <summary>
        /// Interrupted when the agent's client hunt flag is cleared.
        /// </summary>
        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mClientHuntSign);
        }

        public void SetTarget(ulong id)
        {
            mIDTarget = id;
        }

        /// <summary>
        /// If the id does not resolve to a treasure-hunt box, mTime keeps its previous value and
        /// the countdown starts from that.
        /// </summary>
        protected override void OnFirstUpdate()
        {
            base.OnFirstUpdate();
            DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
            DyObjTreasureHuntBox box = dynamicObject as DyObjTreasureHuntBox;
            if (box != null)
            {
                mHostPlayer.TurnFaceTo(mIDTarget);
                mTime = box.Gather_Time;
            }
        }

        public override behaviac.EBTStatus Update()
        {
            base.Update();
            // Uses Unity frame time uncapped. Example: a 3 second gather at 0.02 seconds per frame
            // ends after 150 updates.
            mTime -= Time.deltaTime;
            if (mTime <= 0)
            {
                GNET.C2S.CmdTreasboxGain();
                return behaviac.EBTStatus.BT_SUCCESS;
            }
            else
            {
                return behaviac.EBTStatus.BT_RUNNING;
            }
        }
    }
}
