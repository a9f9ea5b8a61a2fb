/*
 * Ride action whose first-update hook and Update only defer to HPActionBase, returning the base
 * Update's status.
 */
using UnityEngine;
namespace EvteVex
{
	public class HPActionRide:HPActionBase
	{

		public HPActionRide(behaviac.Agent pAgent)
			:base(pAgent)
		{
			
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			
		}

		public override behaviac.EBTStatus Update()
		{
			return base.Update();
		}
	}
}
