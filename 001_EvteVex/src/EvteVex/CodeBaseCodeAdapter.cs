/*
 * Routes NGUI's shader lookup through ResourceMan.FindShader between Init and Destroy, which
 * clears it again.
 */
using UnityEngine;

namespace EvteVex
{
    public class CodeBaseCodeAdapter
    {
        public void Init()
        {
            NGUITools.SetFindShaderDelegate(Bean<ResourceMan>.Instance.FindShader);
        }

        public void Destroy()
        {
            NGUITools.SetFindShaderDelegate(null);
        }
    }
}
