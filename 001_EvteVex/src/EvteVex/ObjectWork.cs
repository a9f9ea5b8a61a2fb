/*
 * Base life cycle for a unit of work. Update runs OnFirstTick once before anything else, and Reset
 * re-arms that and clears the finished flag. Finish only invokes the optional callback, leaving
 * subclasses to set mIsFinished.
 */
using System;
using UnityEngine;

namespace EvteVex
{
	public class ObjectWork
	{
		protected bool mIsFinished;
		protected Action mFinishAction;
		protected uint mTransMask;
		protected bool mIsFirstTick;

		public ObjectWork()
		{
			mTransMask = 0U;
			mIsFirstTick = true;
			mIsFinished = false;
		}

		public virtual bool Update(float deltaTime)
		{
			if (mIsFirstTick)
			{
				mIsFirstTick = false;
				OnFirstTick();
			}
			return true;
		}

		public virtual void Reset()
		{
			mIsFinished = false;
			mIsFirstTick = true;
		}

		public virtual void Cancel()
		{
		}

		public virtual void Finish()
		{
			if (this.mFinishAction != null)
			{
				this.mFinishAction();
			}
		}

		public bool IsFinished()
		{
			return mIsFinished;
		}

		protected virtual void OnFirstTick()
		{
		}
	}
}
