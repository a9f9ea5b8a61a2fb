/*
 * Tests three UI widgets on GameObjects built inside each test: an item slot's sprite layers, an
 * example drag and drop that places a prefab, and an animation runner whose end callback replays
 * its clip. The constructor resets the frame loop and starts the shared Lua manager before each
 * test. Dispose clears that Lua state along with UICamera's static hover and drag lists, so none
 * of it carries into the next test. Frames run through FrameLoop.RunFrame alone, with no clock
 * step or UIManager update.
 */
using System;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.UI
{
    /// <summary>The UI's widget jobs: item slots, an example drag and drop, a close animation.</summary>
    public class WidgetJobTests : IDisposable
    {
        /// <summary>
        /// A Bean singleton, so Start in the constructor and Clear in Dispose act on the same Lua
        /// manager every test shares.
        /// </summary>
        readonly LuaScriptMgr mgr = Bean<LuaScriptMgr>.Instance;

        public WidgetJobTests()
        {
            FrameLoop.Reset();
            mgr.Start();
        }

        public void Dispose()
        {
            mgr.Clear();
            UICamera.hoveredObject = null;
            UIDragDropItem.draggedItems.Clear();
        }

        static GameObject Child(GameObject parent, string name) => UIRun.Child(parent, name);

        [Fact]
        public void ItemSlotFindsItsLayersAndShowsIconQualityAndCount()
        {
            var root = new GameObject("slot");
            // The root stays inactive while its children and the slot are added, so Awake runs
            // only at SetActive(true), once every layer it looks for exists.
            root.SetActive(false);
            var icon = Child(root, "Icon").AddComponent<UISprite>();
            // Six layers: the test later reads layer 0 for the frame quality and layer 2 for the
            // PHASE_LAYER_2 cover.
            for (int i = 0; i < 6; i++) Child(root, "IconLayer" + i).AddComponent<UISprite>();
            Child(root, "IconClock").AddComponent<UISprite>();
            Child(root, "Sprite_Selected").AddComponent<UISprite>();
            var slot = root.AddComponent<UIItemSlot>();
            slot.iconItem = icon;
            slot.label = Child(root, "Count").AddComponent<UILabel>();
            root.SetActive(true);

            // Awake found every layer and left them all hidden.
            Assert.All(slot.iconLayer, l => Assert.False(l.enabled));
            Assert.False(slot.selectedSp.gameObject.activeSelf);

            var atlas = new GameObject("atlas").AddComponent<UIAtlas>();
            slot.SetIcon(atlas, "sword");
            slot.SetFrameQuality(atlas, 3);
            slot.SetText("12");
            slot.SetCover(PHASE_LAYER.PHASE_LAYER_2, atlas, "bound");
            Assert.True(icon.enabled);
            Assert.Equal("sword", icon.spriteName);
            // Quality 3 becomes the sprite name "Quality_" plus the number on the first layer.
            Assert.Equal("Quality_3", slot.iconLayer[0].spriteName);
            Assert.Equal("12", slot.label.text);
            Assert.True(slot.iconLayer[2].enabled);

            // No atlas hides the cover; Reset hides everything again.
            slot.SetCover(PHASE_LAYER.PHASE_LAYER_2, null, "x");
            Assert.False(slot.iconLayer[2].enabled);
            slot.Reset();
            Assert.False(icon.enabled);
            Assert.Equal("", slot.label.text);
        }

        [Fact]
        public void ExampleItemDroppedOnASurfacePlacesItsPrefabThere()
        {
            var surface = new GameObject("table");
            surface.AddComponent<ExampleDragDropSurface>();
            var prefab = new GameObject("cube");
            var card = new GameObject("card");
            card.AddComponent<ExampleDragDropItem>().prefab = prefab;
            // A frame runs first so the new components have been through a frame before the drag
            // messages arrive.
            FrameLoop.RunFrame(0.02f);

            // lastWorldPosition is where the placed prefab is expected to end up. Setting
            // hoveredObject between the start and end notices makes the surface the drop target.
            UICamera.lastWorldPosition = new Vector3(1f, 2f, 3f);
            UICamera.Notify(card, "OnDragStart", null);
            UICamera.hoveredObject = surface;
            UICamera.Notify(card, "OnDragEnd", null);
            FrameLoop.RunFrame(0.02f);

            Transform placed = surface.transform.Find("cube");
            Assert.NotNull(placed);
            Assert.Equal(new Vector3(1f, 2f, 3f), placed.position);
            // Unity's bool conversion on an Object is false once it is destroyed, so this checks
            // that the drop removed the dragged card.
            Assert.False(card);
        }

        [Fact]
        public void AnimationReplayedFromItsEndCallbackPlaysAgainAndItsCallbackWaitsForTheSecondEnd()
        {
            var go = new GameObject("dlg");
            var anim = go.AddComponent<Animation>();
            // An empty clip is enough: the test ends it by hand with Stop instead of letting time
            // run it out.
            anim.AddClip(new AnimationClip(), "close");
            var excuter = go.AddComponent<UIAnimationExcuter>();
            excuter.mAnimName = "close";
            int ends = 0;
            // The outer callback counts the first end and replays from inside it; the inner one
            // counts the second. So ends is 1 after the first Stop and 2 only after the second,
            // showing the first end did not also fire the replay's callback.
            excuter.PlayerAnimation(() => { ends++; excuter.PlayerAnimation(() => ends++); });
            FrameLoop.RunFrame(0.02f);

            anim.Stop("close"); // the clip reaches its end
            FrameLoop.RunFrame(0.02f);
            Assert.Equal(1, ends);
            Assert.True(anim.IsPlaying("close"));
            anim.Stop("close");
            FrameLoop.RunFrame(0.02f);
            Assert.Equal(2, ends);
        }
    }
}
