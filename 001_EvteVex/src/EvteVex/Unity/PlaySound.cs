/*
 * Plays short clips on a pool of three AudioSources attached to this GameObject and lowers their
 * volume while other audio runs. Play filters out empty names, duplicates and the sound-off
 * setting. It then either plays a loaded clip at once or starts LoadAndPlay, and both paths end in
 * DoAudioPlay, which takes the first idle source. Two timed lowerings share Update: Check3dSound
 * starts a roll-off over the sources playing at that moment, and DoAudioPlay starts a low-enter
 * when SoundPlayer reports a playing 2D sound. While neither is active, Update sets every source's
 * volume from the settings each frame.
 */
using Ionic.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// 播放声音
/// </summary>
namespace EvteVex.Unity
{
    public class PlaySound : MonoBehaviour
    {
        /// <summary>
        /// Fixed pool size: Awake creates exactly this many sources and each loop indexes up to it.
        /// DoAudioPlay's literal 3 must stay equal to it.
        /// </summary>
        private const int MAX_AUDIO = 3;
        AudioSource[] mAsArray;

        /// <summary>
        /// This is the floor for a lowered volume factor. The roll-off stops stepping once
        /// currentValue is no longer above it, and a low-enter clip starts at this fraction of the
        /// set volume.
        /// </summary>
        float minValue = 0.2f;
        bool isOpenNewSound = true;

        List<AudioSource> mCurrentPlayAudioSources = new List<AudioSource>();
        /// <summary>
        /// Roll-off state: currentValue is the factor applied to the sources in
        /// mCurrentPlayAudioSources, and rolloffSeconds counts down by Time.deltaTime.
        /// </summary>
        bool isRolloff = false;
        float currentValue;
        float rolloffSeconds = 0;

        /// <summary>
        /// Low-enter state is set by DoAudioPlay, and its timer counts down the same way.
        /// </summary>
        bool isLowEnter = false;
        float lowEnterSeconds = 0;

        void Awake()
        {
            // 初始化audio source
            mAsArray = new AudioSource[MAX_AUDIO];
            for (int i = 0; i < MAX_AUDIO; i++)
            {
                // Each source is a separate component on this GameObject. With linear roll-off it
                // fades to silence at 40 units.
                mAsArray[i] = gameObject.AddComponent<AudioSource>();
                mAsArray[i].rolloffMode = AudioRolloffMode.Linear;
                mAsArray[i].maxDistance = 40;
                mAsArray[i].playOnAwake = false;
            }

            var isOpenMusicHandler = Bean<Locale>.Instance.GetBaseString("IS_OPEN_MUSIC_CONFICCT_HANDLER");

            // Any locale value other than the exact string "1", including a missing one, turns
            // low-enter off.
            isOpenNewSound = (isOpenMusicHandler != null && isOpenMusicHandler == "1") ? true : false;
        }


