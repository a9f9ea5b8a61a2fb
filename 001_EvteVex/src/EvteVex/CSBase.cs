/*
 * Runs one cutscene on a WellFired USSequencer and cleans it up when it ends. Init stores the
 * scene object, script object, sequencer and music name, points an optional "End" signal child at
 * OnSignal_End, and subscribes to the sequencer's playback events. Play calls
 * CutsceneUtility.ForceHideAll(true, true), activates the cutscene object, starts the sequencer
 * and starts any background music. If no sequencer is set yet, Play only sets PostPlay, and Update
 * retries it once one exists. Stop restores "ingame" music, reverses the ForceHideAll call, stops
 * and deactivates the scene, destroys both objects and tells the game's CutsceneMan to stop. A
 * finished sequence reaches Stop through SequenceFinished.
 */
using UnityEngine;
using WellFired;

namespace EvteVex
{
    // CS Base
    public class CSBase : MonoBehaviour
    {
        protected string mName;
        int mCurSequencerId;

        protected GameObject mScriptObj;
        protected GameObject mCutsceneObj;
        protected USSequencer mSeq;
        protected string mBackgroundMusic;
        protected bool mPostPlay;           // Camera begin as snycException. Because some game object have not yet loaded , use to true to post play. 		
        protected Camera mCamera;
        protected bool mInteractive; //当前正在播放剧情

        public string Name { get { return mName; } set { mName = value; } }
        public int NextSequencerId { get { return mCurSequencerId; } set { mCurSequencerId = value; } }
        public GameObject ScriptObject { get { return mScriptObj; } set { mScriptObj = value; } }
        public GameObject CutsceneObject { get { return mCutsceneObj; } set { mCutsceneObj = value; } }
        public USSequencer Sequencer { get { return mSeq; } set { mSeq = value; } }
        public string BackgroundMusic { get { return mBackgroundMusic; } set { mBackgroundMusic = value; } }
        public bool PostPlay { get { return mPostPlay; } set { mPostPlay = value; } }
        public Camera MainCamera { get { return mCamera; } set { mCamera = value; } }
        protected bool Interactive { get { return mInteractive; } set { mInteractive = value; } }


        /// <summary>
        /// Returns null when no sequencer is set; otherwise it copies the sequencer's current
        /// cameras into a new array.
        /// </summary>
        public Camera[] GetCurrentCamera()
        {
            if (Sequencer == null) return null;
            return (Sequencer.GetCurrentCamera().ToArray());
        }
        /// <summary>
        /// _sequencer must not be null, because the event subscriptions below dereference Sequencer
        /// directly.
        /// </summary>
        public virtual void Init(string _name, int curSequencerId, GameObject _sceneObj, GameObject _scriptObj, USSequencer _sequencer, string _backgroundMusic)
        {
            Name = _name;
            this.mCurSequencerId = curSequencerId;
            this.CutsceneObject = _sceneObj;
            this.ScriptObject = _scriptObj;
            this.Sequencer = _sequencer;
            this.BackgroundMusic = _backgroundMusic;

            // The "End" child is found breadth-first under the script object. If it carries a
            // USSendMessageEvent, reaching it on the timeline calls OnSignal_End.
            GameObject end = Util.FindChildBreadth(_scriptObj, "End");
            if (end != null)
            {
                RegisterSignalEvent(end, "OnSignal_End");
            }

            Sequencer.PlaybackStarted += new USSequencer.PlaybackDelegate(SequenceStarted);
            Sequencer.PlaybackPaused += new USSequencer.PlaybackDelegate(SequencePaused);
            Sequencer.PlaybackFinished += new USSequencer.PlaybackDelegate(SequenceFinished);
            Sequencer.PlaybackStopped += new USSequencer.PlaybackDelegate(SequenceStopped);
            // PlaybackFinished gets two handlers, so a finished sequence runs both
            // SequenceFinished (which calls Stop) and SequenceStopped.
            Sequencer.PlaybackFinished += new USSequencer.PlaybackDelegate(SequenceStopped);
        }

