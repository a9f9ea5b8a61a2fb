using System.IO;
using Client.Tests.Login;
using EvteVex;
using UnityEngine;
using Xunit;
using Code = gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode;
using Kind = EvteVex.GVoiceManager.CALL_BACK_TYPE;

namespace Client.Tests.MediaStart
{
    /// <summary>
    /// The media and resources jobs from the program's start (one App booted from data/ and logged
    /// in for the class; a part of its own, as a second boot in one process is not modelled).
    /// </summary>
    public class MediaStartTests : IClassFixture<StartWorld>
    {
        readonly StartWorld mStart;
        public MediaStartTests(StartWorld start) { mStart = start; }

        /// <summary>A monster's cast of a skill with an area warning (the server's 51) shows the marker at its target, which ends at the warning's time; an unknown skill shows none.</summary>
        [Fact]
        public void AMonstersCastShowsItsAreaWarningAtTheTargetUntilItsTime()
        {
            void Cast(int skill)
            {
                var run = new proto.S2CPROTO.ObjRunSkill { id = GameServer.Server.MonsterId, skillid = skill, attackStamp = 1 };
                run.targetid.Add((long)mStart.Host.CID);
                mStart.Send(51, run);
            }
            Assert.True(mStart.Frames(() => mStart.Game.NPCMan.GetNPC((ulong)GameServer.Server.MonsterId) != null));
            // Skill 3001 (ConstConfig.skills): a circle at the target, warned for 800 ms.
            Cast(3001);
            GameObject shown = null;
            Assert.True(mStart.Frames(() => (shown = GameObject.Find("sectorrender(Clone)")) != null));
            Vector3 at = mStart.Host.GetPos() + Vector3.up * 0.3f;
            Assert.True(Vector3.Distance(at, shown.transform.position) < 0.01f, shown.transform.position + " is not " + at);
            float start = Time.realtimeSinceStartup;
            Assert.True(mStart.Frames(() => !shown, 100));
            Assert.InRange(Time.realtimeSinceStartup - start, 0.5f, 1.2f);
            Cast(9999);
            mStart.Tick(10);
            Assert.Null(GameObject.Find("sectorrender(Clone)"));
        }

        /// <summary>The chat's voice calls through Lua (the user's part) join a room, record, upload, download, play and turn speech to text; each event reaches GameManager.OnVoice.</summary>
        [Fact]
        public void VoiceFromLuasCallsReachesLuaWithEachEvent()
        {
            LuaInterface.LuaState lua = StartWorld.Lua.lua;
            object[] Event(int i) => lua.DoString("return table.unpack(GameManager.voiceEvents[" + i + "])");
            bool Events(int n) => mStart.Frames(() => (double)lua.DoString("return #GameManager.voiceEvents")[0] >= n, 100);
            lua.DoString("voice = GameManager.StartVoice('player7') voice:JoinTeamRoom('team1', 5000) voice:SetMode(1) voice:ApplyMessageKey(5000)");
            Assert.True(Events(2));
            Assert.Equal(Kind.HANDLER_APPLY_MESSAGE_KEY, Event(2)[0]);
            Assert.Equal(new object[] { Kind.HANDLER_JOIN_ROOM, Code.GV_ON_JOINROOM_SUCC, "team1", 0.0 }, Event(1));

            lua.DoString("said = voice:GetVoiceSavePath() .. '/said.wav' voice:StartRecording(said)");
            mStart.Tick(20, 0.05f);
            lua.DoString("voice:StopRecording() voice:UploadRecordedFile(said, 5000)");
            Assert.True(Events(3));
            object[] upload = Event(3);
            Assert.Equal(new object[] { Kind.HANDLER_UPLOAD_RECORD_FILE, Code.GV_ON_UPLOAD_RECORD_DONE }, upload[..2]);
            string fileId = (string)upload[3];

            lua.DoString("heard = voice:GetVoiceSavePath() .. '/heard.wav' voice:DownloadRecordedFile('" + fileId + "', heard, 5000)");
            Assert.True(Events(4));
            Assert.Equal(new object[] { Kind.HANDLER_DOWNLOAD_RECORD_FILE, Code.GV_ON_DOWNLOAD_RECORD_DONE }, Event(4)[..2]);
            Assert.Equal(0.0, lua.DoString("return voice:PlayRecordedFile(heard)")[0]);
            Assert.True(Events(5));
            Assert.Equal(new object[] { Kind.HANDLER_PLAYR_RECORD_FILE, Code.GV_ON_PLAYFILE_DONE }, Event(5)[..2]);

            File.WriteAllText(Path.Combine(Application.temporaryCachePath, "gvoice_server", fileId + ".txt"), "see you at the gate");
            lua.DoString("voice:SpeechToText('" + fileId + "', 0)");
            Assert.True(Events(6));
            Assert.Equal(new object[] { Kind.HANDLER_SPEECH_TO_TEXT, Code.GV_ON_STT_SUCC, fileId, "see you at the gate" }, Event(6));
        }

