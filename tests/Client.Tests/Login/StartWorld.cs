using System;
using System.IO;
using System.Threading;
using Client.Tests.Resources;
using EvteVex;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Client.Tests.Login
{
    /// <summary>
    /// The program from its start, as a user runs it: the App booted from a copy of data/ (Resources'
    /// ResourceEnv and the boot scene's loading screen), the game-server stand-in on a free port that
    /// the copy's server list names, and, unless asked not to, the user's name and password typed
    /// into the Lua login dialog and its button clicked, until the host player is in the world.
    /// One per test class (IClassFixture) will do.
    /// </summary>
    public sealed class StartWorld : IDisposable
    {
        internal readonly ResourceEnv Env;
        public readonly Server Server;
        /// <summary>The head-icon server stand-in (also the log upload's receiver), on a free port that the copy's ConfUpdate.xml and ConfDebug.xml name.</summary>
        public readonly HeadIconServer.HeadIconServer Icons;
        readonly Action<Scene, LoadSceneMode> mBootScene;
        /// <summary>The Lua functions that the C# called by name since the start and the scripts lack.</summary>
        public readonly System.Collections.Generic.List<string> LuaMissing = new System.Collections.Generic.List<string>();
        readonly Application.LogCallback mLuaMissing;

        /// <summary>What a class's run changes in the copied data before the boot (its stand-ins' settings).</summary>
        internal static Action<ResourceEnv> Prepare;

        public StartWorld() : this(new ServerSettings { User = "alice", Password = "secret" }, true) { }

        internal StartWorld(ServerSettings settings, bool login) : this(settings, login, null) { }

        /// <summary>run: a run folder (persistent data, PlayerPrefs) kept from one start to the next.</summary>
        internal StartWorld(ServerSettings settings, bool login, string run)
        {
            Env = new ResourceEnv(run);
            mLuaMissing = (text, stack, type) => { if (text.StartsWith("Lua function")) lock (LuaMissing) LuaMissing.Add(text); };
            Application.logMessageReceived += mLuaMissing;
            // The network poller of the last run (or world) ends: the App starts its own, and two would read one socket.
            GNET.Common.ThreadPool.ShutDown();
            Server = new Server(settings);
            Server.Start();
            string list = Path.Combine(Env.Packaged, "locale/EN/serverlist.xml");
            File.WriteAllText(list, File.ReadAllText(list).Replace("ports=\"29000\"", "ports=\"" + Server.Port + "\""));
            Icons = new HeadIconServer.HeadIconServer(Path.Combine(Env.Root, "headicons"));
            string conf = Path.Combine(Env.Packaged, "bootconfig/ConfUpdate.xml");
            File.WriteAllText(conf, File.ReadAllText(conf).Replace("127.0.0.1:8790/", "127.0.0.1:" + Icons.Port + "/"));
            conf = Path.Combine(Env.Packaged, "bootconfig/ConfDebug.xml");
            File.WriteAllText(conf, File.ReadAllText(conf).Replace("127.0.0.1:8790/", "127.0.0.1:" + Icons.Port + "/"));
            AndroidDevice.Device.Plug();
            Prepare?.Invoke(Env);
            // A start is a new process: no server list read and no current server yet.
            ServerSettingManager.ClearServerList();
            ServerSettingManager.GetCurrentServer().mID = null;
            mBootScene = (scene, mode) => { if (scene.name == "BootUp") BootUpdateTests.BootSceneObjects(Env); };
            SceneManager.sceneLoaded += mBootScene;
            new GameObject("App").AddComponent<GardaTra.App>();
            Assert.True(Frames(() => LoginButton() != null && LoginButton().activeInHierarchy), "no login dialog");
            if (login)
            {
                LogIn(settings.User, settings.Password);
                Assert.True(Frames(() => Host != null && Game.Instance.GameState == GAME_STATE.INGAME), "not in the world");
            }
        }

        static System.Reflection.FieldInfo Static(Type type, string name) =>
            type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        public static LuaScriptMgr Lua => Bean<LuaScriptMgr>.Instance;
        public Game Game => Game.Instance;
        public HostPlayer Host => Game.Instance == null ? null : Game.Instance.GetHostPlayer();
        public GameObject LoginDialog => GameObject.Find("ui_login");
        GameObject LoginButton() => Util.FindChild(LoginDialog, "Btn_Login");

        /// <summary>The user's part: the name and password typed into the login dialog, its button clicked.</summary>
        public void LogIn(string name, string password)
        {
            Util.FindChild(LoginDialog, "Input_Account").GetComponent<UIInput>().value = name;
            Util.FindChild(LoginDialog, "Input_Password").GetComponent<UIInput>().value = password;
            Tap(LoginButton());
        }

        /// <summary>The user's click on a button of a shown dialog.</summary>
        public void Click(string dialog, string button)
        {
            Tap(Util.FindChild(GameObject.Find(dialog), button));
        }

        /// <summary>The user's mouse clicked where a UI camera (the one whose layers hold it) draws a shown object.</summary>
        public void Tap(GameObject shown)
        {
            Camera ui = UICamera.list.Find(c => (c.cachedCamera.cullingMask & 1 << shown.layer) != 0)?.cachedCamera;
            Assert.True(ui != null, "no UI camera draws " + shown.name);
            Mouse(ui.WorldToScreenPoint(shown.transform.position));
        }

        /// <summary>The user's mouse: pressed at a point of the screen, moved to another (or kept there) for frames more, released.</summary>
        public void Mouse(Vector3 at, Vector3? to = null, int frames = 0)
        {
            Input.mousePosition = at;
            Input.SetKey(KeyCode.Mouse0, true);
            Tick(1);
            Input.mousePosition = to ?? at;
            Tick(frames);
            Input.SetKey(KeyCode.Mouse0, false);
            Tick(1);
        }

        /// <summary>What the game server sends: its command with a message body.</summary>
        public void Send<T>(ushort cmd, T msg)
        {
            var body = new MemoryStream();
            ProtoBuf.Serializer.Serialize(body, msg);
            Server.SendGSCmd(cmd, body.ToArray());
        }

        /// <summary>The text of the shown message (DlgModalMessage's Content), or null.</summary>
        public static string Message() => Util.FindChildComponent<UILabel>(GameObject.Find("UI_ModalMessage"), "Content")?.text;

        /// <summary>Runs frames of dt seconds, each lasting dt, as the host does.</summary>
        public void Tick(int frames, float dt = 0.02f)
        {
            for (int i = 0; i < frames; ++i)
            {
                Thread.Sleep((int)(dt * 1000));
                FrameLoop.RunFrame(dt);
            }
        }

        /// <summary>Runs frames until done or max frames; tells whether it is done.</summary>
        public bool Frames(Func<bool> done, int max = 600)
        {
            for (int i = 0; i < max && !done(); ++i)
            {
                Tick(1);
            }
            return done();
        }

        public void Dispose()
        {
            SceneManager.sceneLoaded -= mBootScene;
            Application.logMessageReceived -= mLuaMissing;
            // The link is closed on the IO thread; the next start waits for none to be left. Then the user quits.
            Bean<GameSession>.Instance.Close();
            for (int i = 0; i < 200 && GNET.GLinkClient.GetInstance().GetSession() != null; ++i)
            {
                Thread.Sleep(10);
            }
            // The network's poll thread goes as at the app's quit; the next boot starts its own.
            GNET.IO.PollIO.CloseIO();
            // The boot attached the log file and closed the memory log (GameLogMan); a new process has neither.
            LogMan.EventReceiveLog -= (Action<LogLine>)Delegate.CreateDelegate(typeof(Action<LogLine>), typeof(LogToFile).GetMethod("OnLog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static));
            ((StreamWriter)Static(typeof(LogToFile), "stream").GetValue(null))?.Dispose();
            Static(typeof(LogToFile), "stream").SetValue(null, null);
            System.Reflection.FieldInfo logState = typeof(GameLogMan).GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            logState.SetValue(Singleton<GameLogMan>.Instance, Enum.ToObject(logState.FieldType, 0));
            FrameLoop.Quit();
            Static(typeof(LogMan), "memoryLog").SetValue(null, new MemoryLog());
            Server.Dispose();
            Icons.Dispose();
            AndroidDevice.Device.Unplug();
            Env.Dispose();
        }
    }
}
