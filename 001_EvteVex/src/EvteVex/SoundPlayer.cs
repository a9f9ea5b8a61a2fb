/*
 * Plays short 2D sound effects and can duck the background music while they play. Play2DSoundFile
 * plays a loaded clip at once when there is no delay; otherwise LoadAndPlay, run through Co, loads
 * the clip and waits out what is left of the delay. PlaySound either plays the clip through
 * NGUITools directly, or, when a locale switch is set, first stops the listener's playing 2D
 * source and has each player's sound check the clip length. TryRestoreMusicPlayer keeps at most
 * one timer, restoring any earlier ducking before optionally halving the music for the new clip's
 * length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace EvteVex
{

    public class SoundPlayer : Bean<SoundPlayer>
    {
        /// <summary>
        /// Id of the pending restore timer; 0 means none is pending.
        /// </summary>
        private ulong mPlayerEndTimer = 0;

        private IEnumerator LoadAndPlay(string soundName, float delay, bool isMultiSound, bool changeBackgroundMusicVolume)
        {
            float beginTime = Time.realtimeSinceStartup;
            yield return Bean<SoundLoader>.Instance.LoadSoundClip(soundName);

            // 剩余延迟时间
            float surplus = delay - (Time.realtimeSinceStartup - beginTime);
            // Loading time counts toward the delay: a 1.0 s delay with 0.3 s of loading waits 0.7
            // s more, and loading longer than the delay plays at once. Remainders of 5 ms or less
            // are skipped.
            if (surplus > 0.005f)
            {
                yield return new WaitForSeconds(surplus);
            }

            AudioClip clip = Bean<SoundLoader>.Instance.GetClip(soundName);
            if (clip != null)
            {
                PlaySound(clip, changeBackgroundMusicVolume);
            }
        }

        // 播放休闲视听类的声音，比如各种提示等
        public void Play2DSoundFile(string soundName, float delay = 0.0f, bool isMultiSound = true, bool changeBackgroundMusicVolume = false)
        {
            if (Bean<Config>.Instance.GameSetting.CloseSound)
            {
                return;
            }

            // 已经加载
            if (delay <= 0.005f && Bean<SoundLoader>.Instance.IsLoaded(soundName))
            {
                // Delays of 5 ms or less count as none, the same threshold LoadAndPlay uses.
                AudioClip clip = Bean<SoundLoader>.Instance.GetClip(soundName);
                if (clip)
                {
                    PlaySound(clip, changeBackgroundMusicVolume);
                }
            }
            else
            {
                Co.Start(LoadAndPlay(soundName, delay, isMultiSound, changeBackgroundMusicVolume), null, Co.Reason.PlaySound, soundName);
            }
        }

        private void PlaySound(AudioClip clip, bool changeBackgroundMusicVolume)
        {
            string INGnoreHandler = Bean<Locale>.Instance.GetBaseString("IS_OPEN_MUSIC_CONFICCT_HANDLER");

            // A null or "0" value from the locale table selects the direct path, which skips
            // stopping the current 2D source.
            if (INGnoreHandler == null || INGnoreHandler == "0")
            {
                NGUITools.PlaySound(clip);
                // Duration in milliseconds, e.g. a 1.25 s clip gives 1250.
                TryRestoreMusicPlayer(changeBackgroundMusicVolume, (int)(clip.length * 1000));
                return;
            }



            // 由于3d音效共用audiosource,播放新的音效需要停止老的音效
            AudioSource source_2dPlaying = GetPlaying2dSound();
            if (source_2dPlaying)
            {
                source_2dPlaying.Stop();
            }

            Unity.PlaySound sound = null;
            HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
            if (host != null)
            {
                sound = host.GetPlaySound();
                if (sound != null)
                {
                    sound.Check3dSound(clip.length);
                }
            }

            // Each key in PlayerKeyList is looked up in AllPlayers with the indexer, so every key
            // is expected to be present there.
            Dictionary<ulong, ElsePlayer> others = Singleton<Game>.Instance.PlayerMan.AllPlayers;
            List<ulong> keyList1 = Singleton<Game>.Instance.PlayerMan.PlayerKeyList;
            ElsePlayer other = null;
            for (int i = 0; i < keyList1.Count; i++)
            {
                other = others[keyList1[i]];
                if (other != null)
                {
                    sound = other.GetPlaySound();
                    if (sound != null)
                    {
                        sound.Check3dSound(clip.length);
                    }
                }
            }

            // The music is ducked before the clip starts.
            TryRestoreMusicPlayer(changeBackgroundMusicVolume, (int)(clip.length * 1000));

            AudioSource source_2dPlay = NGUITools.PlaySound(clip);
            if (source_2dPlay != null)
            {
                source_2dPlay.clip = clip;
            }
        }

        /// <summary>
        /// Returns the source on the listener's object only if it is playing; when there is no main
        /// camera, any camera found in the scene is used instead.
        /// </summary>
        public AudioSource GetPlaying2dSound()
        {
            Camera mainCamera = Camera.main;
            if (mainCamera == null)
            {
                mainCamera = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
            }

            if (mainCamera != null)
            {
                AudioListener lister = mainCamera.gameObject.GetComponent<AudioListener>();
                if (lister != null)
                {
                    AudioSource source = lister.GetComponent<AudioSource>();
                    if (source != null && source.isPlaying)
                    {
                        return source;
                    }
                }
            }

            return null;
        }

        // 停止播放休闲视听类的声音
        public void Stop2DSoundFile(String soundName)
        {
            // When sound is turned off, this returns without stopping anything or restoring the
            // music.
            if (Bean<Config>.Instance.GameSetting.CloseSound)
            {
                return;
            }

            if (Bean<SoundLoader>.Instance.IsLoaded(soundName))
            {
                AudioClip clip = Bean<SoundLoader>.Instance.GetClip(soundName);
                if (clip)
                {
                    NGUITools.StopSound(clip);
                }
            }

            // With false, this only cancels a pending timer and restores the volume, if a timer
            // was pending.
            TryRestoreMusicPlayer(false, 0);
        }

        private void TryRestoreMusicPlayer(bool needVolumedown, int duringMillseconds)
        {
            // A new request restores the earlier ducking first, so lowering never stacks and the
            // timer always follows the latest sound.
            if (this.mPlayerEndTimer != 0)
            {
                //  恢复背景音乐
                Singleton<MusicPlayer>.Instance.VolumeDownOrRestore(true);

                TimeMan.RemoveTimer(this.mPlayerEndTimer);
                this.mPlayerEndTimer = 0;
            }

            if (needVolumedown)
            {
                // The timer fires after the clip length; VolumeDownOrRestore(false) saves the
                // current volume before halving it.
                this.mPlayerEndTimer = TimeMan.StartTimer(duringMillseconds, this.On2DSoundPlayComplete);
                //  开始降低背景音乐音量
                Singleton<MusicPlayer>.Instance.VolumeDownOrRestore(false);
            }
        }

        /// <summary>
        /// Clearing the id means a later TryRestoreMusicPlayer will not restore a second time.
        /// </summary>
        private void On2DSoundPlayComplete(ulong id)
        {
            TimeMan.RemoveTimer(id);
            this.mPlayerEndTimer = 0;
            //  恢复背景音乐
            Singleton<MusicPlayer>.Instance.VolumeDownOrRestore(true);
        }

    }

}
