/*
 * Skip button for cutscenes: a click, wired up in Start, tells the cutscene manager to skip and
 * then hides the button.
 */
using UnityEngine;

namespace EvteVex
{
public class CSSkip : MonoBehaviour
{
    public bool bShowButton = true;
    private CSBase mSeqScript = null;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnClickSkip;
    }

    public void OnGUI()
    {

    }

    public void OnClickSkip(GameObject sender)
    {
        Singleton<Game>.Instance.CutsceneMan.SkipCutScene();
        gameObject.SetActive(false);
    }
}
}
