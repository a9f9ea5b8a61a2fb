/*
 * Holds the set of enabled decal targets, without duplicates, and forwards each addition and
 * removal to at most one bound callback per event. Binding does not replay targets already held,
 * so a late listener must read GetTargets.
 */
using System;
using System.Collections.Generic;

namespace GardaTra
{
    /// <summary>
    /// Keeps the decal targets that are enabled in the scene, and tells the one bound listener
    /// (GfxDecalsProcessor) when a target comes or goes.
    /// </summary>
    public static class GfxDecalContainer
    {
        static readonly List<GfxDecalsTarget> mTargets = new List<GfxDecalsTarget>();
        static Action<GfxDecalsTarget> mOnRegister;
        static Action<GfxDecalsTarget> mOnUnRegister;

        /// <summary>
        /// Returns the live list, not a copy, so later registrations show up in it.
        /// </summary>
        public static List<GfxDecalsTarget> GetTargets()
        {
            return mTargets;
        }

        /// <summary>
        /// Each bind replaces the earlier callback.
        /// </summary>
        public static void BindRegisterCallback(Action<GfxDecalsTarget> callback) { mOnRegister = callback; }
        public static void UnBindRegisterCallback() { mOnRegister = null; }
        public static void BindUnRegisterCallback(Action<GfxDecalsTarget> callback) { mOnUnRegister = callback; }
        public static void UnBindUnRegisterCallback() { mOnUnRegister = null; }

        public static void Register(GfxDecalsTarget target)
        {
            // Null and duplicate targets are ignored, so the callback fires once per target.
            if (target == null || mTargets.Contains(target)) return;
            mTargets.Add(target);
            if (mOnRegister != null) mOnRegister(target);
        }

        public static void UnRegister(GfxDecalsTarget target)
        {
            // Remove is false for a target not held, so the callback runs only for held ones.
            if (!mTargets.Remove(target)) return;
            if (mOnUnRegister != null) mOnUnRegister(target);
        }
    }
}
