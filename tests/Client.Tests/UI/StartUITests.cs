using System;
using System.IO;
using System.Linq;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using UnityEngine;
using Xunit;
using UIRun = Client.Tests.UI.UIRun;

namespace Client.Tests.UIStart
{
    /// <summary>The UI's jobs in the world, from the program's start (one boot and login for the class).</summary>
    public class StartUITests : IClassFixture<StartWorld>
    {
        readonly StartWorld w;

        public StartUITests(StartWorld world)
        {
            w = world;
            // A test that lost the link waits for the relogin to bring the host back.
            Assert.True(w.Frames(() => w.Host != null && w.Game.GameState == GAME_STATE.INGAME, 1000), "not in the world");
        }

        int Count(string line) => w.Server.Log.Count(l => l == line);

        /// <summary>The relogin goes on as the first login did, until the host is in the world again.</summary>
        void BackInTheWorld(int entered) =>
            Assert.True(w.Frames(() => Count("recv 402") > entered && w.Host != null && w.Game.GameState == GAME_STATE.INGAME, 1000), "not back");

        static GameObject Shown(string name) => GameObject.Find(name) is GameObject go && go.activeSelf ? go : null;

        int Sent(int cmd) => Count("recv 433 cmd " + cmd);

        /// <summary>Whether a coroutine of the behaviour still runs on the engine stand-in's frame loop.</summary>
        static bool Running(MonoBehaviour owner)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
            var running = (System.Collections.IEnumerable)typeof(FrameLoop).GetField("s_coroutines", flags).GetValue(null);
            return running.Cast<object>().Any(c => ReferenceEquals(typeof(Coroutine).GetField("m_owner", flags).GetValue(c), owner));
        }

        [Fact]
        public void TurnTable_StoppedOnItsAward_TellsTheUserForAShortTime()
        {
            // The wheel's art: a pointer and eight slots.
            var wheel = new GameObject("wheel");
            var pointer = UIRun.Child(wheel, "Pointer");
            var items = UIRun.Child(UIRun.Child(wheel, "Chassis"), "ItemList");
            for (int i = 0; i < 8; i++) UIRun.Child(UIRun.Child(items, "slot" + i), "ItemEff");

            // As the Lua UI does: start spinning, then say where to stop.
            LuaUtil.StartTurnTable(wheel, 8, 0.5f, 1f);
            w.Tick(20);
            Assert.NotEqual(0f, pointer.transform.eulerAngles.z);
            LuaUtil.SetTurnTableAward(wheel, new[] { 3 });
            GameObject eff = items.transform.GetChild(2).Find("ItemEff").gameObject;
            eff.SetActive(false);
            Assert.True(w.Frames(() => eff.activeSelf, 500));
            // Slot 3 of 8, half a slot on: (8 - 3) * 45 + 22.5 degrees.
            Assert.Equal(247.5f, pointer.transform.eulerAngles.z, 2);

            Assert.True(w.Frames(() => GameObject.Find("UI_ModalMessage") is GameObject msg && msg.activeSelf, 300), "not told");
            Assert.Equal(Bean<Locale>.Instance.GetBaseString("TURNTABLE_GET_ITEM"), StartWorld.Message());
            // A short message: it hides by itself after its time.
            Assert.True(w.Frames(() => GameObject.Find("UI_ModalMessage") == null, 250), "still shown");
        }

        [Fact]
        public void TurnTable_GivenTwoAwards_StopsOnThemInTheGivenOrder()
        {
            var wheel = new GameObject("wheel2");
            var pointer = UIRun.Child(wheel, "Pointer");
            var items = UIRun.Child(UIRun.Child(wheel, "Chassis"), "ItemList");
            for (int i = 0; i < 8; i++) UIRun.Child(UIRun.Child(items, "slot" + i), "ItemEff");
            GameObject Eff(int award) => items.transform.GetChild(award - 1).Find("ItemEff").gameObject;

            LuaUtil.StartTurnTable(wheel, 8, 0.5f, 1f);
            w.Tick(20);
            LuaUtil.SetTurnTableAward(wheel, new[] { 2, 5 });
            Assert.True(w.Frames(() => Eff(2).activeSelf || Eff(5).activeSelf, 500));
            Assert.True(Eff(2).activeSelf, "5 came first");
            Assert.True(w.Frames(() => Eff(5).activeSelf, 500));
            // Slot 5 of 8, half a slot on: (8 - 5) * 45 + 22.5 degrees.
            Assert.Equal(157.5f, pointer.transform.eulerAngles.z, 2);
            Assert.True(w.Frames(() => GameObject.Find("UI_ModalMessage") is GameObject msg && msg.activeSelf, 300), "not told");
            Assert.True(w.Frames(() => GameObject.Find("UI_ModalMessage") == null, 250), "still shown");
        }

