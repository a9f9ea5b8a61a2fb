/*
 * Base for a sub-object's work states, tying a work id to its SubObjWorkManager and that manager's
 * SubObj.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
	public class SubObjWork : ObjectWork
	{
		protected SUBOBJ_WORK mWorkID;
		protected SubObjWorkManager mWorkMan;
		protected SubObj mSubObj;

		public SubObjWork(SUBOBJ_WORK idWork, SubObjWorkManager pWorkMan)
		{
			mWorkID = idWork;
			mWorkMan = pWorkMan;
			mSubObj = pWorkMan.GetSubObj();
		}

		public SUBOBJ_WORK GetWorkID()
		{
			return mWorkID;
		}

		public virtual bool CanTransferTo(SUBOBJ_WORK work)
		{
			if (work == SUBOBJ_WORK.DEAD) {
				return true;
			}
			// Each work id maps to one bit, so a work with enum value 3 is allowed once
			// AddTranWork sets bit 8. DEAD is accepted regardless of the mask.
			return (mTransMask & (1 << (int)work)) != 0;
		}

		protected void AddTranWork(SUBOBJ_WORK work)
		{
			mTransMask |= 1u << (int)work;
		}

		public override bool Update(float deltaTime)
        {        
            return base.Update(deltaTime);
        }
	}
}
