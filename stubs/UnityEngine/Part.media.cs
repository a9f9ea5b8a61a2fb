// Engine stand-in pieces for the media part (effects, scenes, sound, crash reports).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Application
    {
        /// <summary>The stand-in has no list of scenes built into the player: a scene can be loaded once a bundle (the scene's bundle) is loaded.</summary>
        public static bool CanStreamedLevelBeLoaded(string levelName) => !string.IsNullOrEmpty(levelName) && AssetBundle.s_loaded.Count > 0;
    }

    public partial class AudioClip
    {
        /// <summary>
        /// A clip for a sound file: its length comes from a WAV header ("RIFF") or, for Ogg
        /// Vorbis, from the sample rate and the last page's sample position; other data gives 0.
        /// </summary>
        internal static AudioClip FromFileBytes(string name, byte[] data)
        {
            var clip = new AudioClip { name = name };
            if (data.Length >= 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F')
            {
                clip.channels = BitConverter.ToInt16(data, 22);
                clip.frequency = BitConverter.ToInt32(data, 24);
                int bytesPerSample = Math.Max(1, (int)BitConverter.ToInt16(data, 32));
                clip.samples = BitConverter.ToInt32(data, 40) / bytesPerSample;
            }
            else if (data.Length >= 44 && data[0] == 'O' && data[1] == 'g' && data[2] == 'g' && data[3] == 'S' && data[29] == 'v')
            {
                clip.channels = data[39];
                clip.frequency = BitConverter.ToInt32(data, 40);
                for (int at = data.Length - 14; at >= 0; at--)
                    if (data[at] == 'O' && data[at + 1] == 'g' && data[at + 2] == 'g' && data[at + 3] == 'S')
                    {
                        clip.samples = (int)BitConverter.ToInt64(data, at + 6);
                        break;
                    }
            }
            clip.length = clip.frequency > 0 ? (float)clip.samples / clip.frequency : 0f;
            return clip;
        }
    }

    public static partial class Physics
    {
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => SphereCast(new Ray(origin, direction), radius, out hitInfo, maxDistance, layerMask);
    }

    /// <summary>
    /// Crash reports the player kept from earlier runs. The stand-in player writes none itself:
    /// Record adds one, as a crashed run would have left it.
    /// </summary>
    public sealed partial class CrashReport
    {
        static readonly List<CrashReport> s_reports = new List<CrashReport>();
        public readonly DateTime time;
        public readonly string text;
        CrashReport(DateTime time, string text) { this.time = time; this.text = text; }

        /// <summary>A copy of the list, as in Unity: removing a report does not change an array already read.</summary>
        public static CrashReport[] reports { get { lock (s_reports) return s_reports.ToArray(); } }
        public static void RemoveAll() { lock (s_reports) s_reports.Clear(); }
        public void Remove() { lock (s_reports) s_reports.Remove(this); }

        public static CrashReport Record(DateTime time, string text)
        {
            var report = new CrashReport(time, text);
            lock (s_reports) s_reports.Add(report);
            return report;
        }
    }
}
