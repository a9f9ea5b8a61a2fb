/*
 * Plays one named Animation clip with UI input blocked and runs the callers' callbacks when it
 * ends. PlayerAnimation starts the clip, or queues the callback if the clip is already running.
 * Update notices the clip finishing, while Stop, OnDisable and OnDestroy end it early. Each of
 * these paths goes through TryEndAnimation, which re-enables UI events and runs every queued
 * callback once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAnimationExcuter : MonoBehaviour
{
    public delegate void PlayerEndDelegate();
    private List<PlayerEndDelegate> mLstDelegate = new List<PlayerEndDelegate>();
    private List<PlayerEndDelegate> mLstBackDelegate = new List<PlayerEndDelegate>();

    public Animation mAnim;
    public string mAnimName;
    private bool mStartPlay;

    void OnEnable()
    {
        mStartPlay = false;
    }

    public void PlayerAnimation(PlayerEndDelegate endcallback)
    {
        if (EvteVex.LogMan.IS_SHOW_DEBUG)
        {
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Debug,
                "PlayerAnimation gameObj-{0}, mAnimName-{1}, isActive-{2}, mStartPlay-{3},mAnim-{4}, hasAnim-{5}, mDelegate-{6}",
                gameObject.name, mAnimName,
                NGUITools.GetActive(this),
                mStartPlay, mAnim != null, mAnim != null ? (mAnim.GetClip(mAnimName) != null) : false, mLstDelegate.Count);
        }
        // flag stays true on every path that neither queues the callback nor plays a clip: an
        // inactive object, a missing Animation, an empty name or an unknown clip. The finally
        // block then calls the callback at once.
        bool flag = true;
        try
        {
            if (!NGUITools.GetActive(this))
            {
                return;
            }
            if (this.mStartPlay)
            {
                flag = false;
                mLstDelegate.Add(endcallback);
            }
            else
            {
                if (mAnim == null)
                {
                    mAnim = GetComponent<Animation>();
                }
                if (mAnim != null && !string.IsNullOrEmpty(mAnimName) && mAnim.GetClip(mAnimName) != null)
                {
                    mAnim.Play(mAnimName);
                    UICamera.EnableEvents(false);
                    mStartPlay = true;
                    mLstDelegate.Add(endcallback);
                    flag = false;
                }
            }
        }
        finally
        {
            if (flag)
            {
                if (endcallback != null)
                {
                    endcallback();
                }
            }
        }
    }
    /// <summary>
    /// Returns true only when a clip was playing; otherwise queued callbacks are left waiting.
    /// </summary>
    public bool Stop()
    {
        if (mAnim != null && mAnim.isPlaying)
        {
            mAnim.Stop();
            TryEndAnimation();
            return true;
        }
        return false;
    }
    void Update()
    {
        if (mStartPlay && mAnim != null && !mAnim.isPlaying)
        {
            // The clip is over. TryEndAnimation turns UI events back on and clears mStartPlay
            // before any callback runs, so a callback that calls PlayerAnimation again plays the
            // clip anew, and that replay's callback waits for the replay's end.
            TryEndAnimation();
        }
    }
    void OnDisable()
    {
        // Disabling or destroying the object mid-clip still restores UI events and runs pending
        // callbacks.
        TryEndAnimation();
    }
    void OnDestroy()
    {
        TryEndAnimation();
    }

    void TryEndAnimation()
    {
        // Events are restored only when this object turned them off, so ending with nothing
        // started leaves them as they are.
        if (mStartPlay && mAnim != null)
        {
            UICamera.EnableEvents(true);
            mStartPlay = false;
        }
        // Callbacks are copied out and the queue is emptied before any of them runs. A callback
        // that queues a new one therefore adds to the fresh queue, not to the list being looped
        // over.
        if (mLstDelegate != null && mLstDelegate.Count > 0)
        {
            mLstBackDelegate.Clear();
            for (int i = 0; i < mLstDelegate.Count; ++i)
            {
                mLstBackDelegate.Add(mLstDelegate[i]);
            }
            mLstDelegate.Clear();

            for (int i = 0; i < mLstBackDelegate.Count; ++i)
            {
                if (mLstBackDelegate[i] != null)
                    mLstBackDelegate[i]();
            }
            mLstBackDelegate.Clear();
        }
    }
}
