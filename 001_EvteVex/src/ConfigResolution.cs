/*
 * Picks a render resolution from the native screen size, which is read once when the class loads,
 * and applies it through Screen.SetResolution. On platforms other than Windows, the target comes
 * from either a scale factor or a Lua function keyed by quality. Both paths return false unless
 * the app state machine is in MAIN. Both then go through SetResolution, which fits the target to
 * the device aspect ratio and applies it only when it differs by more than 10 pixels from the size
 * last applied. On Windows, a separate method picks an entry from Screen.resolutions by index.
 */
using UnityEngine;
using EvteVex;

public static class ConfigResolution
{
    /// <summary>
    /// 屏幕宽
    /// </summary>
    public static int DeviceScreenWidth;

    /// <summary>
    /// 屏幕高
    /// </summary>
    public static int DeviceScreenHeight;

    /// <summary>
    /// 缩放后的宽
    /// </summary>
    public static int scaledWidth;

    /// <summary>
    /// 缩放后的高
    /// </summary>
    public static int scaledHeight;

    /// <summary>
    /// 1080p
    /// </summary>
    private const int WIDTH_1080P = 1920;
    private const int HEIGHT_1080P = 1080;

    /// <summary>
    /// 720p
    /// </summary>
    private const int WIDTH_720P = 1280;
    private const int HEIGHT_720P = 720;

    /// <summary>
    /// 540p
    /// </summary>
    private const int WIDTH_LOW = 960;
    private const int HEIGHT_LOW = 540;

    /// <summary>
    /// Runs on first use of the class. The scaled size starts equal to the native size, so the
    /// first SetResolution call compares against the native resolution.
    /// </summary>
    static ConfigResolution()
    {
        DeviceScreenWidth = Screen.currentResolution.width;
        DeviceScreenHeight = Screen.currentResolution.height;

        scaledWidth = DeviceScreenWidth;
        scaledHeight = DeviceScreenHeight;

        LogMan.Logout(LogMan.Tag.Log, "ConfigResolution src : {0}-{1}", DeviceScreenWidth, DeviceScreenHeight);
    }

    /// <summary>
    /// 根据比例修改更新本地分辨率
    /// </summary>
    public static bool UpdateResolution(float factor, int minWidth = WIDTH_LOW, int minHeight = HEIGHT_LOW)
    {
        if (Bean<AppMananger>.Instance.StateMachine.StateType != APP_STATE.MAIN)
            return false;

        // The factor is clamped to 0.3–1. Each axis is then raised to its minimum on its own,
        // which can change the aspect ratio until SetResolution restores it. Example: 2340x1080 at
        // 0.3 gives 702x324, which is raised to 960x540.
        factor = Mathf.Clamp(factor, 0.3f, 1f);
        int designWidth = (int)(DeviceScreenWidth * factor);
        int designHeight = (int)(DeviceScreenHeight * factor);

        if (designWidth < minWidth)
            designWidth = minWidth;
        if (designHeight < minHeight)
            designHeight = minHeight;

        return SetResolution(designWidth, designHeight);
    }

    /// <summary>
    /// 根据配置会返回的档次更新分辨率
    /// </summary>
    public static bool UpdateResolution(QUALITY quality)
    {
        if (Bean<AppMananger>.Instance.StateMachine.StateType != APP_STATE.MAIN)
            return false;

        int designWidth = 0;
        int designHeight = 0;
        // Lua numbers arrive as doubles, hence the cast through double before int. With fewer than
        // two results both values stay 0, and SetResolution then returns false.
        object[] roGetDesignResolution = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GetDesignResolution", (int)quality, DeviceScreenWidth, DeviceScreenHeight);
        if (roGetDesignResolution != null && roGetDesignResolution.Length >= 2)
        {
            designWidth = (int)(double)roGetDesignResolution[0];
            designHeight = (int)(double)roGetDesignResolution[1];
        }

        LogMan.Logout(LogMan.Tag.Log, "ConfigResolution GetDesignResolution : {0}-{1}", designWidth, designHeight);
        return SetResolution(designWidth, designHeight);
    }

