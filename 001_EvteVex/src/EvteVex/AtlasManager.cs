/*
 * Caches UIAtlas assets by bundle file name in a singleton, loading them with coroutines and
 * releasing them by reference count. LoadIconAsset loads a fixed set of atlases one after another
 * through LoadResRoution, which records each entry, asks ResourceMan to allocate and wait for the
 * bundle, then takes the bundle's main asset from BundleLoader. Lookups only read the cache, so
 * they return null until loading has finished. The sprite-name overloads probe a family of atlases
 * in a fixed order and return the first one holding the sprite. UnLoad and Clear stop pending
 * loads, mark bundles for deallocation in ResourceMan and drop their entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Co = EvteVex.Co;

namespace EvteVex
{
    public class AtlasManager : Bean<AtlasManager>
    {
        private const string ITEM_ICON = "ui_itemiconsetatlas";
        private const string ITEM_ICON2 = "ui_itemiconsetatlas2";
        private const string ITEM_ICON3 = "ui_itemiconsetatlas3";
        private const string SKILL_ICON = "ui_skilliconatlas";
        private const string SKILL_ICON2 = "ui_skilliconatlas2";
        private const string PUBLIC_ICON = "ui_publicatlas";
        private const string BACKGROUND_ICON = "ui_basebackgroundatlas";
        private const string EQUIP_ICON = "ui_equipiconsetatlas";
        private const string EQUIP_ICON2 = "ui_equipiconset2atlas";
        private const string EQUIP_ICON3 = "ui_equipiconset3atlas";
        private const string CARD_ICON_BIG_1 = "ui_cardiconbig1atlas";
        private const string CARD_ICON_BIG_2 = "ui_cardiconbig2atlas";
        private const string CARD_ICON_NORMAL_1 = "ui_cardiconatlas";
        private const string CARD_ICON_NORMAL_2 = "ui_cardiconatlas2";

        /// <summary>
        /// Entries are added before their load finishes and stay after a failed load, so a present
        /// key can still hold a null atlas; every lookup checks for that.
        /// </summary>
        private readonly Dictionary<string, AtlasRes> mArrAtlas = new Dictionary<string, AtlasRes>();

        /// <summary>
        /// Stops every entry's pending load and marks every bundle for deallocation regardless of
        /// its counter, then empties the cache; the dictionary is cleared only after enumeration
        /// ends, since changing it mid-loop would throw.
        /// </summary>
        public void Clear()
        {
            var enumerator = mArrAtlas.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var atlasRes = enumerator.Current.Value;
                if (atlasRes != null && atlasRes.breaker != null)
                {
                    atlasRes.breaker.Break();
                }

                Bean<ResourceMan>.Instance.MarkDelloc(enumerator.Current.Key, true);
            }

            enumerator.Dispose();
            mArrAtlas.Clear();
        }


        public override void Init()
        {
        }


        public UIAtlas GetItemIcon()
        {
            return GetAtlas(ITEM_ICON);
        }

        /// <summary>
        /// Probes the three item atlases in order and returns the first that is loaded and contains
        /// the sprite; for a sprite present only in the second atlas, the first GetSprite returns
        /// null and the second atlas is returned. Returns null without logging when none match.
        /// </summary>
        public UIAtlas GetItemIcon(string spriteName)
        {
            UIAtlas playerAtlas = null;
            if (mArrAtlas.ContainsKey(ITEM_ICON) && null != mArrAtlas[ITEM_ICON].atlas &&
                mArrAtlas[ITEM_ICON].atlas.GetSprite(spriteName) != null)
            {
                playerAtlas = mArrAtlas[ITEM_ICON].atlas;
            }
            else if (mArrAtlas.ContainsKey(ITEM_ICON2) && null != mArrAtlas[ITEM_ICON2].atlas &&
                     mArrAtlas[ITEM_ICON2].atlas.GetSprite(spriteName) != null)
            {
                playerAtlas = mArrAtlas[ITEM_ICON2].atlas;
            }
            else if (mArrAtlas.ContainsKey(ITEM_ICON3) && null != mArrAtlas[ITEM_ICON3].atlas &&
                     mArrAtlas[ITEM_ICON3].atlas.GetSprite(spriteName) != null)
            {
                playerAtlas = mArrAtlas[ITEM_ICON3].atlas;
            }

            return playerAtlas;
        }


        public UIAtlas GetPublicIcon()
        {
            return GetAtlas(PUBLIC_ICON);
        }

        public UIAtlas GetSkillIcon()
        {
            return GetAtlas(SKILL_ICON);
        }

        /// <summary>
        /// Same first-match probe as the item lookup, over the two skill atlases.
        /// </summary>
        public UIAtlas GetSkillIcon(string spriteName)
        {
            UIAtlas playerAtlas = null;
            if (mArrAtlas.ContainsKey(SKILL_ICON) && null != mArrAtlas[SKILL_ICON].atlas &&
                mArrAtlas[SKILL_ICON].atlas.GetSprite(spriteName) != null)
            {
                playerAtlas = mArrAtlas[SKILL_ICON].atlas;
            }
            else if (mArrAtlas.ContainsKey(SKILL_ICON2) && null != mArrAtlas[SKILL_ICON2].atlas &&
                     mArrAtlas[SKILL_ICON2].atlas.GetSprite(spriteName) != null)
            {
                playerAtlas = mArrAtlas[SKILL_ICON2].atlas;
            }

            return playerAtlas;
        }


        public UIAtlas GetEquipIcon()
        {
            return GetAtlas(EQUIP_ICON);
        }

        /// <summary>
        /// Same first-match probe over the three equipment atlases, returning null silently when
        /// none holds the sprite.
        /// </summary>
        public UIAtlas GetEquipIcon(string spriteName)
        {
            UIAtlas atlas = null;
            if (mArrAtlas.ContainsKey(EQUIP_ICON) && null != mArrAtlas[EQUIP_ICON].atlas &&
                mArrAtlas[EQUIP_ICON].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[EQUIP_ICON].atlas;
            }
            else if (mArrAtlas.ContainsKey(EQUIP_ICON2) && null != mArrAtlas[EQUIP_ICON2].atlas &&
                     mArrAtlas[EQUIP_ICON2].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[EQUIP_ICON2].atlas;
            }
            else if (mArrAtlas.ContainsKey(EQUIP_ICON3) && null != mArrAtlas[EQUIP_ICON3].atlas &&
                     mArrAtlas[EQUIP_ICON3].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[EQUIP_ICON3].atlas;
            }

            return atlas;
        }

        /// <summary>
        /// Probes the two big card atlases in order; unlike the item and skill lookups, a miss is
        /// logged as a warning before returning null.
        /// </summary>
        public UIAtlas GetCardBigAtlasBySpriteName(string spriteName)
        {
            UIAtlas atlas = null;
            if (mArrAtlas.ContainsKey(CARD_ICON_BIG_1) && null != mArrAtlas[CARD_ICON_BIG_1].atlas &&
                mArrAtlas[CARD_ICON_BIG_1].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[CARD_ICON_BIG_1].atlas;
            }
            else if (mArrAtlas.ContainsKey(CARD_ICON_BIG_2) && null != mArrAtlas[CARD_ICON_BIG_2].atlas &&
                     mArrAtlas[CARD_ICON_BIG_2].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[CARD_ICON_BIG_2].atlas;
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "do not find CardBig altas which contain {0} sprite", spriteName);
            }

            return atlas;
        }


        /// <summary>
        /// Probes the two normal card atlases in order and logs a warning on a miss.
        /// </summary>
        public UIAtlas GetCardNormalAtlasBySpriteName(string spriteName)
        {
            UIAtlas atlas = null;
            if (mArrAtlas.ContainsKey(CARD_ICON_NORMAL_1) && null != mArrAtlas[CARD_ICON_NORMAL_1].atlas &&
                mArrAtlas[CARD_ICON_NORMAL_1].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[CARD_ICON_NORMAL_1].atlas;
            }
            else if (mArrAtlas.ContainsKey(CARD_ICON_NORMAL_2) && null != mArrAtlas[CARD_ICON_NORMAL_2].atlas &&
                     mArrAtlas[CARD_ICON_NORMAL_2].atlas.GetSprite(spriteName) != null)
            {
                atlas = mArrAtlas[CARD_ICON_NORMAL_2].atlas;
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "do not find CardNormal altas which contain {0} sprite", spriteName);
            }

            return atlas;
        }

        /// <summary>
        /// Reads straight from BundleLoader, bypassing the cache and its reference counting; the
        /// result is not stored.
        /// </summary>
        public UIAtlas LoadMainAssetInBundle(string atlasName)
        {
            return BundleLoader.CastOrGetComponent<UIAtlas>(Bean<BundleLoader>.Instance.LoadMainAssetInBundle(atlasName));
        }

        public UIAtlas GetItemIconById(int itemId)
        {
            // Integer division picks the atlas family: 123456 gives 1 and the equipment atlas,
            // 234567 gives 2 and the item atlas, and any id from 0 to 99999 gives 0 and the item
            // atlas.
            var equipType = itemId / 100000;
            return 1 == equipType ? GetEquipIcon() : GetItemIcon();
        }

        public UIAtlas GetItemIconBySpriteName(int itemId, string spriteName)
        {
            UIAtlas atlas = null;
            // Same id split as GetItemIconById, but searching each family by sprite name.
            var equipType = itemId / 100000;
            if (1 == equipType)
            {
                atlas = GetEquipIcon(spriteName);
            }
            else
            {
                atlas = GetItemIcon(spriteName);
            }

            return atlas;
        }


        /// <summary>
        /// Per-file cache record: breaker lets a pending load be stopped, status tracks load
        /// progress, and mCounter is set to 1 when the entry is created and decremented by UnLoad.
        /// </summary>
        public class AtlasRes
        {
            public Co.Breaker breaker = new Co.Breaker();
            public UIAtlas atlas = null;
            public Status status;
            public int mCounter;
        }

        /// <summary>
        /// Returns null both for unknown files and for entries whose load is still running or
        /// failed.
        /// </summary>
        public UIAtlas GetAtlas(string file)
        {
            if (mArrAtlas.ContainsKey(file))
            {
                return mArrAtlas[file].atlas;
            }

            return null;
        }

        /// <summary>
        /// Decrements the entry's counter and, once it reaches zero or below, clears the atlas,
        /// stops any pending load, marks the bundle for deallocation and removes the entry. Returns
        /// true only when the entry was removed; a fresh entry (counter 1) is removed by one call,
        /// and an unknown file returns false.
        /// </summary>
        public bool UnLoad(string file)
        {
            if (mArrAtlas.ContainsKey(file))
            {
                var atlasRes = mArrAtlas[file];
                atlasRes.mCounter--;
                if (atlasRes.mCounter <= 0)
                {
                    atlasRes.atlas = null;
                    if (atlasRes.breaker != null)
                    {
                        atlasRes.breaker.Break();
                    }

                    Bean<ResourceMan>.Instance.MarkDelloc(file, true);
                    mArrAtlas.Remove(file);
                    return true;
                }
            }

            return false;
        }

        public IEnumerator LoadIconAsset()
        {
            // Each yield waits for the previous load to finish, so atlases load one at a time;
            // this order does not affect lookup priority, which the getters fix.
            yield return Bean<AtlasManager>.Instance.LoadResRoution(ITEM_ICON, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(ITEM_ICON2, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(ITEM_ICON3, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(SKILL_ICON, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(SKILL_ICON2, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(PUBLIC_ICON, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(BACKGROUND_ICON, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(EQUIP_ICON, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(EQUIP_ICON2, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(EQUIP_ICON3, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(CARD_ICON_NORMAL_1, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(CARD_ICON_NORMAL_2, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(CARD_ICON_BIG_1, null);
            yield return Bean<AtlasManager>.Instance.LoadResRoution(CARD_ICON_BIG_2, null);
        }

        /// <summary>
        /// For an existing entry, waits frame by frame while another coroutine is loading it and
        /// returns at once if it is loaded; any other status falls through and retries the load on
        /// the same entry. A new entry is stored before any yield so concurrent callers find it and
        /// wait.
        /// </summary>
        private IEnumerator LoadResRoution(string file, Action onComplete)
        {
            AtlasRes atlasRes;

            if (mArrAtlas.ContainsKey(file))
            {
                atlasRes = mArrAtlas[file];

                while (atlasRes.status == Status.Loading)
                {
                    yield return null;
                }

                if (atlasRes.status == Status.Loaded)
                {
                    yield break;
                }
            }
            else
            {
                atlasRes = new AtlasRes();
                mArrAtlas[file] = atlasRes;
                atlasRes.mCounter = 1;
            }

            // Set before the first yield so that other callers see Loading and wait rather than
            // starting a second load.
            atlasRes.status = Status.Loading;

            // Stays true unless the try block runs to its end, so in finally it tells an
            // interrupted coroutine apart from one that finished without an atlas.
            bool beBreaked = true;
            try
            {
                Bean<ResourceMan>.Instance.MarkAlloc(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                if (!Bean<BundleLoader>.Instance.IsLoaded(file))
                {
                    // Waits on ResourceMan only when the bundle is not already loaded.
                    yield return Bean<ResourceMan>.Instance.WaitRes(file, true);
                }

                if (Bean<BundleLoader>.Instance.IsLoaded(file))
                {
                    atlasRes.atlas = BundleLoader.CastOrGetComponent<UIAtlas>(Bean<BundleLoader>.Instance.LoadMainAssetInBundle(file));
                }

                // UnityEngine.Object's bool conversion is false for a null or destroyed object, so
                // a missing UIAtlas component leaves the status unchanged.
                if (atlasRes.atlas)
                {
                    atlasRes.status = Status.Loaded;
                }

                // The callback runs even when no atlas was obtained.
                if (onComplete != null)
                {
                    onComplete();
                }

                beBreaked = false;
            }
            finally
            {
                // Runs on normal completion and also when the iterator is disposed before
                // finishing. An interrupted load becomes Error; a load that finished without an
                // atlas becomes ErrorAndBreak and is logged. Either status lets a later
                // LoadResRoution call retry.
                if (atlasRes.status != Status.Loaded)
                {
                    atlasRes.status = beBreaked ? Status.Error : Status.ErrorAndBreak;
                    if (!beBreaked)
                    {
                        LogMan.Logout(LogMan.Tag.Warning, "AtlasManager LoadResRoution Failed : {0}", file);
                    }
                }
            }
        }
    }
}
