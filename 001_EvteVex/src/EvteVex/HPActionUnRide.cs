/*
 * Adds no behaviour of its own: both the first-update hook and Update pass straight through to
 * HPActionBase.
 */
using behaviac;
using UnityEngine;

namespace EvteVex
{
    public class HPActionUnRide : HPActionBase
    {
        public HPActionUnRide(Agent pAgent) : base(pAgent)
        {
        }

        protected override void OnFirstUpdate()
        {
            base.OnFirstUpdate();
        }

        public override EBTStatus Update()
        {
            return base.Update();
        }
    }
}