    /// <summary>
    /// 设置分辨率
    /// </summary>
    private static bool SetResolution(int designWidth, int designHeight)
    {
        // On Windows this path always returns false; WinSetResolution covers that platform.
        if (PlatformInfo.Platform == Platform.Windows)
        {
            return false;
        }

        if (designWidth <= 0 || designHeight <= 0)
            return false;

        float designRatio = (float)designWidth / (float)designHeight;
        float deviceRatio = (float)(DeviceScreenWidth) / (float)(DeviceScreenHeight);

        // Keeps one axis of the design size and stretches the other to the device ratio. Example:
        // a 2340x1080 device (ratio about 2.167) with a 1280x720 design (about 1.778) gives width
        // floor(720 * 2.167) = 1560, so the target becomes 1560x720.
        if (designRatio < deviceRatio)
        {
            //应该做左右裁剪
            designWidth = Mathf.FloorToInt(designHeight * deviceRatio);
        }
        else if (designRatio > deviceRatio)
        {
            //应该做上下裁剪
            designHeight = Mathf.FloorToInt(designWidth / deviceRatio);
        }
        // An odd width is lowered by one, so 1171 would be applied as 1170.
        if (designWidth % 2 != 0)
            designWidth -= 1;


        // Differences of 10 pixels or less on both axes are ignored and return false. True means
        // the resolution was actually applied and scaledWidth and scaledHeight were updated.
        if (Mathf.Abs(scaledWidth - designWidth) > 10 || Mathf.Abs(scaledHeight - designHeight) > 10)
        {
            scaledWidth = designWidth;
            scaledHeight = designHeight;
            Screen.SetResolution(scaledWidth, scaledHeight, Screen.fullScreen);
            LogMan.Logout(LogMan.Tag.Log, "ConfigResolution SetResolution : {0}-{1}", scaledWidth, scaledHeight);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取设备品质
    /// </summary>
    public static DEVICE_LEVEL GetDeviceLevel()
    {
        // Outside the MAIN state, or when Lua returns nothing, the level is NONE.
        if (Bean<AppMananger>.Instance.StateMachine.StateType != APP_STATE.MAIN)
            return DEVICE_LEVEL.NONE;

        object[] roLevel = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GetDeviceLevel");
        if (roLevel != null && roLevel.Length > 0)
        {
            // The Lua number is narrowed through int and byte before the enum cast.
            DEVICE_LEVEL level = (DEVICE_LEVEL)(byte)(int)(double)roLevel[0];
            return level;
        }
        return DEVICE_LEVEL.NONE;
    }

    /// <summary>
    /// 设置Windows分辨率
    /// </summary>
    public static bool WinSetResolution(int idx)
    {
        if (PlatformInfo.Platform != Platform.Windows)
        {
            return false;
        }

        bool fullscreen = false;
        // resultIdx counts only resolutions that pass the ratio filter, so idx indexes that
        // filtered subset. A negative or out-of-range idx keeps the fallback, which is the last
        // entry of Screen.resolutions.
        int resultIdx = -1;
        Resolution resolution = Screen.resolutions[Screen.resolutions.Length - 1];
        for (int i = 0; i < Screen.resolutions.Length; i++)
        {
            float ratio = (float)Screen.resolutions[i].width / (float)Screen.resolutions[i].height;
            // Only ratios strictly between 1.332 and 1.778 count; 1280x1024 (ratio 1.25), for
            // example, is skipped.
            if (ratio > 1.332 && ratio < 1.778)
            {
                resultIdx++;
                if (resultIdx == idx)
                {
                    resolution = Screen.resolutions[i];
                    break;
                }
            }
        }

        Resolution lastResolution = Screen.resolutions[Screen.resolutions.Length - 1];
        // Fullscreen is used only when the chosen size matches the last entry of
        // Screen.resolutions; any other choice runs windowed.
        if (lastResolution.width == resolution.width && lastResolution.height == resolution.height)
        {
            fullscreen = true;
        }
        Screen.SetResolution(resolution.width, resolution.height, fullscreen, resolution.refreshRate);

        ThirdPersonViewCamera gameCamera = Singleton<Game>.Instance.GameCamera;
        // When a game camera exists, its main camera recomputes its aspect ratio after the size
        // change.
        if (gameCamera != null && gameCamera.MainCamera != null)
            gameCamera.MainCamera.ResetAspect();

        return true;
    }

}
