/*
 * Keeps the host player turned toward the id from SetTargetID on every update; the work never
 * finishes itself, and Cancel does nothing.
 */
using UnityEngine;

namespace EvteVex
{
	class HPWorkTalking : HPWork
	{
		private ulong mIDTarget;

		public HPWorkTalking(HPWorkManager workMan) : base(HP_WORK.TALKING, workMan)
		{
			AddTranWork(HP_WORK.TRACE);
			Reset();
		}

		public void SetTargetID(ulong idTarget)
		{
			mIDTarget = idTarget;
		}

		protected override void OnFirstTick()
		{
			base.OnFirstTick();
		}

		public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);

			mPlayer.TurnFaceTo(mIDTarget);

			return true;
		}

		public override void Cancel()
		{

		}
	}
}
