namespace EvteVex
{
    /// <summary>
    /// Which UI camera a dialog's anchors follow (LuaUtil.ResetAnchorCamera).
    /// </summary>
    public enum EnumUICameraType
    {
        EUICAMERATYPE_NGUI = 0,
        EUICAMERATYPE_NGUI_2 = 1,
    }
}
