// Stand-in for the RenderHeads AVPro Video plug-in, written from AVPVideoCanvas. No picture is
// decoded: MediaPlayer opens the file, reads the film's length from its MP4 header ("moov/mvhd"),
// plays for that long on the frame loop and then calls OnPlayingFinished; a missing or unreadable
// file calls OnPlayError instead. ApplyToMaterial only keeps the player and material it is given.
using System;
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
    public class MediaPlayer : MonoBehaviour
    {
        public enum FileLocation
        {
            AbsolutePathOrURL,
            RelativeToProjectFolder,
            RelativeToStreamingAssetsFolder,
            RelativeToDataFolder,
            RelativeToPeristentDataFolder,
        }

        public const int ErrorLoadFailed = 1;
        public const int ErrorDecodeFailed = 2;

        public delegate void PlayEvent(GameObject sender, int code);
        public PlayEvent OnPlayError;
        public PlayEvent OnPlayingFinished;

        public string m_VideoPath;
        public FileLocation m_VideoLocation;
        public bool m_AutoStart = true;
        public float DurationSeconds { get; private set; }
        public float CurrentTime { get; private set; }
        public bool IsPlaying { get; private set; }
        bool mOpened;
        int mPendingError;

        public static string GetFilePath(string path, FileLocation location)
        {
            switch (location)
            {
                case FileLocation.RelativeToProjectFolder: return Path.Combine(Path.GetDirectoryName(Application.dataPath) ?? "", path);
                case FileLocation.RelativeToStreamingAssetsFolder: return Path.Combine(Application.streamingAssetsPath, path);
                case FileLocation.RelativeToDataFolder: return Path.Combine(Application.dataPath, path);
                case FileLocation.RelativeToPeristentDataFolder: return Path.Combine(Application.persistentDataPath, path);
                default: return path;
            }
        }

        /// <summary>False only for an empty path; a file that cannot be played reports OnPlayError.</summary>
        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            if (string.IsNullOrEmpty(path)) return false;
            CloseVideo();
            m_VideoLocation = location;
            m_VideoPath = path;
            m_AutoStart = autoPlay;
            string file = GetFilePath(path, location);
            if (!File.Exists(file)) mPendingError = ErrorLoadFailed;
            else
            {
                double seconds = ReadMp4Duration(file);
                if (seconds <= 0) mPendingError = ErrorDecodeFailed;
                else { DurationSeconds = (float)seconds; mOpened = true; IsPlaying = autoPlay; }
            }
            return true;
        }

        public void Play() { if (mOpened) IsPlaying = true; }
        public void Pause() { IsPlaying = false; }
        public void Stop() { IsPlaying = false; }

        public void CloseVideo()
        {
            IsPlaying = false;
            mOpened = false;
            mPendingError = 0;
            CurrentTime = 0f;
            DurationSeconds = 0f;
        }

        void Update()
        {
            if (mPendingError != 0)
            {
                int code = mPendingError;
                mPendingError = 0;
                OnPlayError?.Invoke(gameObject, code);
                return;
            }
            if (!IsPlaying) return;
            // The clock is the frame loop's Time.deltaTime, so the film ends after its length in
            // frame time; AVPro Video's player runs on its decoder's own playback clock.
            CurrentTime += Time.deltaTime;
            if (CurrentTime >= DurationSeconds)
            {
                CurrentTime = DurationSeconds;
                IsPlaying = false;
                OnPlayingFinished?.Invoke(gameObject, 0);
            }
        }

        /// <summary>The length in seconds from the movie header, or 0 when there is none.</summary>
        static double ReadMp4Duration(string file)
        {
            try
            {
                using (var r = new BinaryReader(File.OpenRead(file)))
                    return FindMvhd(r, r.BaseStream.Length);
            }
            catch (Exception) { return 0; }
        }

        static double FindMvhd(BinaryReader r, long end)
        {
            while (r.BaseStream.Position + 8 <= end)
            {
                long start = r.BaseStream.Position;
                long size = ReadUInt(r, 4);
                string type = System.Text.Encoding.ASCII.GetString(r.ReadBytes(4));
                if (size == 1) size = ReadUInt(r, 8);
                else if (size == 0) size = end - start;
                if (size < 8) return 0;
                if (type == "moov") return FindMvhd(r, start + size);
                if (type == "mvhd")
                {
                    int version = r.ReadByte();
                    r.ReadBytes(3);
                    r.ReadBytes(version == 1 ? 16 : 8);
                    long timescale = ReadUInt(r, 4);
                    long duration = ReadUInt(r, version == 1 ? 8 : 4);
                    return timescale > 0 ? (double)duration / timescale : 0;
                }
                r.BaseStream.Position = start + size;
            }
            return 0;
        }

        static long ReadUInt(BinaryReader r, int bytes)
        {
            long v = 0;
            for (int i = 0; i < bytes; i++) v = (v << 8) | r.ReadByte();
            return v;
        }
    }

    /// <summary>Shows a MediaPlayer's frames on a material; with no frames decoded it keeps the two.</summary>
    public class ApplyToMaterial : MonoBehaviour
    {
        public MediaPlayer _media;
        public Material _material;
    }
}
