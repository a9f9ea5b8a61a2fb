/*
 * Loads an audio clip by name in a coroutine started with Co.Start and hands it to a callback. If
 * no clip is found, a warning is logged and the callback is not called.
 */
using UnityEngine;
using System;
using System.Collections;

namespace EvteVex
{
public class CSSoundObjLoder : IDisposable
{
    private Co.Breaker mBreaker;

    public CSSoundObjLoder()
    {

    }

    public void Dispose()
    {
    }

    public void LoadSounFile(string soundName, System.Action<AudioClip> onComplete)
    {
        if (mBreaker != null)
        {
            mBreaker.Break();
            mBreaker = null;
        }

        Co.Start(LoadSound(soundName, onComplete),null, Co.Reason.PlaySound, soundName);
    }

    IEnumerator LoadSound(string soundName, System.Action<AudioClip> onComplete)
    {
        // The load is awaited first and the clip is then looked up under the same name, so a null
        // here means the load produced no clip.
        yield return Bean<SoundLoader>.Instance.LoadSoundClip(soundName);

        AudioClip clip = Bean<SoundLoader>.Instance.GetClip(soundName);

        if (clip != null)
        {
            if (null != onComplete)
            {
                onComplete(clip);
            }
        }
        else
        {
            LogMan.Logout(LogMan.Tag.Warning, "Load Sound Failed.Sound Name Is {0}.", soundName);
        }
    }
}
}
