using UnityEngine;

/// <summary>
/// The platform the client runs on. The code spells the same platform several ways, so those
/// names share one value.
/// </summary>
public enum Platform
{
    WINDOWS = 0,
    Windows = WINDOWS,
    Win = WINDOWS,
    WIN = WINDOWS,
    PC = WINDOWS,
    Standalone = WINDOWS,
    StandaloneWindow = WINDOWS,
    ANDROID = 1,
    Android = ANDROID,
    ADR = ANDROID,
    IOS = 2,
    Ios = IOS,
    iOS = IOS,
    IPhone = IOS,
    IPHONE = IOS,
    Mac = 3,
    KuaiBo = 4,
    QQDownload = 5,
}

/// <summary>
/// What the running device is, read from Application and SystemInfo.
/// </summary>
public class PlatformInfo
{
    public static Platform Platform
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android: return Platform.ANDROID;
                case RuntimePlatform.IPhonePlayer: return Platform.IOS;
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer: return Platform.Mac;
                default: return Platform.WINDOWS;
            }
        }
    }

    public static bool IsEditor { get { return Application.isEditor; } }

    // Only a player build updates its resources; the editor reads them where they are.
    public static bool NeedUpdate { get { return !Application.isEditor; } }

    public static bool HasMouse { get { return !Application.isMobilePlatform; } }

    public static bool HasTouch { get { return Application.isMobilePlatform; } }

    public static bool IsIPhone { get { return Platform == Platform.IOS && SystemInfo.deviceModel.StartsWith("iPhone"); } }

    public static bool IsIPad { get { return Platform == Platform.IOS && SystemInfo.deviceModel.StartsWith("iPad"); } }
}
