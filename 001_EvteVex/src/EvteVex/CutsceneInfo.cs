/*
 * Holds the state of one cutscene sequence: its id and name, the loaded sequencer and script
 * objects, the skip button, the next sequence id, and the model loaders, sound loaders and dialogs
 * created for it. IsLoaded is true only when both loaded flags are set, while ReadyToPlay is a
 * separate flag set from outside. Dispose releases the loaders, drops the dialogs and destroys the
 * two objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace EvteVex
{
public class CutsceneInfo : IDisposable
{
    public int sequencerId;
    public string sequencerName;
    public GameObject sequencerObj;

    public string scriptObjName;
    public GameObject scriptObj;

    public GameObject btnSkip;
    public CSBase csBase;

    public WellFired.USSequencer ussequencer;

    /// <summary>
    /// Stays -1 when the constructor gets no next id.
    /// </summary>
    public int nextSequencerId = -1;

    public bool bSequencerObjLoaded = false;
    public bool bDynamicObjLoaded = false;

    public bool bPlayImmediately = true;

    /// <summary>
    /// 等待直到可以播放
    /// </summary>
    bool mIsReadyToPlay = false;

    public List<CSSingleModelObjLoder> mCSSingleModelObjLoderList = new List<CSSingleModelObjLoder>();

    public List<CSSoundObjLoder> mCSSoundObjLoderList = new List<CSSoundObjLoder>();

    public List<CutsceneDlg> mCutSceneDlg = new List<CutsceneDlg>();

    public CutsceneInfo(int _sequencerId, string _sequencerName,int _nextCutsceneId = -1, bool playImmediately = true)
    {
        sequencerId = _sequencerId;
        sequencerName = _sequencerName;
        // The script object's name comes from the sequence name, for example "Intro" gives
        // "Intro_Obj".
        scriptObjName = _sequencerName + "_Obj";
        nextSequencerId = _nextCutsceneId;
        bPlayImmediately = playImmediately;
        mIsReadyToPlay = false;
    }

    public bool IsLoaded()
    {
        // Both flags must be true. The non-short-circuit & reads both, but the result is the same
        // as with &&.
        return bSequencerObjLoaded & bDynamicObjLoaded;
    }

    public bool ReadyToPlay
    {
        get { return mIsReadyToPlay; }
        set { mIsReadyToPlay = value; }
    }

    public void AddToModelList(CSSingleModelObjLoder model)
    {
        mCSSingleModelObjLoderList.Add(model);
    }

    public void AddToSoundList(CSSoundObjLoder soundLoader)
    {
        mCSSoundObjLoderList.Add(soundLoader);
    }

    public void AddToDlgList(CutsceneDlg dlg)
    {
        mCutSceneDlg.Add(dlg);
    }

    public void Dispose()
    {
        // Disposing each model loader destroys its model and disposes its Character before the
        // list is emptied.
        int ssLoadedCount = mCSSingleModelObjLoderList.Count;
        for (int ssIdx = 0; ssIdx < ssLoadedCount; ++ssIdx)
        {
            mCSSingleModelObjLoderList[ssIdx].Dispose();
        }
        mCSSingleModelObjLoderList.Clear();

        for (int sndIdx = 0; sndIdx < mCSSoundObjLoderList.Count;sndIdx++)
        {
            mCSSoundObjLoderList[sndIdx].Dispose();
        }
        mCSSoundObjLoderList.Clear();

        // Dialogs are only removed from the list here. Their voices are stopped by StopSound, not
        // by this method.
        mCutSceneDlg.Clear();

        GameObject.Destroy(sequencerObj);
        GameObject.Destroy(scriptObj);
    }

    /// <summary>
    /// Stops each dialog's voice and then clears the list, so a later Dispose finds no dialogs
    /// left.
    /// </summary>
    public void StopSound()
    {
        for (int i = 0; i < mCutSceneDlg.Count; i ++)
        {
            mCutSceneDlg[i].StopSound();
        }
        mCutSceneDlg.Clear();
    }

}
}