        public void Stop(string soundFile)
        {
            // The literal text "null" is treated like an empty name.
            if (string.IsNullOrEmpty(soundFile) || soundFile == "null")
            {
                return;
            }

            // Clips are matched by substring of the clip name. Only the first matching playing
            // source is stopped, so two sources playing the same clip need two calls.
            for (int i = 0; i < MAX_AUDIO; i++)
            {
                if (mAsArray[i].isPlaying)
                {
                    var clip = mAsArray[i].clip;
                    if (clip != null && clip.name.Contains(soundFile))
                    {
                        mAsArray[i].Stop();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if any playing source's clip name contains the given text; for example,
        /// "hit" also matches a clip named "hit_big".
        /// </summary>
        bool IsPlaying(string soundFile)
        {
            for (int i = 0; i < MAX_AUDIO; i++)
            {
                if (mAsArray[i].isPlaying)
                {
                    var clip = mAsArray[i].clip;
                    if (clip != null && clip.name.Contains(soundFile))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="soundFile"></param>
        /// <param name="delay"></param>
        public void Play(string soundFile, float delay)
        {
            if (string.IsNullOrEmpty(soundFile) || soundFile == "null")
            {
                return;
            }

            // The directory and extension are stripped, so "sfx/hit.ogg" and "hit" name the same
            // clip for both the duplicate check and the loader.
            var fileName = Path.GetFileNameWithoutExtension(soundFile);
            // A clip that is already playing is not started again, and this check runs before the
            // sound-off setting.
            if (IsPlaying(fileName))
            {
                return;
            }

            if (Bean<Config>.Instance.GameSetting.CloseSound)
            {
                return;
            }

            // Only a near-zero delay with an already loaded clip plays in this frame. Anything
            // else goes through the coroutine, which loads the clip and waits out the delay.
            if (delay <= 0.005f && Bean<SoundLoader>.Instance.IsLoaded(fileName))
            {
                DoAudioPlay(Bean<SoundLoader>.Instance.GetClip(fileName));
            }
            else
            {
                Co.Start(LoadAndPlay(fileName, delay), null, Co.Reason.PlaySound, fileName);
            }
        }

        /// <summary>
        /// 是否播放3d声音
        /// </summary>
        /// <param name="audioTime"></param>
        public void Check3dSound(float audioTime)
        {
            // The list is rebuilt on each call, so only sources playing now are lowered and
            // sources started later are not touched by the roll-off.
            mCurrentPlayAudioSources.Clear();

            for (int i = 0; i < MAX_AUDIO; i++)
            {
                if (mAsArray[i].enabled && mAsArray[i].isPlaying)
                {
                    mCurrentPlayAudioSources.Add(mAsArray[i]);
                }
            }

            // With nothing playing, no roll-off starts and the existing state stays as it was.
            if (mCurrentPlayAudioSources.Count == 0)
            {
                return;
            }

            // Calling again resets the factor to 1 and the timer to audioTime seconds, even while
            // a roll-off is already running.
            isRolloff = true;
            currentValue = 1;

            rolloffSeconds = audioTime;
        }

        #region 私有函数

        void Update()
        {
            float soundVolume = Bean<Config>.Instance.GameSetting.SoundVolume;
            for (int i = 0; i < MAX_AUDIO && !isRolloff && !isLowEnter; i++)
            {
                // The setting runs from 0 to 100; for example 80 gives a volume of 0.8. This is
                // set every frame while no lowering is active.
                mAsArray[i].volume = soundVolume / 100;
            }


            // Nothing more happens in this frame unless a lowering is active.
            if (!isRolloff && !isLowEnter)
                return;

            // Each timer ends its own lowering when it reaches zero. The shared reset restores the
            // volume only once the other lowering is also off.
            if (rolloffSeconds <= 0 && isRolloff)
                ResetSoundRollOff();
            else if (rolloffSeconds > 0)
                rolloffSeconds -= Time.deltaTime;

            if (lowEnterSeconds <= 0 && isLowEnter)
                ResetSouneLowEnter();
            else if (lowEnterSeconds > 0)
                lowEnterSeconds -= Time.deltaTime;

            // currentValue is shared, so in one frame each listed source lowers it by 0.1 before
            // its own volume is set. With two sources and a setting of 100, the first gets 0.9 and
            // the second 0.8.
            for (int i = 0; i < mCurrentPlayAudioSources.Count; i++)
            {
                if (currentValue > minValue)
                {
                    currentValue -= 0.1f;
                    mCurrentPlayAudioSources[i].volume = currentValue * soundVolume / 100;
                }
            }
        }

        void ResetSoundRollOff()
        {
            isRolloff = false;
            currentValue = 1;

            ResetSound();
        }

        void ResetSouneLowEnter()
        {
            isLowEnter = false;

            ResetSound();
        }

        /// <summary>
        /// This sets all three sources to 1 rather than to the configured volume. The next Update
        /// with both flags off applies the setting again.
        /// </summary>
        void ResetSound()
        {
            if (isRolloff || isLowEnter)
            {
                return;
            }

            for (int i = 0; i < mAsArray.Length; i++)
            {
                mAsArray[i].volume = 1;
            }
        }

        /// <summary>
        /// 加载,播放
        /// </summary>
        /// <param name="soundName"></param>
        /// <param name="delay"></param>
        /// <returns></returns>
        IEnumerator LoadAndPlay(string soundName, float delay)
        {
            float beginTime = Time.realtimeSinceStartup;
            if (string.IsNullOrEmpty(soundName)) // 外面会判断，这里双重保险
            {
                yield break;
            }
            yield return Bean<SoundLoader>.Instance.LoadSoundClip(soundName);
            var clip = Bean<SoundLoader>.Instance.GetClip(soundName);
            if (clip == null)
            {
                yield break;  // 外部直接值判断成功了，这里就是因为已经加载过了，所以不会返回为null，加保险处理
            }

            //Delay播放声音
            float now = Time.realtimeSinceStartup;
            // Time spent loading counts against the delay. A delay of 0.5 with 0.2 s of loading
            // waits 0.3 s more, and loading that takes longer than the delay plays at once.
            float cost = now - beginTime; //消耗时间
            if (delay - cost > 0.005f)
            {
                yield return new WaitForSeconds(delay - cost);
            }
            DoAudioPlay(clip);
        }

        void DoAudioPlay(AudioClip clip)
        {
            // Returns early when this object is inactive in the hierarchy or the clip is missing
            // or destroyed.
            if (!this.gameObject.activeInHierarchy)
                return;

            if (!clip)
                return;

            var mainSoundPlay = Bean<SoundPlayer>.Instance.GetPlaying2dSound();

            //默认3条audio
            for (int i = 0; i < 3; i++)
            {
                // Takes the first source that is enabled and idle. If all three are busy or
                // disabled, the clip is not played.
                if (mAsArray[i].enabled && mAsArray[i].isPlaying == false)
                {
                    mAsArray[i].clip = clip;
                    mAsArray[i].PlayScheduled(0.001f);

                    // While a 2D sound plays and low-enter is enabled, the new clip starts quiet:
                    // a setting of 80 gives 0.2 × 80 / 100 = 0.16.
                    if (mainSoundPlay != null && isOpenNewSound)
                    {
                        mAsArray[i].volume = minValue * Bean<Config>.Instance.GameSetting.SoundVolume / 100;
                        isLowEnter = true;
                    }

                    break;
                }
            }

            // The timer gets the full length of the 2D clip, not its remaining time, and it is
            // refreshed each time a clip starts during low-enter.
            if (mainSoundPlay != null && mainSoundPlay.clip != null && isLowEnter)
                lowEnterSeconds = mainSoundPlay.clip.length;
        }

        void Invoke(string message)
        {
        }

        void InvokeInt(int id)
        {
        }

        #endregion
    }
}