        /// <summary>Head icons on the icon server that the boot's ConfUpdate.xml names: the host's picture from the gallery is uploaded, another player's icon downloaded and shown, and deleted; after an icon the server lacks, the next is still shown.</summary>
        [Fact]
        public void TheHostsIconIsUploadedAnothersDownloadedAndDeletedOnTheIconServer()
        {
            // Pictures of 16 x 16 and 32 x 16: a JPEG's start, its frame header (SOF0) and end.
            byte[] icon = { 0xFF, 0xD8, 0xFF, 0xC0, 0, 11, 8, 0, 16, 0, 16, 1, 1, 0x11, 0, 0xFF, 0xD9 };
            // The user's part: the head-icon button (Lua's call), and a picture picked in the gallery.
            AndroidDevice.Device.GalleryPicture = Path.Combine(mStart.Env.Root, "picked.jpg");
            File.WriteAllBytes(AndroidDevice.Device.GalleryPicture, icon);
            StartWorld.Lua.lua.DoString("EvteVex.LuaUtil.PlayerSetCustomHeadIcon()");
            string hosts = Path.Combine(mStart.Icons.Folder, mStart.Host.CID + ".jpg");
            Assert.True(mStart.Frames(() => File.Exists(hosts)), "not uploaded");
            Assert.Equal(icon, File.ReadAllBytes(hosts));

            string others = Path.Combine(mStart.Icons.Folder, "42.jpg");
            File.WriteAllBytes(others, new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0, 11, 8, 0, 16, 0, 32, 1, 1, 0x11, 0, 0xFF, 0xD9 });
            UITexture widget = new GameObject("head").AddComponent<UITexture>();
            StartWorld.Lua.CallLuaFunction("EvteVex.LuaUtil.SetPlayerHeadIcon", widget, 42);
            Assert.True(mStart.Frames(() => widget.mainTexture != null), "not shown");
            Assert.Equal(File.ReadAllBytes(others), ((Texture2D)widget.mainTexture).EncodeToJPG());

            StartWorld.Lua.lua.DoString("EvteVex.LuaUtil.DeletePlayerCustomHeadIcon(42)");
            Assert.True(mStart.Frames(() => !File.Exists(others)), "not deleted");

            // An icon the server does not have hides the widget; the next one it has is still downloaded and shown.
            StartWorld.Lua.CallLuaFunction("EvteVex.LuaUtil.SetPlayerHeadIcon", widget, 43);
            Assert.True(mStart.Frames(() => !widget.gameObject.activeSelf), "the missing icon not hidden");
            File.WriteAllBytes(Path.Combine(mStart.Icons.Folder, "44.jpg"), icon);
            StartWorld.Lua.CallLuaFunction("EvteVex.LuaUtil.SetPlayerHeadIcon", widget, 44);
            Assert.True(mStart.Frames(() => widget.gameObject.activeSelf), "the icon after a missing one not shown");
            Assert.Equal(icon, ((Texture2D)widget.mainTexture).EncodeToJPG());
        }

        /// <summary>The town's weather sky (placeholder unistormmobileprefab_c_basic) loads and follows its Player, and the town's music (its scene row's) plays.</summary>
        [Fact]
        public void TheTownsSkyLoadsAndItsMusicPlays()
        {
            UniStormMobileWeatherSystem_C weather = null;
            Assert.True(mStart.Frames(() => (weather = Object.FindObjectOfType<UniStormMobileWeatherSystem_C>()) != null && weather.Initialized));
            Assert.Equal("Player", weather.mFollowObject.name);
            Assert.Equal("town", Bean<DFSceneManager>.Instance.CurSceneCfg.backgroud_music);
            AudioSource music = Singleton<MusicPlayer>.Instance.GetComponent<AudioSource>();
            Assert.True(mStart.Frames(() => music.isPlaying && music.clip.name.Contains("town")), "no town music");
            Assert.Equal(1f, music.clip.length, 2);
        }

