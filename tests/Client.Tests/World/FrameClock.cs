using EvteVex;
using UnityEngine;

namespace Client.Tests.World
{
    /// <summary>
    /// TimeMan's frame step with the frame's own length in place of the machine clock, so the world
    /// moves by the frames a test runs, however long a loaded machine takes over them.
    /// </summary>
    internal sealed class FrameClock : TimeMan
    {
        internal static void Step(float dt)
        {
            long ms = (long)(dt * 1000);
            mLastFrameTick = mCurrentFrameTick;
            mCurrentFrameTick += ms;
            mRealDeltaTick = (uint)ms;
            mRealDeltaTime = ms * 0.001f;
            mCurrentFrameTime = (int)(mCurrentFrameTick / 1000);
            mDeltaTick = (long)(ms * Time.timeScale);
            mDeltaTime = mDeltaTick * 0.001f;
            UpdateTimer();
        }
    }
}
