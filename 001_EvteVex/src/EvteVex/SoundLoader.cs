/*
 * Loads sound clips from asset bundle paths and caches them in a list of named entries.
 * LoadSoundClip adds an entry in Loading state before it downloads across frames, so later callers
 * for the same name wait on that entry instead of loading again. GetClip returns only Loaded clips
 * and refreshes their last-access time. Update uses that time to call ClearCache from time to
 * time, which destroys clips left idle too long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 声音资源加载
    /// </summary>
    public class SoundLoader : Bean<SoundLoader>
    {
        /// <summary>
        /// 声音信息
        /// </summary>
        private class SoundFile
        {
            public string name;
            public AudioClip clip;
            /// <summary>
            /// Loading while a download runs, then Loaded, Cancel or Failed as set in
            /// LoadSoundClip's finally block.
            /// </summary>
            public Status status;
           
            //最后访问时间
            public float LastOpTime;
        }

        /// <summary>
        /// Searched by name in a linear scan; LoadSoundClip adds an entry only when none with that
        /// name exists.
        /// </summary>
        private readonly List<SoundFile> clips = new List<SoundFile>();

        public void Clear()
        {
            SoundFile clip = null;
            for (int i = 0; i < clips.Count; i++)
            {
                clip = clips[i];
                // Unity's object truth test skips entries whose clip is null or already destroyed.
                if (clip != null && clip.clip)
                {
                    Object.Destroy(clip.clip);
                }
            }
            clips.Clear();
        }

        /// <summary>
        /// 资源是否已经加载过了
        /// </summary>
        public bool IsLoaded(string soundName)
        {
            if (string.IsNullOrEmpty(soundName)) return false;

            SoundFile file = null;
            for (int i = 0; i < clips.Count; i++)
            {
                file = clips[i];
                if (file != null && file.name == soundName)
                {
                    // Failed entries count as loaded too; Loading and Cancel entries do not.
                    if (file.status == Status.Loaded || file.status == Status.Failed)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获得声音资源
        /// </summary>
        public AudioClip GetClip(string soundName)
        {
            if (string.IsNullOrEmpty(soundName)) return null;

            SoundFile file = null;
            for (int i = 0; i < clips.Count; i++)
            {
                file = clips[i];
                if (file != null && file.name == soundName)
                {
                    // Only the first entry with a matching name is checked; if it is not Loaded,
                    // the result is null without searching further. Refreshing LastOpTime keeps
                    // the clip out of the next ClearCache.
                    if (file.status == Status.Loaded)
                    {
                        file.LastOpTime = Time.realtimeSinceStartup;
                        return file.clip;
                    }
                    else
                    {
                        return null;
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// Starts at 0, so the first cleanup happens once realtimeSinceStartup passes the smaller
        /// of 10 seconds and CacheTime.
        /// </summary>
        private float mLastClearCacheTime = 0;

        /// <summary>
        /// 驱动更新
        /// </summary>
        public void Update()
        {
            float curTime = Time.realtimeSinceStartup;
            // Fires once the elapsed time exceeds the smaller of 10 and CacheTime. For example,
            // CacheTime 30 gives a check about every 10 s, and CacheTime 4 about every 4 s.
            if (curTime - mLastClearCacheTime > 10.0f || curTime - mLastClearCacheTime > Bean<ResourceMan>.Instance.CacheTime)
            {
                mLastClearCacheTime = curTime;
                ClearCache(Bean<ResourceMan>.Instance.CacheTime);
            }
        }

        /// <summary>
        /// 清理资源缓存
        /// </summary>
        public void ClearCache(float cacheTime)
        {
            float curTime = Time.realtimeSinceStartup;

            SoundFile file = null;
            // Walks backwards so that RemoveAt does not shift an unchecked entry into the index
            // just visited.
            for (int i = clips.Count - 1; i >= 0; i--)
            {
                file = clips[i];
                // Only Loaded entries expire. For example, cacheTime 30, LastOpTime 100 and now
                // 131 give 31 > 30, so the clip is destroyed and removed.
                if (file != null && file.status == Status.Loaded && curTime - file.LastOpTime > cacheTime)
                {
                    Object.Destroy(file.clip);
                    clips.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 加载声音资源
        /// </summary>
        /// <param name="soundName"></param>
        /// <returns></returns>
        public IEnumerator LoadSoundClip(string soundName)
        {
            for (int i = 0; i < clips.Count; i++)
            {
                SoundFile soundClip = clips[i];
                if (soundClip != null && soundClip.name == soundName)
                {
                    // Another call is loading this name: wait each frame until it ends, then
                    // return without retrying, whatever status the entry ended in.
                    while (soundClip.status == Status.Loading)
                    {
                        yield return null;
                    }

                    yield break;
                }
            }

            SoundFile soundNew = new SoundFile();
            soundNew.name = soundName;
            soundNew.status = Status.Loading;
            soundNew.LastOpTime = Time.realtimeSinceStartup;
            clips.Add(soundNew);

            // Set to false only after the using block runs to its end; early exits leave it true.
            bool beBreaked = true;
            try
            { 
                string file = Util.FormatAssetbundleFullPath(AppConfig.path.GetSoundFile(soundName));
                
                using (WWW www = new WWW(file))
                {
                    while (!www.isDone)
                    {
                        yield return null;
                    }
                    // On a download error the routine leaves through finally, with the entry not
                    // Loaded and beBreaked still true.
                    if (www.error != null)
                    {
                         yield break;
                    }

                    AudioClip clip = www.audioClip;
                    if (clip == null)
                    {
                        LogMan.Logout(LogMan.Tag.Warning, "Sound Loader: Not a supported sound file: {0}.", file);
                        yield break;
                    }

                    soundNew.clip = clip;
                    soundNew.status = Status.Loaded;
                    soundNew.LastOpTime = Time.realtimeSinceStartup; 
                }

                beBreaked = false; 
            }
            finally
            {
                // An entry that is not Loaded on exit is marked Cancel when the try block was left
                // early and Failed otherwise.
                if (soundNew.status != Status.Loaded)
                {
                    if (beBreaked)
                    {
                        soundNew.status = Status.Cancel;
                         
                    }
                    else
                    {
                        soundNew.status = Status.Failed;
                    }
                }
            }

        }
    }
}