        /// <summary>A move trigger where the host stands (set as the task script sets it) plays the town's cutscene with its subtitle and boss texts; at its end the game camera is back.</summary>
        [Fact]
        public void ACutscenePlaysFromItsTriggerWithItsSubtitlesAndGivesTheCameraBack()
        {
            Vector3 at = mStart.Host.GetPos();
            StartWorld.Lua.lua.DoString("EvteVex.LuaUtil.StartMoveTrigger(5, 1, " + (int)at.x + ", 0, " + (int)at.z + ", 3)");
            CutsceneMan man = mStart.Game.CutsceneMan;
            Assert.True(mStart.Frames(() => man.IsPlaying), "not playing");
            Assert.Equal(5.0, StartWorld.Lua.lua["GameManager.arrivedMoveTrigger"]);
            Assert.Equal(true, StartWorld.Lua.lua["GameManager.cutscenePlaying"]);
            Assert.False(mStart.Game.GameCamera.enabled);
            GameObject root = GameObject.Find("cutscene_town");
            Assert.Equal("The gates of the town open at dawn.", ((UILabel)Util.FindChildComponent(root, "Label1", "UILabel")).text);
            Assert.Equal("Warden of the Gate", ((UILabel)Util.FindChildComponent(root, "NameLabel", "UILabel")).text);
            Assert.Equal("He lets no stranger pass at night.", ((UILabel)Util.FindChildComponent(root, "InfoLabel", "UILabel")).text);

            // The sequence runs its ten seconds (frames of half a second), then the game has its camera again.
            for (int i = 0; i < 21 && man.IsPlaying; i++) FrameLoop.RunFrame(0.5f);
            Assert.False(man.IsPlaying);
            Assert.Equal(false, StartWorld.Lua.lua["GameManager.cutscenePlaying"]);
            Assert.True(mStart.Game.GameCamera.enabled);
        }

        /// <summary>The user's mouse click on the cutscene's skip button (on the layer of the UI camera that a cutscene leaves on) ends the cutscene.</summary>
        [Fact]
        public void TheMouseClickOnTheSkipButtonEndsTheCutscene()
        {
            Vector3 at = mStart.Host.GetPos();
            StartWorld.Lua.lua.DoString("EvteVex.LuaUtil.StartMoveTrigger(6, 1, " + (int)at.x + ", 0, " + (int)at.z + ", 3)");
            CutsceneMan man = mStart.Game.CutsceneMan;
            GameObject skip = null;
            Assert.True(mStart.Frames(() => man.IsPlaying && (skip = GameObject.Find("cutscene_town/SkipBtn")) != null), "no skip button");
            mStart.Mouse(mStart.Game.uiCameraNgui2.cachedCamera.WorldToScreenPoint(skip.transform.position));
            Assert.True(mStart.Frames(() => !man.IsPlaying, 20), "not skipped");
        }

        /// <summary>The host's target ring (fx_xuanzhong, with its art scripts) under the monster the user attacks has its texture scroll's serialized settings, as Unity's serializer makes them.</summary>
        [Fact]
        public void TheTargetRingsArtScriptsHaveTheirSerializedSettings()
        {
            mStart.Click("ui_gamemain", "Btn_Attack");
            GameObject ring = null;
            Assert.True(mStart.Frames(() => (ring = GameObject.Find("fx_xuanzhong(Clone)")) != null), "no ring");
            UVANI settings = ring.GetComponent<tp_UVanimatior>().uvOffsetAnimation;
            Assert.NotNull(settings);
            Assert.False(settings.useXAnimation || settings.useYAnimation);
        }

        /// <summary>The user's skill (Btn_Skill1, on the monster in sight) plays the knight's skill01, whose clip's event spawns the slash a metre above the host; it expires, and the next cast takes it from the pool again.</summary>
        [Fact]
        public void ASkillsEffectSpawnsFromItsAnimationEventExpiresAndIsReusedFromThePool()
        {
            GameObject slash = CastSkill();
            Assert.Equal(mStart.Host.GetPos() + Vector3.up, slash.transform.position);
            Assert.True(mStart.Frames(() => !slash.activeInHierarchy), "not expired");
            Assert.Same(slash, CastSkill());
        }

        GameObject CastSkill()
        {
            mStart.Click("ui_gamemain", "Btn_Skill1");
            GameObject slash = null;
            Assert.True(mStart.Frames(() => (slash = GameObject.Find("fx_slash(Clone)")) != null), "no effect");
            return slash;
        }
    }
}
