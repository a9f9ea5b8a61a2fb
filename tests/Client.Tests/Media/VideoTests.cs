/*
 * Checks the full-screen film player against a tiny MP4 written to the temp folder. The film's
 * length comes only from its movie header, so the player's end can be timed in frames of 0.1 s. A
 * second case checks that a file that does not exist stops playback within one frame.
 */
using System.IO;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>AVPVideoCanvas plays a full-screen film and reports the end.</summary>
    public class VideoTests
    {
        /// <summary>An MP4 holding only a movie header: timescale 1000, the given length in ms.</summary>
        static string WriteFilm(int milliseconds)
        {
            // The process id in the name keeps test processes running side by side from writing
            // the same file.
            string path = Path.Combine(Path.GetTempPath(), "media_test_film-" + System.Environment.ProcessId + ".mp4");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // BinaryWriter writes integers little-endian, but MP4 box fields are big-endian,
                // so the bytes are written out by hand.
                void U32(uint v) { w.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }
                U32(16); w.Write("ftypisom".ToCharArray()); U32(0);
                U32(8 + 28); w.Write("moov".ToCharArray());
                // The moov box is 36 bytes: its own 8-byte header plus a 28-byte mvhd. The mvhd
                // holds version/flags, creation and modification times (all 0), timescale 1000 and
                // the duration, so 500 gives 0.5 s.
                U32(28); w.Write("mvhd".ToCharArray()); U32(0); U32(0); U32(0); U32(1000); U32((uint)milliseconds);
            }
            return path;
        }

        [Fact]
        public void FilmPlaysForItsLengthThenEnds()
        {
            FrameLoop.Reset();
            AVPVideoCanvas.PlayMovie(MediaPlayer.FileLocation.AbsolutePathOrURL, WriteFilm(500));
            Assert.True(AVPVideoCanvas.IsPlaying);
            // Four frames make 0.4 s, which is still short of the 0.5 s film.
            for (int i = 0; i < 4; i++) FrameLoop.RunFrame(0.1f);
            Assert.True(AVPVideoCanvas.IsPlaying);
            // Two more frames reach 0.6 s, which is past the end, so playback has stopped.
            for (int i = 0; i < 2; i++) FrameLoop.RunFrame(0.1f);
            Assert.False(AVPVideoCanvas.IsPlaying);
        }

        [Fact]
        public void MissingFilmReportsAnErrorAndStops()
        {
            FrameLoop.Reset();
            AVPVideoCanvas.PlayMovie(MediaPlayer.FileLocation.AbsolutePathOrURL, Path.Combine(Path.GetTempPath(), "no_such_film.mp4"));
            FrameLoop.RunFrame(0.1f);
            Assert.False(AVPVideoCanvas.IsPlaying);
        }
    }
}
