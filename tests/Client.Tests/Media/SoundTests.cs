using System.IO;
using System.Threading;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>MusicPlayer streams the background music; SoundPlayer's effects duck it.</summary>
    public class SoundTests
    {
        /// <summary>A silent 16 kHz mono WAV of the given length, at path.</summary>
        static void Wav(string path, float seconds)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            int dataBytes = (int)(seconds * 16000) * 2;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataBytes); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(16000); w.Write(32000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(dataBytes); w.Write(new byte[dataBytes]);
            }
        }

        /// <summary>Frames until done holds (file reads finish on their own thread), at most two seconds.</summary>
        static void FramesUntil(System.Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                FrameLoop.RunFrame(0.1f);
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void AnEffectSoundHalvesTheMusicUntilItEnds()
        {
            Folders.NewFrameLoop();
            Folders.UseExternalFolder(Folders.Fresh("sound"));
            Bean<Config>.Instance.GameSetting.Default();
            TimeMan.Start();
            Wav(AppConfig.path.GetMusicFile("town"), 3f);
            Wav(AppConfig.path.GetSoundFile("bell"), 0.2f);

            MusicPlayer music = Singleton<MusicPlayer>.Instance;
            music.PlayMusic("town", true);
            AudioSource source = music.GetComponent<AudioSource>();
            FramesUntil(() => source.isPlaying);
            Assert.True(source.isPlaying);
            Assert.Equal(3f, source.clip.length, 2);
            float volume = source.volume;
            Assert.Equal(0.5f, volume, 3);   // the default music volume, 50

            Bean<SoundPlayer>.Instance.Play2DSoundFile("bell", 0f, true, true);
            FramesUntil(() => source.volume < volume);
            // TimeMan's frames of the test's own length: the effect's 0.2 s timer counts them.
            World.FrameClock.Step(0.01f);
            Assert.Equal(volume * 0.5f, source.volume, 3);
            World.FrameClock.Step(0.3f);
            Assert.Equal(volume, source.volume, 3);

            music.StopMusic();
            Assert.False(source.isPlaying);
        }
    }
}