        public virtual void OnSignal_End()
        {
            Stop();
        }
        public bool IsLoaded()
        {
            return Sequencer != null ? true : false;
        }
        /// <summary>
        /// Polled every frame so a deferred Play request starts as soon as a sequencer has been
        /// assigned; PostPlay is cleared first so it fires only once.
        /// </summary>
        void Update()
        {
            if (PostPlay && IsLoaded())
            {
                PostPlay = false;
                Play();
            }
        }
        public virtual void Play()
        {
            if (IsLoaded())
            {
                CutsceneUtility.ForceHideAll( true, true );

                if (CutsceneObject && !CutsceneObject.activeSelf)
                {
                    CutsceneObject.SetActive(true);
                }

                if (Sequencer)
                {
                    Sequencer.Play(false);
                    if (!string.IsNullOrEmpty(BackgroundMusic))
                    {
                        Singleton<MusicPlayer>.Instance.PlayMusic(BackgroundMusic, false);
                    }
                }
            }
            else
            {
                // No sequencer yet: record the request so that Update calls Play once Sequencer is
                // set.
                PostPlay = true;
            }
        }

        public virtual void Stop()
        {
            if (IsLoaded())
            {
                // Everything in Stop is skipped when no sequencer is set, so a Stop before loading
                // does nothing at all.
                Singleton<MusicPlayer>.Instance.PlayMusic("ingame", true);
                CutsceneUtility.ForceHideAll(false, true);

                if (Sequencer)
                {
                    Sequencer.Stop();
                }

                if (CutsceneObject && CutsceneObject.activeSelf)
                {
                    CutsceneObject.SetActive(false);
                }

                LogMan.Logout(LogMan.Tag.Log, "CSBase:Stop " + Name);
                // Both objects are destroyed, so a later Play on this instance finds no scene
                // object to activate.
                GameObject.Destroy(CutsceneObject);
                GameObject.Destroy(ScriptObject);
                // CutsceneMan is told last, after the music, hiding and scene objects have already
                // been reset.
                Singleton<Game>.Instance.CutsceneMan.Stop();
            }
        }

        public virtual void Pause()
        {
            if (IsLoaded())
            {
                if (Sequencer)
                {
                    Sequencer.Pause();
                }
            }
        }

        /// <summary>
        /// Repeats Play's hiding, activation and sequencer start, but leaves the background music
        /// as it is.
        /// </summary>
        public virtual void Resume()
        {
            if (IsLoaded())
            {
                CutsceneUtility.ForceHideAll( true, true );

                if (CutsceneObject && !CutsceneObject.activeSelf)
                {
                    CutsceneObject.SetActive(true);
                }

                if (Sequencer)
                {
                    Sequencer.Play(false);
                }
            }
        }

        /// <summary>
        /// The receiver is always the script object, so the named method must exist on one of its
        /// components. Objects without a USSendMessageEvent are left unchanged.
        /// </summary>
        public void RegisterSignalEvent(GameObject _obj, string _action)
        {
            USSendMessageEvent evt = _obj.GetComponent<USSendMessageEvent>();
            if (evt != null)
            {
                evt.receiver = ScriptObject;
                evt.action = _action;
            }
        }

        //Seq
        public virtual void SequenceStarted(USSequencer sequence)
        {

        }
        public virtual void SequencePaused(USSequencer sequence)
        {

        }
        public virtual void SequenceFinished(USSequencer sequence)
        {
            Stop();
        }
        public virtual void SequenceStopped(USSequencer sequence)
        {

        }



        public void TurnCamera(bool _on)
        {
            // The camera is looked up again on every call. MainCamera is overwritten with whatever
            // GetComponent returns, which may be null.
            GameObject cutsceneCamera = Util.FindChildBreadth(ScriptObject, "CutsceneCamera");
            if (cutsceneCamera != null)
            {
                MainCamera = cutsceneCamera.GetComponent<Camera>();
                if (MainCamera != null)
                {
                    MainCamera.enabled = _on;
                }
            }
        }

        public void ResetPlyaBackRate( )
        {
            if(Sequencer != null)
            {
                Sequencer.PlaybackRate =  1 ;
            }
        }

        /// <summary>
        /// Lowers the rate by redRate per call, pausing once it would go negative. For example,
        /// rate 1.0 with redRate 0.3 gives 0.7, 0.4 and then 0.1. The next call sets the rate to 0
        /// and calls Pause. If the rate equals redRate exactly, it drops to 0 without Pause.
        /// </summary>
        public void PlayBackRate_Red2Pause(float redRate)
        {
            if(Sequencer != null)
            {
               float curPlayRate = Sequencer.PlaybackRate ;
               if (curPlayRate >= redRate)
               {
                   Sequencer.PlaybackRate = curPlayRate - redRate;
               }
               else
               {
                   Sequencer.PlaybackRate = 0;
                   Pause();
               }
            }

        }
    }
}
