using ProtoBuf;

using EvteVex.Unity;

using ILRuntime.Runtime.Enviorment;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;


// 测试消息发送
public static class TestProtol
{
    /// <summary>
    /// Static and null until assigned.
    /// </summary>
    public static LuaStringBuffer data = null;

}
