/*
 * Tracks an unsigned count toward a period. IncCounter raises the count and reports whether the
 * period is reached, DecCounter lowers it, and GetCounterRatio reads progress from 0 to 1. While
 * Pause is set, both steps leave the count unchanged.
 */
namespace EvteVex
{
    public class Counter
    {
    	protected uint mCounter;
        protected uint mPeriod;
        protected bool mPause;

        public uint CurCounter
        {
            get { return mCounter; }
            set
            {
                mCounter = value;
            }
        }

        public uint Period
        {
            get { return mPeriod; }
            set
            {
                mPeriod = value;
            }
        }
        public bool Pause
        {
            get { return mPause; }
            set { mPause = value; }
        }
        public Counter()
        {
            mCounter = 0;
            mPeriod = 0;
            mPause = false;
        }
        public float GetCounterRatio()
        {
            // A zero period, or a count at or past the period, yields 1. For example, count 3 with
            // period 4 gives 0.75.
            if (mPeriod != 0 && mCounter < mPeriod)
            {
                return (float)mCounter / (float)mPeriod;
            }
            else
            {
                return 1.0f;
            }
        }
        public bool IsFull()
        {
            // With period 0 this is true for any count.
            return mCounter >= mPeriod ? true : false;
        }
        public void Reset(bool bFull = false)
        {
            mCounter = bFull ? mPeriod : 0;
        }
        public bool IncCounter(uint counter)
        {
            if (!mPause)
            {
                mCounter += counter;
            }

            // 注意这里不要用溢出情况判定
            return mCounter >= mPeriod ? true : false;

        }
        public void DecCounter(uint counter)
        {
            if (!mPause)
            {
                // Clamps at zero instead of wrapping: count 5 minus 7 gives 0.
                mCounter = (mCounter <= counter) ? 0 : (mCounter - counter);
            }
        }

    }
}
