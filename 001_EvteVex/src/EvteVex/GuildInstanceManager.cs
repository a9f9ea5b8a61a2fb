using System;

namespace EvteVex
{
    /// <summary>
    /// The host player's stay in a guild instance: the scene it entered and how long it has
    /// been there; HostPlayer calls it on entering and leaving the world and every frame.
    /// </summary>
    public class GuildInstanceManager : IDisposable
    {
        private int mSceneId;
        private float mStayTime;
        private bool mInScene;

        public int SceneId { get { return mSceneId; } }
        public float StayTime { get { return mStayTime; } }
        public bool InScene { get { return mInScene; } }

        public void OnEnter(int sceneId)
        {
            mSceneId = sceneId;
            mStayTime = 0f;
            mInScene = true;
        }

        public void OnLeave()
        {
            mInScene = false;
        }

        public void Update(float deltaTime)
        {
            if (mInScene)
                mStayTime += deltaTime;
        }

        public void Dispose()
        {
            mInScene = false;
            mSceneId = 0;
        }
    }
}
