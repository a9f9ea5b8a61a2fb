namespace EvteVex
{
    // 界面枚举类型
    public enum UI_TYPE
    {
        /// <summary>
        /// NONE is 0, so it is the value before any screen is set.
        /// </summary>
        NONE = 0,
        BOOTUP = 1, // 启动界面
        LOGIN = 2, // 登录界面
        INGAME = 3, // 游戏中界面
    };
}
