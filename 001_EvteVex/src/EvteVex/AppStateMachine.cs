/*
 * Keeps at most one live AppState together with its APP_STATE type. CreateState maps BOOT_UP and
 * MAIN to their classes and throws a DFException with Result.BadCreation for any other value.
 * StartNewState stores the type and the instance before calling EnterState, so if entering throws,
 * that state stays current and the next CloseCurStateIfNeed destroys it.
 */
namespace EvteVex
{
    public class AppStateMachine
    {
        private AppState mState = null;
        private APP_STATE stateType;
        public APP_STATE StateType { get { return stateType; } }
        public AppState State { get { return mState; } }

        public void CloseCurStateIfNeed()
        {
            if (mState != null)
            {
                mState.Destroy();
                mState = null;
            }
        }

        private AppState CreateState(APP_STATE next)
        {
            switch (next)
            {
                case APP_STATE.BOOT_UP: 
                    return new AppStateBootUp();
                case APP_STATE.MAIN: 
                    return new AppStateMain();
                default:
                    throw new DFException(Result.BadCreation, next);
            }
        }

        public void StartNewState(APP_STATE nextType, object[] parameters)
        {
            LogMan.Logout(LogMan.Tag.Log, "Start state {0}", nextType);
            AppState newState = CreateState(nextType);

            Global.Assert(null != newState);

            stateType = nextType;
            mState = newState;

            mState.EnterState(parameters);
        }
    }
}
