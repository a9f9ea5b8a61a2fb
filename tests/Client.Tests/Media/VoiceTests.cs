using System.IO;
using EvteVex;
using gcloud_voice;
using UnityEngine;
using Xunit;
using Code = gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode;
using Kind = EvteVex.GVoiceManager.CALL_BACK_TYPE;

namespace Client.Tests.Media
{
    /// <summary>Job 6: GVoiceManager drives the voice engine and passes each event to one Lua function.</summary>
    public class VoiceTests
    {
        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) FrameLoop.RunFrame(0.1f);
        }

        [Fact]
        public void RoomRecordingUploadDownloadPlayAndTextReachLua()
        {
            Folders.NewFrameLoop();
            string root = Folders.Fresh("voice");
            Folders.UseExternalFolder(root);
            GCloudVoiceEngine.ServerFolder = Path.Combine(root, "server");
            var lua = new LuaScriptMgr();
            lua.Start();
            lua.lua.DoString("voice = {} function OnVoice(...) voice[#voice + 1] = {...} end");
            object[] Event(int i) => lua.lua.DoString("return table.unpack(voice[" + i + "])");

            GVoiceManager gv = Bean<GVoiceManager>.Instance;
            gv.Init();
            gv.SetCallBackFunction(lua.GetLuaFunction("OnVoice"));
            Assert.Equal(0, gv.SetAppInfo("app", "key", "player7"));
            Assert.Equal(0, gv.JoinTeamRoom("team1", 5000));
            gv.Poll();
            Assert.Equal(new object[] { Kind.HANDLER_JOIN_ROOM, Code.GV_ON_JOINROOM_SUCC, "team1", 0.0 }, Event(1));

            gv.SetMode(GCloudVoiceMode.Messages);
            string recorded = Path.Combine(Util.GetExternalGvoiceFolder(), "said.wav");
            Assert.NotEqual(0, gv.StartRecording(recorded));   // no message key yet
            gv.ApplyMessageKey(5000);
            gv.Poll();
            Assert.Equal(0, gv.StartRecording(recorded));
            Frames(20);
            gv.StopRecording();
            gv.UploadRecordedFile(recorded, 5000);
            gv.Poll();
            object[] upload = Event(3);
            Assert.Equal(Kind.HANDLER_UPLOAD_RECORD_FILE, upload[0]);
            Assert.Equal(Code.GV_ON_UPLOAD_RECORD_DONE, upload[1]);
            Assert.Equal(2.0, upload[4]);   // seconds, rounded up
            string fileId = (string)upload[3];

            string heard = Path.Combine(root, "heard.wav");
            gv.DownloadRecordedFile(fileId, heard, 5000);
            gv.Poll();
            Assert.Equal(new object[] { Kind.HANDLER_DOWNLOAD_RECORD_FILE, Code.GV_ON_DOWNLOAD_RECORD_DONE, heard, fileId }, Event(4));
            Assert.Equal(0, gv.PlayRecordedFile(heard));
            Frames(10);
            gv.Poll();
            Assert.Equal(4.0, lua.lua.DoString("return #voice")[0]);
            Frames(11);
            gv.Poll();
            Assert.Equal(new object[] { Kind.HANDLER_PLAYR_RECORD_FILE, Code.GV_ON_PLAYFILE_DONE, heard }, Event(5));

            File.WriteAllText(Path.Combine(GCloudVoiceEngine.ServerFolder, fileId + ".txt"), "see you at the gate");
            gv.SpeechToText(fileId);
            gv.Poll();
            Assert.Equal(new object[] { Kind.HANDLER_SPEECH_TO_TEXT, Code.GV_ON_STT_SUCC, fileId, "see you at the gate" }, Event(6));
            gv.UnBindFunction();
            lua.Clear();
        }
    }
}
