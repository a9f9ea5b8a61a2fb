using System;

namespace EvteVex
{
    /// <summary>
    /// The host player's stay in a guild instance: the scene it is in (0 once it left);
    /// HostPlayer calls it on entering and leaving the world and every frame.
    /// </summary>
    public class GuildInstanceManager : IDisposable
    {
        private int mSceneId;

        public int SceneId { get { return mSceneId; } }

        public void OnEnter(int sceneId)
        {
            mSceneId = sceneId;
        }

        public void OnLeave()
        {
            mSceneId = 0;
        }

        public void Update(float deltaTime)
        {
        }

        public void Dispose()
        {
            mSceneId = 0;
        }
    }
}
