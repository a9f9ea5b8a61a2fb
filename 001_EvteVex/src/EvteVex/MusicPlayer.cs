/*
 * Plays a single background music track on one AudioSource. PlayMusic and PlayProgressMusic break
 * any earlier load and start _PlayMusic through Co, which resolves the file path, loads the clip
 * with WWW, waits for its data and plays it. Setting changes reach OnSettingsChange only while
 * registered, from OnEnterGameWorld until OnLeaveGameWorld or quit. VolumeDownOrRestore halves the
 * volume and later restores the saved value; SoundPlayer calls it around 2D sounds.
 */
using System;
using System.Collections;
using UnityEngine;
using System.IO;
using EvteVex;


namespace EvteVex
{

    public class MusicPlayer : Singleton<MusicPlayer>
    {

        private AudioSource audioSource;
        private AudioClip clip;
        /// <summary>
        /// Breaker of the load in progress; breaking it stops that load at its next step, so a late
        /// clip cannot replace a newer request.
        /// </summary>
        private Co.Breaker curMusicLoad;

        private DateTime currentClipFinish;
        private float lenSeconds;
        private bool loop;
        private bool playing;

        private bool registed;

        private float musicVolume;

        /// <summary>
        /// isProgress selects the progress-music path and skips applying settings at the end.
        /// </summary>
        private IEnumerator _PlayMusic(string name, bool setLoop, bool isProgress = false)
        {
            playing = false;
            loop = false;

            string file = "";

            // Only paths on platforms other than iOS are passed through Path.GetFullPath.
            if (PlatformInfo.Platform == Platform.IOS)
            {
                if (isProgress)
                {
                    file = AppConfig.path.GetProgressMusicFile(name);
                }
                else
                {
                    file = AppConfig.path.GetMusicFile(name);
                }
            }
            else
            {
                if (isProgress)
                {
                    file = Path.GetFullPath(AppConfig.path.GetProgressMusicFile(name));
                }
                else
                {
                    file = Path.GetFullPath(AppConfig.path.GetMusicFile(name)); // getFullPath解决路径问题
                }
            }

            playing = true;
            loop = setLoop;
            lenSeconds = 1;

            using (WWW www = new WWW(Util.FormatAssetbundleFullPath(file)))
            {
                yield return www;

                if (www.error != null)
                {
                    LogMan.Logout(LogMan.Tag.Warning, "_PlayMusic www error. {0} {1}", www.url, www.error);
                    yield break;
                }

                // Requests a non-3D, streamed clip.
                AudioClip localClip = www.GetAudioClip(false, true);
                if (localClip == null)
                {
                    LogMan.Logout(LogMan.Tag.Warning, "Unable to retrieve audio clip from file '{0}'", file);
                    yield break;
                }

                // Length and playback need the clip data, so this waits until it is loaded.
                while (localClip.loadState != AudioDataLoadState.Loaded)
                    yield return null;

                clip = localClip;
                lenSeconds = clip.length;
                PlayMusicOnce();
            }

            // Applies the mute and volume settings only after a successful load; the error paths
            // exit through yield break before reaching this.
            if (!isProgress)
            {
                OnSettingsChange();
            }
        }

        /// <summary>
        /// Reuses an AudioSource already on the object, or adds one.
        /// </summary>
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();

            if (audioSource == null)
                audioSource = gameObject.AddComponent<AudioSource>();
        }


        // 返回true，那么表示背景音乐自动播放完成了，可以自动播放其它背景音乐
        // 返回false，表示音乐还在播放中，有可能被爆气等音乐给打断了。暂停音乐说的就是这种状态
        private bool IsMusicComplete()
        {
            return DateTime.Now >= currentClipFinish;
        }

        protected override void OnApplicationQuit()
        {
            StopMusic();

            if (registed)
                UnregisterEvents();

            base.OnApplicationQuit();
        }

        public void OnEnterGameWorld()
        {
            if (!registed)
                RegisterEvents();

            // Plays the current scene's configured music only when a scene config exists.
            SceneCfg cfg = Bean<DFSceneManager>.Instance.CurSceneCfg;
            if (null != cfg)
                Singleton<MusicPlayer>.Instance.PlayMusic(cfg.backgroud_music);
        }

