/*
 * Tests world-facing UI: head panels, barrage chat, item cells, chat layout, card icons and model
 * previews, all using the templates and atlases the boot reads. The constructor runs UIRun.Start,
 * then starts a coroutine that reads the global assets and runs frames until it signals done. It
 * then builds a camera looking along +z and writes it into Game's private mGameCamera by
 * reflection. Dispose disposes any host player a test set, clears it from Game, and calls
 * UIRun.Stop to restore the folders.
 */
using System;
using System.Reflection;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.UI
{
    /// <summary>UI over the world: head panels, from the templates the boot reads (combat numbers: Media's ImageEffectTests, from the start).</summary>
    public class WorldUITests : IDisposable
    {
        readonly ThirdPersonViewCamera camera;
        /// <summary>
        /// Set only by the barrage test; Dispose checks it for null because the other tests leave
        /// it unset.
        /// </summary>
        HostPlayer host;

        public WorldUITests()
        {
            UIRun.Start();
            bool read = false;
            // The flag is set only after ReadGlobalAssets' enumerator finishes. UIRun.Until keeps
            // running frames and real time for the worker-thread bundles until then, and fails
            // after its default 5 seconds.
            Co.Start(ReadTemplates(() => read = true), null, Co.Reason.BootUp, "test");
            UIRun.Until(() => read);
            // The game camera looks along +z from the origin.
            var eye = new GameObject("GameCamera") { tag = "MainCamera" };
            eye.AddComponent<Camera>();
            camera = eye.AddComponent<ThirdPersonViewCamera>();
            // The component is off while its forward is set and it is placed into Game, then
            // turned back on, so anything it does on enable sees both.
            camera.enabled = false;
            camera.CurCamForward = Vector3.forward;
            // Reflection by field name: renaming mGameCamera breaks this at run time with a null
            // FieldInfo, not at compile time.
            typeof(Game).GetField("mGameCamera", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Singleton<Game>.Instance, camera);
            camera.enabled = true;
        }

        static System.Collections.IEnumerator ReadTemplates(Action done)
        {
            // Yielding the nested enumerator lets the coroutine runner step through the whole read
            // before done is called.
            yield return Bean<ResourceMan>.Instance.ReadGlobalAssets();
            done();
        }

        public void Dispose()
        {
            if (host != null)
            {
                host.Dispose();
                // Clears the same kind of private field, so a later test does not inherit a
                // disposed host.
                typeof(Game).GetField("mHostPlayer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Singleton<Game>.Instance, null);
            }
            UIRun.Stop();
        }

        [Fact]
        public void HeadPanelShowsNameHpAndSpeechAndFollowsTheCharacter()
        {
            // Outside the big world, where head panels show HP.
            Bean<DFSceneManager>.Instance.Init();
            PlayerHeadPanel panel = PlayerHeadPanel.CreateHeaderPanel();
            Assert.NotNull(panel);
            var actor = new GameObject("player");
            actor.transform.position = new Vector3(3f, 0f, 20f);
            panel.TargetActor = actor;
            panel.TargetHeight = 2f;
            panel.Show(true);
            panel.SetName("Aria");
            panel.SetHp(750, (int)HeadPanel.ENUM_HEADPANEL_HP_TYPE.HEADPANEL_HP_TYPE_FRIEND);
            panel.SetSpeechText("Follow me!");
            // Two frames let the panel push its name, hit points and speech into the labels before
            // they are read.
            UIRun.Frames(2);

            Transform t = panel.transform;
            Assert.Equal("Aria", t.Find("Root/Main/Name/Label").GetComponent<UILabel>().text);
            // The friend type routes 750 to the Me bar, which shows 0.75, and leaves the Enemy bar
            // hidden.
            Assert.Equal(0.75f, t.Find("Root/Main/Hp/Me").GetComponent<UISlider>().value);
            Assert.False(t.Find("Root/Main/Hp/Enemy").gameObject.activeSelf);
            Assert.Equal("Follow me!", t.Find("Speech/Text").GetComponent<UILabel>().text);
            Assert.True(t.Find("Speech").gameObject.activeSelf);

            // The actor stands at (3, 0, 20) with TargetHeight 2, so the panel lands at x 3 and y
            // 0 + 2. The 0.03 scale is the value expected at a depth of 20 along the camera's +z.
            panel.UpdateRotationAndScale();
            Assert.Equal(3f, t.position.x, 3);
            Assert.Equal(2f, t.position.y, 3);
            Assert.Equal(0.03f, t.localScale.x, 4);
            // Moving the actor to x -4 and updating again shows the panel follows on every call,
            // not just the first.
            actor.transform.position = new Vector3(-4f, 0f, 20f);
            panel.UpdateRotationAndScale();
            Assert.Equal(-4f, t.position.x, 3);
        }

        [Fact]
        public void BarrageScrollsChatAcrossTheScreenAndRecyclesItsLabels()
        {
            Game game = Singleton<Game>.Instance;
            // The world is created before the host is written into Game's private mHostPlayer, the
            // same field Dispose clears.
            game.CreateWorld();
            host = new HostPlayer { CID = 7, Country = 1 };
            typeof(Game).GetField("mHostPlayer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, host);
            // The barrage's labels measure the screen from the panel three levels up.
            var screen = new GameObject("ui_countrywar").AddComponent<UIPanel>();
            screen.clipping = UIDrawCall.Clipping.SoftClip;
            // A 1008-wide region has a half width of 504, so the later check for a start past 500
            // puts a new line at or near the right edge.
            screen.baseClipRegion = new Vector4(0f, 0f, 1008f, 608f);
            var lane = new GameObject("Lane");
            lane.transform.parent = screen.transform;
            var dlg = new GameObject("Barrage");
            dlg.transform.parent = lane.transform;
            dlg.AddComponent<Barrage>().MyCountryColor = Color.cyan;
            dlg.AddComponent<DlgBarrage>();
            // One frame lets the barrage set up its labels before any chat line arrives.
            UIRun.Frames(1);

            game.CountryWarChatMan.AddChatString(1, 2, 7, "For the north!");
            // One line starts each interval (0.2 s).
            UIRun.Frames(5);
            BarrageLabel moving = dlg.GetComponentInChildren<BarrageLabel>();
            Assert.NotNull(moving);
            Assert.Equal("For the north!", moving.Lable.text);
            Assert.Equal(Color.cyan, moving.Lable.color);
            float start = moving.transform.localPosition.x;
            Assert.True(start > 500f);
            // Twenty more frames, one second of frame time, must move the label left of where it
            // started.
            UIRun.Frames(20);
            Assert.True(moving.transform.localPosition.x < start);

            // Off the left edge it hides and goes back to the pool for the next line.
            for (int i = 0; i < 2000 && moving.gameObject.activeSelf; i++) UIRun.Frames(1);
            Assert.False(moving.gameObject.activeSelf);
            // The true argument counts inactive labels too. An equal count after the second line
            // means a pooled label was reused, not a new one made. The Contains check uses the
            // active-only overload, so the new text is on a shown label.
            int idle = dlg.GetComponentsInChildren<BarrageLabel>(true).Length;
            game.CountryWarChatMan.AddChatString(2, 1, 99, "Hold the gate");
            UIRun.Frames(5);
            Assert.Equal(idle, dlg.GetComponentsInChildren<BarrageLabel>(true).Length);
            Assert.Contains(dlg.GetComponentsInChildren<BarrageLabel>(), l => l.Lable.text == "Hold the gate");
        }

        [Fact]
        public void BarrageBuildsAsManyLabelsAsItsSettingsAsk()
        {
            Singleton<Game>.Instance.CreateWorld();
            var dlg = new GameObject("Barrage");
            // With MaxLabelNum 5, one frame builds five labels, counted with inactive ones
            // included.
            dlg.AddComponent<Barrage>().MaxLabelNum = 5;
            dlg.AddComponent<DlgBarrage>();
            UIRun.Frames(1);
            Assert.Equal(5, dlg.GetComponentsInChildren<BarrageLabel>(true).Length);
        }

        [Fact]
        public void ItemCellShowsIconQualityAndCountFromItsData()
        {
            // The boot read the icon atlases; their sprites are art, so one is drawn in here.
            UIAtlas items = LuaUtil.GetItemIcon();
            Assert.NotNull(items);
            // Without this entry the lookup below would miss and take the not-found path tested at
            // the end.
            items.spriteList.Add(new UISpriteData { name = "potion_red", width = 64, height = 64 });
            var cell = new GameObject("Item");
            // Kept inactive while the named children are added, so the item's components wake with
            // all of them in place.
            cell.SetActive(false);
            cell.AddComponent<BoxCollider>();
            foreach (string sprite in new[] { "ItemBG", "ItemIcon", "ItemQuality", "ItemOpenButton" })
                UIRun.Child(cell, sprite).AddComponent<UISprite>();
            foreach (string label in new[] { "ItemNumber", "Label_Name" })
                UIRun.Child(cell, label).AddComponent<UILabel>();
            // These marks carry no components; only their active state is checked.
            foreach (string mark in new[] { "Sprite_Selected", "Selected", "Suit", "ItemTipsBox", "FullLevel", "Promote" })
                UIRun.Child(cell, mark);
            var item = cell.AddComponent<CLRUIIvtrItem>();
            cell.SetActive(true);
            // Init turns the collider off and hides Suit, as the next two asserts show.
            item.Init();
            Assert.False(cell.GetComponent<BoxCollider>().enabled);
            Assert.False(cell.transform.Find("Suit").gameObject.activeSelf);

            item.SetIconBySpriteName("potion_red");
            item.SetItemQuality("Quality_4");
            item.SetNumTxt("5");
            UISprite icon = cell.transform.Find("ItemIcon").GetComponent<UISprite>();
            // The icon takes the same atlas LuaUtil.GetItemIcon returned.
            Assert.Same(items, icon.atlas);
            Assert.Equal("potion_red", icon.spriteName);
            Assert.Equal("Quality_4", cell.transform.Find("ItemQuality").GetComponent<UISprite>().spriteName);
            Assert.Equal("5", cell.transform.Find("ItemNumber").GetComponent<UILabel>().text);
            item.SetItemSelected(true);
            Assert.True(cell.transform.Find("Selected").gameObject.activeSelf);

            // An icon no atlas holds marks the sprite's object.
            item.SetIconBySpriteName("no_such_icon");
            // A miss prefixes the icon object's own name with "notfind_", so "ItemIcon" becomes
            // "notfind_ItemIcon".
            Assert.Equal("notfind_ItemIcon", icon.gameObject.name);
        }

        [Fact]
        public void ChatLinesLayTextAndEmojiSpritesOut()
        {
            Bean<AtlasManager>.Instance.GetItemIcon().spriteList.Add(new UISpriteData { name = "smile", width = 24, height = 24 });
            var content = new GameObject("Content");
            string longText = new string('a', 30);
            // The input is plain text, an emoji tag with the caption x2, then thirty letters. The
            // return value is the bottom y of everything laid out.
            float bottom = LuaUtil.PackUtil_ParseContet("Hi all <picsmile|x2/>" + longText, content, null, 0f);

            Transform t = content.transform;
            // Four children in order: the first label, the emoji sprite, its caption, and the
            // wrapped label.
            Assert.Equal(4, t.childCount);
            // A 20-point line is 20 high; the emoji goes under it with its caption beside it.
            UILabel first = t.GetChild(0).GetComponent<UILabel>();
            Assert.Equal("Hi all ", first.text);
            Assert.Equal(20, first.height);
            UISprite emoji = t.GetChild(1).GetComponent<UISprite>();
            Assert.Equal("smile", emoji.spriteName);
            Assert.Equal(24, emoji.width);
            Assert.Equal(new Vector3(12f, -21f, 0f), t.GetChild(1).localPosition);
            Assert.Equal(new Vector3(27f, -20f, 0f), t.GetChild(2).localPosition);
            Assert.Equal("x2", t.GetChild(2).GetComponent<UILabel>().text);
            // 30 characters do not fit the 290-wide line: two lines, 42 high, under the emoji.
            UILabel wrapped = t.GetChild(3).GetComponent<UILabel>();
            Assert.Equal(new Vector3(0f, -47f, 0f), t.GetChild(3).localPosition);
            Assert.Equal(42, wrapped.height);
            // The wrapped label starts at -47 and is 42 high, so the bottom is -47 - 42 = -89.
            Assert.Equal(-89f, bottom);
        }

        [Fact]
        public void ACardsBigIconFindsItsAtlasOnceTheIconsAreRead()
        {
            UIAtlas big = Bean<AtlasManager>.Instance.GetAtlas("ui_cardiconbig2atlas");
            Assert.NotNull(big);
            // The sprite is added to the atlas found by name, so Assert.Same below proves the icon
            // setter picked that same atlas.
            big.spriteList.Add(new UISpriteData { name = "card_dragon", width = 64, height = 96 });
            UISprite card = new GameObject("Card").AddComponent<UISprite>();
            LuaUtil.SetCardBigIconBySpriteName(card, "card_dragon");
            Assert.Same(big, card.atlas);
            Assert.Equal("card_dragon", card.spriteName);
        }

        [Fact]
        public void ModelPreviewRendersTheModelIntoTheTexture()
        {
            var picture = new GameObject("ModelPic");
            UITexture tex = picture.AddComponent<UITexture>();
            tex.width = 400;
            tex.height = 300;
            UIGetModelPic pic = picture.AddComponent<UIGetModelPic>();
            pic.CameraPhoto(picture, 0, 4, "npc_statue");
            // Two frames let the preview load its model and set its render target before the
            // texture is read.
            UIRun.Frames(2);

            var target = Assert.IsType<RenderTexture>(tex.mainTexture);
            // FindObjectsOfTypeAll also finds inactive cameras; the preview camera is found by the
            // render texture it targets.
            Camera shot = System.Array.Find(UnityEngine.Resources.FindObjectsOfTypeAll<Camera>(), c => c.targetTexture == target);
            Assert.NotNull(shot);
            // The mask is the single UI_COMMON layer bit and no other layer.
            Assert.Equal(1 << (int)GardaTra.LAYER.UI_COMMON, shot.cullingMask);
            Assert.Equal(400f / 300f, shot.aspect, 3);
            // The texture size is compared to only two decimals, because integer pixel sizes can
            // round the 400 / 300 ratio.
            Assert.Equal(400f / 300f, (float)target.width / target.height, 2);
        }
    }
}
