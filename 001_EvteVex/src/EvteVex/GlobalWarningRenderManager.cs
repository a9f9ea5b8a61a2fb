/*
 * Keeps one shared list of warning renders, disposing each render whose disappear time has passed
 * and disposing all of them on demand. Callers register renders with AddWarningRender, call Update
 * repeatedly to expire timed ones against Time.realtimeSinceStartup, and call Clear to dispose and
 * drop every render at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public class GlobalWarningRenderManager
    {
        static GlobalWarningRenderManager gInst;
        public static GlobalWarningRenderManager Instance
        {
            get
            {
                if (gInst == null)
                    gInst = new GlobalWarningRenderManager();
                return gInst;
            }
        }

        List<WarningRenderBase> mGlobalWarningRenders = new List<WarningRenderBase>();

        /// <summary>
        /// 添加一个渲染
        /// </summary>
        /// <param name="rd"></param>
        public void AddWarningRender(WarningRenderBase rd)
        {
            mGlobalWarningRenders.Add(rd);
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            for (int i = mGlobalWarningRenders.Count - 1; i >= 0; i--)
            {
                var rd = mGlobalWarningRenders[i];
                if (rd != null)
                {
                    rd.Dispose();
                }
            }
            mGlobalWarningRenders.Clear();
        }

        public void Update()
        {
            // Walking backwards keeps the remaining indices valid when RemoveAt shifts later items
            // down.
            for (int i = mGlobalWarningRenders.Count - 1; i >= 0; i--)
            {
                var rd = mGlobalWarningRenders[i];
                // A DisappearTime of zero or less, such as the default -1, never expires here;
                // such renders stay until Clear.
                if (rd != null && rd.DisappearTime > 0 && rd.DisappearTime < Time.realtimeSinceStartup)
                {
                    rd.Dispose();
                    mGlobalWarningRenders.RemoveAt(i);
                }
            }

        }
    }
}
