// Stand-in for the (locally changed) WellFired uSequencer cutscene plug-in, written from
// CutsceneMan and CSBase. A USSequencer plays for its Duration on the frame loop: it fires the
// USSendMessageEvents under it when their time comes and raises PlaybackFinished at the end.
// AddPrefab loads the objects listed under the "prefab_container" child through the game's
// USSequencerInterface (USSequencer.CallBack) and reports to OnAddedUsquencer.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WellFired
{
    /// <summary>The game's side of the sequencer: it loads the sequence's models and sounds.</summary>
    public abstract class USSequencerInterface
    {
        public GameObject gameObject;
        public abstract void LoadSound(string cutsceneName, string soundName, Action<AudioClip> onComplete);
        public abstract void LoadModel(string cutsceneName, string modelFile, Action<GameObject> onComplete, int modelType = 0, string skinName = "");
        public abstract bool OnAddedUsquencer(string _sequencerName, bool bAllSus);
    }

    public class USSequencer : MonoBehaviour
    {
        public delegate void PlaybackDelegate(USSequencer sequencer);

        public static USSequencerInterface CallBack;

        public event PlaybackDelegate PlaybackStarted;
        public event PlaybackDelegate PlaybackPaused;
        public event PlaybackDelegate PlaybackFinished;
        public event PlaybackDelegate PlaybackStopped;

        public string sceneName;
        public float Duration = 10f;
        /// <summary>Sequence seconds per real second.</summary>
        public float PlaybackRate { get; set; } = 1f;
        public float RunningTime { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsMuted { get; private set; }

        readonly List<Camera> mObservedCameras = new List<Camera>();
        readonly HashSet<USSendMessageEvent> mFired = new HashSet<USSendMessageEvent>();

        /// <summary>Observes the cameras found under the sequence.</summary>
        public void ResetObservCameraByPath()
        {
            mObservedCameras.Clear();
            mObservedCameras.AddRange(GetComponentsInChildren<Camera>(true));
        }

        public List<Camera> GetCurrentCamera() => new List<Camera>(mObservedCameras);

        /// <summary>Loads each object under "prefab_container" by its name and puts it in its place.</summary>
        public void AddPrefab()
        {
            Transform container = transform.Find("prefab_container");
            List<Transform> slots = new List<Transform>();
            if (container != null)
                for (int i = 0; i < container.childCount; i++) slots.Add(container.GetChild(i));
            if (slots.Count == 0 || CallBack == null)
            {
                CallBack?.OnAddedUsquencer(sceneName, true);
                return;
            }
            int left = slots.Count;
            bool allLoaded = true;
            foreach (Transform slot in slots)
            {
                Transform place = slot;
                CallBack.LoadModel(sceneName, place.name, go =>
                {
                    if (go != null)
                    {
                        go.transform.parent = place;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localRotation = Quaternion.identity;
                    }
                    else allLoaded = false;
                    if (--left == 0) CallBack?.OnAddedUsquencer(sceneName, allLoaded);
                });
            }
        }

        public void Play(bool muteSound)
        {
            IsMuted = muteSound;
            foreach (AudioSource source in GetComponentsInChildren<AudioSource>(true)) source.mute = muteSound;
            IsPlaying = true;
            PlaybackStarted?.Invoke(this);
        }

        public void Pause()
        {
            if (!IsPlaying) return;
            IsPlaying = false;
            PlaybackPaused?.Invoke(this);
        }

        public void Stop()
        {
            IsPlaying = false;
            RunningTime = 0f;
            mFired.Clear();
            PlaybackStopped?.Invoke(this);
        }

        void Update()
        {
            if (!IsPlaying) return;
            RunningTime = Mathf.Min(RunningTime + Time.deltaTime * PlaybackRate, Duration);
            foreach (USSendMessageEvent evt in GetComponentsInChildren<USSendMessageEvent>(true).OrderBy(e => e.FireTime))
                if (evt.FireTime <= RunningTime && mFired.Add(evt)) evt.Fire();
            if (RunningTime >= Duration)
            {
                IsPlaying = false;
                PlaybackFinished?.Invoke(this);
            }
        }
    }

    /// <summary>A timeline event that sends the message "action" to "receiver" at FireTime.</summary>
    public class USSendMessageEvent : MonoBehaviour
    {
        public GameObject receiver;
        public string action;
        public float FireTime;

        public void Fire()
        {
            if (receiver != null && !string.IsNullOrEmpty(action))
                receiver.SendMessage(action, SendMessageOptions.DontRequireReceiver);
        }
    }
}
