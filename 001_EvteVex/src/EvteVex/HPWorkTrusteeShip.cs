/*
 * Counts down the timer set by SetParam and finishes once it reaches zero or below; the id and the
 * copied parameter list are only stored here.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	public class HPWorkTrusteeShip : HPWork
	{
	    private float mTime;
        private int mTrusteeShipID;
        private List<object> mParams = new List<object>();
		public HPWorkTrusteeShip(HPWorkManager pWorkMan) : base(HP_WORK.TRUSTEESHIP, pWorkMan)
		{
			mTransMask = 0U;
			Reset();
		}

	    public void SetParam(int id,float fTime, List<object> parms)
	    {
	        mTrusteeShipID = id;
            mTime = fTime;
	        mParams.Clear();
	        mParams.AddRange(parms);
	    }

		public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);

		    mTime -= deltaTime;
            if (mTime <= 0)
            {
                Finish();
            }
			return true;
		}

		public override void Finish()
		{
			// base.Finish runs the callback before mIsFinished is set, so the callback still sees
			// IsFinished() as false.
			base.Finish();
			mIsFinished = true;
		}
	}
}
