// Engine stand-in: the Unity delegate types that the Lua bridge's DelegateFactory wraps.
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
}
