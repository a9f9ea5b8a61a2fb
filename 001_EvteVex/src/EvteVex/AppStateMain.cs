/*
 * On entry, this state starts login through Game.Instance.StartLogin(false, true). On exit, it
 * breaks any held breaker and destroys the Game's GameObject if one exists.
 */
using System;

namespace EvteVex
{
    public class AppStateMain : AppState
    {
        private Co.Breaker mBreaker;

        public AppStateMain()
        {
        }

        protected override void OnEnterState(object[] parameters)
        {
            if (null != mBreaker)
            {
                mBreaker.Break();
            }

            Game.Instance.StartLogin(false, true);
        }

        protected override void OnExitState()
        {
            if (null != mBreaker)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            if (Game.Instance != null)
                UnityEngine.Object.Destroy(Game.Instance.gameObject);
        }
    }
}
