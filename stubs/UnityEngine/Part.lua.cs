// Engine stand-in: the Unity delegate types that the Lua bridge's DelegateFactory wraps, and the
// SystemInfo facts its wraps read.
namespace UnityEngine
{
    public partial class Camera
    {
        public delegate void CameraCallback(Camera cam);
    }

    public partial class AudioClip
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }

    public static partial class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
    }

    public partial class Font
    {
        public delegate void FontTextureRebuildCallback();
    }

    public sealed partial class SystemInfo
    {
        public static bool supportsRawShadowDepthSampling => true;
        public static bool supportsAudio => true;
    }
}