        [Fact]
        public void Equipment_DraggedOntoAnotherSlot_AsksTheServerForTheSwap()
        {
            var grid = new GameObject("grid");
            var slotA = UIRun.Child(grid, "slot_1");
            var slotB = UIRun.Child(grid, "slot_4");
            slotB.AddComponent<UIDragDropContainer>();
            var item = UIRun.Child(slotA, "equip_1");
            item.AddComponent<BoxCollider>();
            item.AddComponent<EquipDragDropItem>();
            w.Tick(1);

            int asked = Sent(483);
            UICamera.Notify(item, "OnPress", true);
            UICamera.Notify(item, "OnDragStart", null);
            UICamera.Notify(item, "OnDrag", new Vector2(30f, 0f));
            UICamera.hoveredObject = slotB;
            UICamera.Notify(item, "OnDragEnd", null);
            UICamera.hoveredObject = null;

            Assert.Same(slotB.transform, item.transform.parent);
            Assert.True(w.Frames(() => Sent(483) == asked + 1), "no swap asked");
        }

        [Fact]
        public void DownloadedImage_ShowsAtItsOwnSize_AndAMissingOneLeavesTheTextureEmpty()
        {
            string root = Path.Combine(Path.GetTempPath(), "ui-download-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            // A PNG's signature and IHDR chunk: 64 x 32.
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32, 8, 6, 0, 0, 0 };
            File.WriteAllBytes(Path.Combine(root, "logo.png"), png);
            using (var server = UpdateServer.UpdateServer.Start(root))
            {
                UITexture Download(string name)
                {
                    var go = new GameObject(name);
                    go.SetActive(false);
                    go.AddComponent<DownloadTexture>().url = server.Url + name;
                    go.SetActive(true);
                    return go.GetComponent<UITexture>();
                }
                UITexture logo = Download("logo.png");
                UITexture missing = Download("missing.png");
                Assert.True(w.Frames(() => logo.mainTexture != null, 200));
                Assert.Equal(png, ((Texture2D)logo.mainTexture).EncodeToPNG());
                Assert.Equal(64, logo.width);
                Assert.Equal(32, logo.height);
                // The missing one's download ends (its Start coroutine has run out) with no texture.
                Assert.True(w.Frames(() => !Running(missing.GetComponent<DownloadTexture>())), "still downloading");
                Assert.Null(missing.mainTexture);
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void ModalMessage_ShowsWhileTheReloginWaits_AndHidesWhenItIsAnswered()
        {
            // The server drops the link and then takes its time to answer the login.
            w.Server.Settings.LoginDelayMs = 1500;
            try
            {
                int entered = Count("recv 402");
                w.Server.DropClients();
                Assert.True(w.Frames(() => Shown("UI_ModalMessage") != null), "no waiting message");
                Assert.Equal("Logging in...", Util.FindChildComponent<UILabel>(Shown("UI_ModalMessage"), "Content").text);
                Assert.True(w.Frames(() => Shown("UI_ModalMessage") == null), "still waiting");
                BackInTheWorld(entered);
            }
            finally
            {
                w.Server.Settings.LoginDelayMs = 0;
            }
        }

        [Fact]
        public void Reconnection_ShownWhenTheReloginFindsNoServer_ItsButtonTriesAgain()
        {
            int port = w.Server.Port, logins = Count("recv 811"), entered = Count("recv 402");
            w.Server.Dispose();
            Assert.True(w.Frames(() => Shown("ui_reconnection") != null, 1000), "no reconnection dialog");

            // The server is back on its port; the user tries again.
            w.Server.Settings.Port = port;
            w.Server.Start();
            w.Tap(Util.FindChild(Shown("ui_reconnection"), "Btn_Retry"));
            Assert.Null(Shown("ui_reconnection"));
            Assert.True(w.Frames(() => Count("recv 811") > logins), "not tried again");
            BackInTheWorld(entered);
        }
    }
}

namespace Client.Tests.UIGate
{
    /// <summary>The message box after scene loads, from a start of its own.</summary>
    public class StartGateTests
    {
        StartWorld w;

