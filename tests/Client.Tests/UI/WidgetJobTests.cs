using System;
using System.IO;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.UI
{
    /// <summary>The UI's widget jobs: item slots, drag and drop, the turn table, texture download.</summary>
    public class WidgetJobTests : IDisposable
    {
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
            root.SetActive(false);
            var icon = Child(root, "Icon").AddComponent<UISprite>();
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
        public void EquipItemDraggedOntoASlotMovesThereAndAsksLuaToSwap()
        {
            mgr.lua.DoString("UIManager = {} function UIManager.ExChangeSoul(a, from, to) swapped = from .. '>' .. to end");
            var grid = new GameObject("grid");
            var slotA = Child(grid, "slotA");
            var slotB = Child(grid, "slotB");
            slotB.AddComponent<UIDragDropContainer>();
            var item = Child(slotA, "equip_3");
            item.AddComponent<BoxCollider>();
            item.AddComponent<EquipDragDropItem>();
            FrameLoop.RunFrame(0.02f);

            UICamera.Notify(item, "OnPress", true);
            UICamera.Notify(item, "OnDragStart", null);
            Assert.Contains(item.GetComponent<EquipDragDropItem>(), UIDragDropItem.draggedItems);
            Assert.False(item.GetComponent<BoxCollider>().enabled);
            UICamera.Notify(item, "OnDrag", new Vector2(30f, 0f));
            Assert.Equal(30f, item.transform.localPosition.x);
            UICamera.hoveredObject = slotB;
            UICamera.Notify(item, "OnDragEnd", null);

            Assert.Equal("equip_3>slotB", mgr.lua["swapped"]);
            Assert.Same(slotB.transform, item.transform.parent);
            Assert.True(item.GetComponent<BoxCollider>().enabled);
            Assert.Empty(UIDragDropItem.draggedItems);
        }

        [Fact]
        public void ExampleItemDroppedOnASurfacePlacesItsPrefabThere()
        {
            var surface = new GameObject("table");
            surface.AddComponent<ExampleDragDropSurface>();
            var prefab = new GameObject("cube");
            var card = new GameObject("card");
            card.AddComponent<ExampleDragDropItem>().prefab = prefab;
            FrameLoop.RunFrame(0.02f);

            UICamera.lastWorldPosition = new Vector3(1f, 2f, 3f);
            UICamera.Notify(card, "OnDragStart", null);
            UICamera.hoveredObject = surface;
            UICamera.Notify(card, "OnDragEnd", null);
            FrameLoop.RunFrame(0.02f);

            Transform placed = surface.transform.Find("cube");
            Assert.NotNull(placed);
            Assert.Equal(new Vector3(1f, 2f, 3f), placed.position);
            Assert.False(card);
        }

        [Fact]
        public void TurnTableSpinsStopsOnTheChosenSlotAndTellsLua()
        {
            mgr.lua.DoString("GameManager = {} function GameManager.OperateShowGetItem_CS() stopped = true end");
            var wheel = new GameObject("wheel");
            var pointer = Child(wheel, "Pointer");
            var items = Child(Child(wheel, "Chassis"), "ItemList");
            for (int i = 0; i < 8; i++) Child(Child(items, "slot" + i), "ItemEff");

            // As the Lua UI does: start spinning, then say where to stop.
            LuaUtil.StartTurnTable(wheel, 8, 0.5f, 1f);
            for (int i = 0; i < 20; i++) FrameLoop.RunFrame(0.02f);
            Assert.NotEqual(0f, pointer.transform.eulerAngles.z);
            LuaUtil.SetTurnTableAward(wheel, new[] { 3 });

            GameObject eff = items.transform.GetChild(2).Find("ItemEff").gameObject;
            eff.SetActive(false);
            for (int i = 0; i < 500 && !eff.activeSelf; i++) FrameLoop.RunFrame(0.02f);
            Assert.True(eff.activeSelf);
            // Slot 3 of 8, half a slot on: (8 - 3) * 45 + 22.5 degrees.
            Assert.Equal(247.5f, pointer.transform.eulerAngles.z, 2);
            Assert.Null(mgr.lua["stopped"]);
            for (int i = 0; i < 100; i++) FrameLoop.RunFrame(0.02f);
            Assert.Equal(true, mgr.lua["stopped"]);
        }

        [Fact]
        public void DownloadTextureShowsTheImageFromItsUrl()
        {
            string root = Path.Combine(Path.GetTempPath(), "ui-download-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            File.WriteAllBytes(Path.Combine(root, "logo.png"), png);
            using (var server = UpdateServer.UpdateServer.Start(root))
            {
                var go = new GameObject("logo");
                go.SetActive(false);
                go.AddComponent<DownloadTexture>().url = server.Url + "logo.png";
                go.SetActive(true);
                UITexture tex = go.GetComponent<UITexture>();
                for (int i = 0; i < 200 && tex.mainTexture == null; i++)
                {
                    System.Threading.Thread.Sleep(5);
                    FrameLoop.RunFrame(0.02f);
                }
                Texture2D shown = Assert.IsType<Texture2D>(tex.mainTexture);
                Assert.Equal(png, shown.EncodeToPNG());
            }
            Directory.Delete(root, true);
        }
    }
}
