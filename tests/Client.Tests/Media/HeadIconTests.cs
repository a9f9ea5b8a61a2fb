using System;
using System.IO;
using System.Threading;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 11: PlayerHeadIconMan fetches players' icons from the icon server on 127.0.0.1 and deletes them there.</summary>
    public class HeadIconTests
    {
        static void FramesUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                PlayerHeadIconMan.Instance.Update();
                FrameLoop.RunFrame(0.1f);
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void AnIconIsDownloadedShownAndDeletedOnTheServer()
        {
            Folders.NewFrameLoop();
            string root = Folders.Fresh("icons");
            Folders.UseExternalFolder(root);
            using (var server = new HeadIconServer.HeadIconServer(Path.Combine(root, "server")))
            {
                // A JPEG: its start, a frame header (SOF0) of 16 x 16, its end.
                byte[] icon = { 0xFF, 0xD8, 0xFF, 0xC0, 0, 17, 8, 0, 16, 0, 16, 0xFF, 0xD9 };
                File.WriteAllBytes(Path.Combine(server.Folder, "42.jpg"), icon);
                LuaScriptMgr lua = Bean<LuaScriptMgr>.Instance;
                lua.Start();
                lua.lua.DoString("GameManager = {}" +
                    " function GameManager.GetHeadIconDownloadAddress() return '" + server.DownloadAddress + "' end" +
                    " function GameManager.GetHeadIconUploadAddress() return '" + server.UploadAddress + "' end" +
                    " function GameManager.GetHeadIconDeleteAddress() return '" + server.DeleteAddress + "' end");
                // The manager reads the addresses once, when it is made: a fresh one for this Lua.
                typeof(PlayerHeadIconMan).GetField("pInst", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);

                UITexture widget = new GameObject("head").AddComponent<UITexture>();
                PlayerHeadIconMan.Instance.RequestUIDisplay(widget, 42);
                FramesUntil(() => widget.mainTexture != null);
                Assert.Equal(icon, ((Texture2D)widget.mainTexture).EncodeToJPG());

                PlayerHeadIconMan.Instance.DeletePlayerHeadIcon(42);
                FramesUntil(() => !File.Exists(Path.Combine(server.Folder, "42.jpg")));
                Assert.False(File.Exists(Path.Combine(server.Folder, "42.jpg")));
                lua.Clear();
            }
        }
    }
}