        int Sent(int cmd) => w.Server.Log.Count(l => l == "recv 433 cmd " + cmd);

        static GameObject Part(DlgBase dlg, string path) => dlg.transform.GetChild(0).Find(path).gameObject;

        /// <summary>The message box, shown with its question.</summary>
        static DlgConfirm Asked(StartWorld w)
        {
            UIDlgManager ui = Bean<UIManager>.Instance.CurUIDlgMan;
            Assert.True(w.Frames(() => ui.GetDialogWithoutCreate(DlgConfirm.NAME) is DlgConfirm d && d.DlgStatus == Status.Loaded && d.IsShow()), "not asked");
            return (DlgConfirm)ui.GetDialogWithoutCreate(DlgConfirm.NAME);
        }

        /// <summary>The server's notice of the host's instance (map 2), its gate at the host's feet in the town (1).</summary>
        DlgConfirm AskedAtTheGate()
        {
            Vector3 at = w.Host.GetPos();
            var body = new MemoryStream();
            void Key(int field, int wire) => body.WriteByte((byte)(field << 3 | wire));
            void Varint(int field, long v) { Key(field, 0); for (; v >= 0x80; v >>= 7) body.WriteByte((byte)(v | 0x80)); body.WriteByte((byte)v); }
            void Float(int field, float v) { Key(field, 5); body.Write(BitConverter.GetBytes(v)); }
            Varint(2, 2);
            Varint(3, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600);
            Varint(4, 1);
            Float(5, at.x); Float(6, at.y); Float(7, at.z);
            w.Server.SendGSCmd(583, body.ToArray());
            return Asked(w);
        }

        [Fact]
        public void InstanceGate_AsksInTheMessageBox_OkEntersCancelDoesNotAndTheCountdownAnswersOnce()
        {
            // At the login dialog, the user first tries while the server is down: the message box says
            // so, and the scene loads that follow destroy it.
            using var start = new StartWorld(new ServerSettings { User = "alice", Password = "secret" }, false);
            w = start;
            int port = w.Server.Port;
            w.Server.Dispose();
            w.LogIn("alice", "secret");
            w.Tap(Part(Asked(w), "Select/OK_Btn"));
            w.Server.Settings.Port = port;
            w.Server.Start();
            w.LogIn("alice", "secret");
            Assert.True(w.Frames(() => w.Host != null && w.Game.GameState == GAME_STATE.INGAME), "not in the world");

            // In the world, the instance gate asks in a message box made anew.
            int entered = Sent(322);
            DlgConfirm box = AskedAtTheGate();
            Assert.StartsWith("Enter the instance?", Part(box, "Select/Info_Label1").GetComponent<UILabel>().text);
            w.Tap(Part(box, "Select/OK_Btn"));
            Assert.True(w.Frames(() => Sent(322) == entered + 1));

            // No timer of the first box runs on after its OK to answer the gate's next box:
            // 3 seconds on, that box still asks, and no second enter went out.
            box = AskedAtTheGate();
            w.Tick(150);
            Assert.True(box.IsShow(), "answered before the user did");
            Assert.Equal(entered + 1, Sent(322));
            w.Tap(Part(box, "Select/Close_Btn"));
            Assert.False(box.IsShow());
            w.Tick(20);
            Assert.Equal(entered + 1, Sent(322));

            // Left to run out, the 5-second countdown enters, once.
            box = AskedAtTheGate();
            Assert.True(w.Frames(() => !box.IsShow(), 500));
            w.Tick(20);
            Assert.Equal(entered + 2, Sent(322));
        }
    }
}
