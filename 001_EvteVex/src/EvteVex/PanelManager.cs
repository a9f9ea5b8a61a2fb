/*
 * Builds dialog GameObjects, each driven by a LuaBehaviour. Resources queued through
 * RequireAndAppendRes are handed to the next dialog loaded, then the queue is cleared, so callers
 * queue resources just before CreatePanel. Dialogs start hidden, and their content loads in a
 * coroutine started through Co.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace EvteVex
{
    public class PanelManager : Bean<PanelManager>
    {
        public override void Init()
        {
        }

        public void Clear()
        {
            mListRequireRes.Clear();
        }

        Transform parent;
        /// <summary>
        /// Looks up the object tagged GuiCamera on first use and caches its transform. If none is
        /// found, it returns null and searches again on the next access.
        /// </summary>
        Transform Parent
        {
            get
            {
                if (parent == null)
                {
                    GameObject go = GameObject.FindWithTag("GuiCamera");
                    if (go != null)
                    {
                        parent = go.transform;
                    }
                }

                return parent;
            }
        }

        /// <summary>
        /// Null adds nothing. Otherwise "a,b" queues two entries that share reqIsTexture, and empty
        /// segments are kept, so "a,,b" queues three with an empty middle name.
        /// </summary>
        public void RequireAndAppendRes(string requireRes = null, bool reqIsTexture = false)
        {
            if (requireRes != null)
            {
                char[] delimiterChar = { ',' };
                string[] strArray = requireRes.Split(delimiterChar);
                for (int i = 0; i < strArray.Length; ++i)
                {
                    AdditionalDialogRes res = default(AdditionalDialogRes);
                    res.mIsTexture = reqIsTexture;
                    res.mResName = strArray[i];
                    mListRequireRes.Add(res);
                }
            }
        }

        public GameObject CreatePanel(string name, LuaInterface.LuaFunction func = null)
        {
            return LoadDialog(name, func);
        }

        List<AdditionalDialogRes> mListRequireRes = new List<AdditionalDialogRes>();
        public GameObject LoadDialog(string name, LuaInterface.LuaFunction func)
        {
            GameObject ourDialog = Util.CreateGameObject(name, 0ul, 0, true);
            LuaBehaviour behaviour = ourDialog.AddComponent<LuaBehaviour>();
            try
            {
                behaviour.Name = name;
                behaviour.Init(mListRequireRes);
                // Runs after Init so each dialog gets only its own queued resources. If Init
                // throws, this is skipped and the entries carry over to the next load.
                mListRequireRes.Clear();

                // Hidden until the load coroutine finishes.
                if (ourDialog.activeSelf)
                {
                    ourDialog.SetActive(false);
                }

                return ourDialog;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs on both the success and the exception path, so the load coroutine starts
                // even when null is returned.
                Co.Start(behaviour.LoadDialogRoution(name, func), behaviour.GetBehaviourBreaker(), Co.Reason.LoadDlg, name);
            }
        }
    }
}
