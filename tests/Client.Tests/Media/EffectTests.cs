using Client.Tests.Resources;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 2: an animation event's effect spawns on its caster, expires, and goes back to GFXEffectManager's pool.</summary>
    public class EffectTests
    {
        [Fact]
        public void AnEffectSpawnsAtItsCasterExpiresAndIsReused()
        {
            using var env = new ResourceEnv();
            Folders.WritePrefab(env, "fx_slash", ".\n");
            TimeMan.Start();
            Bean<Config>.Instance.GameSetting.Default();
            Folders.StartLoaders();
            GFXEffectManager effects = Bean<GFXEffectManager>.Instance;

            GameObject caster = new GameObject("caster");
            caster.transform.position = new Vector3(3f, 0f, 4f);
            CustomAnimationEvent events = caster.AddComponent<CustomAnimationEvent>();
            BaseEffect effect = BaseEffect.CreateEffect(GameEffectType.EFFECTTYPE_GENERAL, caster, events);
            effect.ParseParameterString("path=fx_slash@@destroy=0.5@@bir=caster@@pos=0,1,0@@sca=1,1,1");
            effects.AddEffect(effect);

            GameObject spawned = null;
            ResourceEnv.Frames(() =>
            {
                effects.Update();
                return (spawned = GameObject.Find("fx_slash(Clone)")) != null;
            });
            Assert.NotNull(spawned);
            Assert.Equal(new Vector3(3f, 1f, 4f), spawned.transform.position);
            Assert.False(effect.IsFinished());

            for (int i = 0; i < 6; i++)
            {
                FrameLoop.RunFrame(0.1f);
                effects.Update();
            }
            // Expired: its object went back to the resource pool, and the effect to the effects'
            // pool, so the next effect of its kind is the same object.
            Assert.False(spawned.activeInHierarchy);
            Assert.Same(effect, BaseEffect.CreateEffect(GameEffectType.EFFECTTYPE_GENERAL, caster, events));
        }
    }
}
