/*
 * A cutscene dialog that passes its GameObject to a registered callback during Init, and plays or
 * stops an optional 2D voice file when a toggle event arrives. SetLoadedCallBack has to be called
 * before Init runs, or the callback never fires.
 */
using UnityEngine;

namespace EvteVex
{
public class CutsceneDlg : DlgBase
{
    private System.Action<GameObject> loadedCallBack;
    private string mVoice;
    protected override void Init()
    {
        base.Init();

        if(null!=loadedCallBack)
        {
            loadedCallBack(gameObject);
        }

    }
    public void SetVoice(string tmpVoice)
    {
        mVoice = tmpVoice;
    }
    /// <summary>
    /// The result's text is parsed as an integer: 1 starts the voice and any other number stops it.
    /// Text that is not an integer makes int.Parse throw.
    /// </summary>
    public void OnToggleEvent(object result)
    {
        // With no voice set, toggle events do nothing.
        if(string.IsNullOrEmpty(mVoice))
        {

            return;
        }
        LogMan.Logout(LogMan.Tag.Debug, string.Format("<color=yellow>OnToggleEvent {0}  {1}  {2}</color>",name,result, mVoice));
        if (int.Parse(result.ToString())==1)
        {         
            Bean<SoundPlayer>.Instance.Play2DSoundFile(mVoice, 0f, false, false);
        }
        else
        {
            Bean<SoundPlayer>.Instance.Stop2DSoundFile(mVoice);
        }

    }
    public void StopSound()
    {
        if (string.IsNullOrEmpty(mVoice))
        {
            return;
        }
        LogMan.Logout(LogMan.Tag.Debug, string.Format("<color=yellow>StopSound {0}  {1}</color>", name, mVoice));
        Bean<SoundPlayer>.Instance.Stop2DSoundFile(mVoice);
    }
    public void SetLoadedCallBack(System.Action<GameObject> callBack)
    {
        loadedCallBack = callBack;
    }
}
}
