/*
 * Keeps every active effect in one list that is ticked each frame, and also files skill effects by
 * caster ID so that damage data arriving for a caster, target and attack stamp can be matched to
 * the effect still playing. Update ticks all effects, then flushes, unregisters and recycles the
 * finished ones. Clear does the same for every effect and runs on entering and leaving the world.
 * Effect prefabs are loaded by file name through ResourceMan. When HideGFXForCaster decides the
 * caster's effects should not show, the callback gets an empty placeholder object instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace EvteVex {
    public class GFXEffectManager : Bean<GFXEffectManager>
    {
        /// <summary>
        /// Skill effects grouped by caster ID. PushSkillEffect fills it, FinishSkillEffect and
        /// Clear empty it, and GetSkillEffect searches it.
        /// </summary>
        private Dictionary<ulong, List<SkillEffect>> mEffectDic = new Dictionary<ulong, List<SkillEffect>>();
        /// <summary>
        /// Every effect ticked by Update. Its count is also compared with the OtherGFXCount setting
        /// in HideGFXForCaster.
        /// </summary>
        List<BaseEffect> m_effectList = new List<BaseEffect>();
        public void Clear()
        {
            mEffectDic.Clear();
            // Walks backward and finishes each skill effect before handing every non-null effect
            // back to ResourceMan. The recycle name is looked up by the effect's type index.
            for (int i = m_effectList.Count - 1; i >= 0; i--)
            {
                BaseEffect effect = m_effectList[i];
                if (effect is SkillEffect)
                {
                    SkillEffect sk = effect as SkillEffect;
                    sk.FlushDamageInfo();
                    FinishSkillEffect(sk);
                }
                if (effect != null)
                {
                    Bean<ResourceMan>.Instance.RecycleDisposable(BaseEffect.RcyEffectName[(int)effect.EffectType], effect);
                }
            }
            m_effectList.Clear();
        }

        public void Update()
        {
            // All effects are ticked first. Finishing and removal happen in a second pass, so no
            // effect misses its tick this frame because of shifted indices.
            for (int i = 0; i < m_effectList.Count; i++)
            {
                m_effectList[i].Update();
            }
            // Backward, so RemoveAt only shifts entries that were already visited.
            for (int i = m_effectList.Count - 1; i >= 0; i--)
            {
                BaseEffect m_effectBehav = m_effectList[i];
                if (m_effectBehav != null )
                {
                    if (m_effectBehav.IsFinished())
                    {
                        // A finished skill effect first flushes its queued damage info, then
                        // leaves mEffectDic and stops its graphics before it is recycled.
                        if (m_effectBehav is SkillEffect)
                        {
                            ((m_effectBehav as SkillEffect)).FlushDamageInfo();
                            FinishSkillEffect((m_effectBehav as SkillEffect));
                        }
                        Bean<ResourceMan>.Instance.RecycleDisposable(BaseEffect.RcyEffectName[(int)m_effectBehav.EffectType], m_effectBehav);
                        m_effectList.RemoveAt(i);
                    }
                }
            }
        }

        public void OnEnterGameWorld()
        {
            Clear();
        }

        public void OnLeaveGameWorld()
        {
            Clear();
        }

        public void AddEffect(BaseEffect effect)
        {
            m_effectList.Add(effect);
        }

        public void RemoveEffectForCaster(ulong casterID)
        {
            // Removes every effect whose CasterID matches and disposes it directly instead of
            // recycling it through ResourceMan. Only m_effectList is touched here, not mEffectDic.
            for (int i = m_effectList.Count - 1; i >= 0; i--)
            {
                BaseEffect effect = m_effectList[i];
                if (effect != null)
                {
                    if (effect.CasterID == casterID)
                    {
                        m_effectList.RemoveAt(i);
                        effect.Dispose();
                    }
                }
            }
        }

        #region Send Damage Part
        /// <summary>
        /// Registers a skill effect under its caster so later damage data can find it, making a new
        /// list for a caster's first effect. A null effect is ignored, and if the key exists with a
        /// null list the effect is not stored.
        /// </summary>
        public void PushSkillEffect(SkillEffect effect)
        {
            if (effect == null)
                return;
            List<SkillEffect> list = null;
            if (mEffectDic.TryGetValue(effect.CasterID, out list))
            {
                if (list != null)
                {
                    list.Add(effect);
                }
            }
            else
            {
                mEffectDic[effect.CasterID] = new List<SkillEffect>();
                mEffectDic[effect.CasterID].Add(effect);
            }
        }

        /// <summary>
        /// Drops the effect from its caster's list and stops its graphics. The caster key is
        /// removed once its list is empty, or if it holds null. For an effect whose caster has no
        /// entry, nothing happens and StopAllGfx is not called.
        /// </summary>
        public void FinishSkillEffect(SkillEffect effect)
        {
            if (effect == null)
                return;
            List<SkillEffect> list = null;
            if (mEffectDic.TryGetValue(effect.CasterID, out list))
            {
                if (list != null)
                {
                    list.Remove(effect);
                    effect.StopAllGfx();
                    if (list.Count == 0)
                    {
                        mEffectDic.Remove(effect.CasterID);
                    }
                }
                else
                {
                    mEffectDic.Remove(effect.CasterID);
                }
            }
        }

        /// <summary>
        /// Returns the first effect in the caster's list with the same target ID and attack stamp.
        /// Returns null when the caster has no list or nothing matches.
        /// </summary>
        public SkillEffect GetSkillEffect(ulong casterID, ulong targetID, byte attackStamp)
        {
            List<SkillEffect> list = null;
            if (mEffectDic.TryGetValue(casterID, out list))
            {
                if (list == null)
                    return null;
                for (int i = 0; i < list.Count; i++)
                {
                    SkillEffect effect = list[i];
                    if(effect!=null)
                    {
                        if(effect.AttackStamp == attackStamp && effect.TargetID == targetID)
                        {
                            return effect;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Applies damage straight to the target: player IDs go to PlayerMan and NPC IDs to NPCMan.
        /// An ID of neither kind, a missing manager or an unknown target makes the call do nothing.
        /// </summary>
        public void SkillEffectShowDamageInfo(ulong idCaster, ulong idTarget, uint modifier, int damage, int reboundDamage, int absorbDamage)
        {
            if (Global.ISPLAYERID(idTarget))
            {
                Player target = Singleton<Game>.Instance.PlayerMan != null ? Singleton<Game>.Instance.PlayerMan.GetPlayer(idTarget) : null;
                if (target != null)
                {
                    target.Damaged(idCaster, damage, reboundDamage, absorbDamage, modifier);
                }
            }
            else if (Global.ISNPCID(idTarget))
            {
                NPC target = Singleton<Game>.Instance.NPCMan != null ? Singleton<Game>.Instance.NPCMan.GetNPC(idTarget) : null;
                if (target != null)
                {
                    target.Damaged(idCaster, damage, reboundDamage, absorbDamage, modifier);
                }
            }
        }

        /// <summary>
        /// Returns true when a matching effect exists. While that effect still plays, the damage is
        /// queued on it as TARGET_DATA and flushed when it finishes; if it has already finished,
        /// the damage is shown at once. False means no effect matched and nothing was applied.
        /// </summary>
        public bool SkillEffectAddDamageData(ulong idCaster, ulong idTarget, byte attackStamp, uint modifier ,int damage, int reboundDamage, int absorbDamage)
        {
            SkillEffect effect = GetSkillEffect(idCaster, idTarget, attackStamp);
            if (effect != null)
            {
                if (!effect.IsFinished())
                {
                    TARGET_DATA tmp;
                    tmp.idTarget = idTarget;
                    tmp.damage = damage;
                    tmp.reboundDamage = reboundDamage;
                    tmp.absorbDamage = absorbDamage;
                    tmp.modifier = modifier;
                    effect.AddTargetData(tmp);
                }
                else
                {
                    SkillEffectShowDamageInfo(idCaster, idTarget, modifier, damage, reboundDamage, absorbDamage);
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Load & Hide Effect async
        /// <summary>
        /// Decides whether a caster's effect is replaced by a placeholder, and outside the world it
        /// never is. The count test sets the default and the caster checks below override it.
        /// Example: with OtherGFXCount 20 and 25 effects active, an NPC with ForceShowGFX still
        /// shows its effects, an ordinary visible player does not, and the host player always does.
        /// </summary>
        private bool HideGFXForCaster(ulong casterID)
        {
            bool isHide = false;
            if (Singleton<Game>.Instance.IsInWorld)
            {
                // Check count
                if (m_effectList.Count >= Bean<Config>.Instance.GameSetting.OtherGFXCount)
                {
                    isHide = true;
                }

                // The host player's own effects always show, whatever the count.
                if (Singleton<Game>.Instance.GetHostPlayer() != null && Singleton<Game>.Instance.GetHostPlayer().CID == casterID)
                {
                    isHide = false;
                }
                else if (Global.ISNPCID(casterID))
                {
                    NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(casterID);
                    if (npc != null)
                    {
                        if (npc.IsModelHide)
                        {
                            isHide = true;
                        }
                        else if (npc.ForceShowGFX)
                        {
                            isHide = false;
                        }
                    }
                    else
                    {
                        isHide = true;//因为客户端已经销毁了
                    }
                }
                else if (Global.ISPLAYERID(casterID))
                {
                    Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(casterID);
                    if (player != null)
                    {
                        if (player.IsModelHide)
                        {
                            isHide = true;
                        }
                    }
                    else
                    {
                        // A player ID that PlayerMan no longer knows is hidden too.
                        isHide = true;
                    }
                }
                else if (Global.ISCLIENTDEMO(casterID))
                {
                    // Client demo IDs always show. IDs of no known kind keep the count-based
                    // result.
                    isHide = false;
                }
            }
            return isHide;
        }

        /// <summary>
        /// Coroutine form that runs the load inside the caller's coroutine. An empty path reports
        /// (null, false), and a hidden caster gets a new empty GameObject named "NoRecycle"
        /// reported as success. Otherwise the path is cut to its bare file name, so
        /// "fx/hit_01.prefab" becomes "hit_01"; if that name is empty, no callback is made.
        /// </summary>
        public IEnumerator LoadEffectAsync(string path, ulong casterID, int layer, Action<GameObject, bool> onComplete)
        {
            if (string.IsNullOrEmpty(path))
            {
                if (onComplete != null)
                    onComplete(null, false);
                yield break;
            }

            if (HideGFXForCaster(casterID))
            {
                GameObject dummyObj = new GameObject();
                dummyObj.name = "NoRecycle";
                if (onComplete != null)
                    onComplete(dummyObj, true);
            }
            else
            {
                string file = Path.GetFileNameWithoutExtension(path);
                if (!string.IsNullOrEmpty(file))
                {
                    yield return LoadRoutine(file, layer, onComplete);
                }
            }
        }

        /// <summary>
        /// Makes the same decisions as LoadEffectAsync, but the load is queued on LoadingCoroutine
        /// with the given breaker instead of being awaited. onComplete may therefore run after this
        /// method returns.
        /// </summary>
        public void LoadEffect(string path, ulong casterID, int layer, Action<GameObject, bool> onComplete, Co.Breaker breaker)
        {
            if (string.IsNullOrEmpty(path))
            {
                if (onComplete != null)
                    onComplete(null, false);
                return;
            }

            if (HideGFXForCaster(casterID))
            {
                GameObject dummyObj = new GameObject();
                dummyObj.name = "NoRecycle";
                if (onComplete != null)
                    onComplete(dummyObj, true);
            }
            else
            {
                string file = Path.GetFileNameWithoutExtension(path);
                if (!string.IsNullOrEmpty(file))
                {
                    LoadingCoroutine.PushCoroutine(LoadRoutine(file, layer, onComplete), breaker);
                }
            }
        }

        /// <summary>
        /// Loads the prefab by name, applies the layer to the whole hierarchy when layer is
        /// nonzero, and leaves the object inactive; SkillFlyCalculater.OnFirstTick activates an
        /// inactive object it is given. In the world, a GFXQualityController on the root takes the
        /// configured quality. The callback gets (root, true) or (null, false).
        /// </summary>
        private IEnumerator LoadRoutine(string file, int layer, Action<GameObject, bool> onComplete)
        {
            GameObject root = null;
            // root is set inside the load callback and read after the yield, so the steps below
            // run only once the load has finished.
            yield return Bean<ResourceMan>.Instance.LoadGameObj(file, (GameObject obj) =>
                {
                    root = obj;
                    if (root)
                    {
                        if (layer != 0)
                        {
                            Util.TraverseSetGameObjectLayer(root, layer);
                        }

                        if (root.activeSelf)
                        {
                            root.SetActive(false);
                        }
                    }
                });

            // update quality
            if (root && Singleton<Game>.Instance.IsInWorld)
            {
                GFXQualityController quality = root.GetComponent<GFXQualityController>();
                if (quality)
                {
                    quality.Quality = (int)Bean<Config>.Instance.GameSetting.Quality;
                }
            }

            // complete
            if (onComplete != null)
            {
                if (root)
                    onComplete(root, true);
                else
                    onComplete(null, false);
            }
        }
        #endregion
    }
}