        public void OnLeaveGameWorld()
        {
            StopMusic();

            if (registed)
                UnregisterEvents();
        }

        private void OnSettingsChange()
        {
            // When muted, the source is paused; otherwise it is restarted only if not already
            // playing, and it gets the current clip, which is null after StopMusic.
            if (Bean<Config>.Instance.GameSetting.CloseMusic)
            {
                audioSource.Pause();
            }
            else
            {
                if(!audioSource.isPlaying)
                {
                    audioSource.clip = clip;
                    audioSource.Play();
                }
            }

            float value = Bean<Config>.Instance.GameSetting.MusicVolume;
            // The setting is divided by 100, so 80 becomes a volume of 0.8.
            audioSource.volume = value / 100f;
        }

        public void PauseOrPlayMusic(bool isStart)
        {
            // Outside cutscene mode, false pauses; in cutscene mode or with true, the current clip
            // resumes if it is not already playing.
            if (!Singleton<Game>.Instance.IsCutSceneMode && !isStart)
            {
                audioSource.Pause();
                return;
            }
            if (!audioSource.isPlaying)
            {
                audioSource.clip = clip;
                audioSource.Play();
            }

        }

        /// <summary>
        /// The old load is broken before the audioSource check, so even a call that plays nothing
        /// cancels it.
        /// </summary>
        public void PlayMusic(string name, bool loop = true)
        {
            if (curMusicLoad != null)
            {
                curMusicLoad.Break();
                curMusicLoad = null;
            }

            if (audioSource == null)
                return;

            Co.Start(_PlayMusic(name, loop), out curMusicLoad, Co.Reason.PlayMusic, name);
        }

        public void PlayProgressMusic(string name)
        {
            if (curMusicLoad != null)
            {
                curMusicLoad.Break();
                curMusicLoad = null;
            }

            if (audioSource == null)
                return;

            Co.Start(_PlayMusic(name, true, true), out curMusicLoad, Co.Reason.PlayMusic, name);
        }

        private void PlayMusicOnce()
        {

            if (audioSource != null)
            {
                audioSource.Stop();
                audioSource.clip = clip;

                // In cutscene mode the mute setting is ignored and the music plays.
                bool closeMusic = false;
                if (!Singleton<Game>.Instance.IsCutSceneMode)
                {
                    closeMusic = Bean<Config>.Instance.GameSetting.CloseMusic;
                }

                if (!closeMusic)
                {
                    audioSource.Play();
                    audioSource.loop = true;
                }
            }
        }

        private void RegisterEvents()
        {
            // registed stops OnEnterGameWorld from subscribing twice.
            registed = true;
            Bean<Config>.Instance.GameSetting.OnSettingChanged += OnSettingsChange;
        }

        private void UnregisterEvents()
        {
            registed = false;
            Bean<Config>.Instance.GameSetting.OnSettingChanged -= OnSettingsChange;
        }

        public void StopMusic()
        {
            if (audioSource != null)
            {
                audioSource.Stop();
                audioSource.clip = null;
            }

            playing = false;
            loop = false;
            lenSeconds = 0;
            clip = null;
            // Tick 0 lies before any current time, so IsMusicComplete returns true after a stop.
            currentClipFinish = new DateTime(0);
        }

        void Update()
        {

        }

        /// <summary>
        /// Restore uses the value saved by the last lowering call. Lowering twice without a restore
        /// saves the already halved value: 0.8 goes to 0.4, then 0.2, and restoring gives 0.4.
        /// </summary>
        public void VolumeDownOrRestore(bool isRestore)
        {
            if (audioSource != null)
            {
                if (isRestore)
                {
                    audioSource.volume = musicVolume;
                }
                else
                {
                    musicVolume = audioSource.volume;
                    float downVolume = musicVolume * 0.5f;
                    audioSource.volume = downVolume;
                }
            }
        }
    }
}
