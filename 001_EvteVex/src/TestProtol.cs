/*
 * Holds a single static LuaStringBuffer field, data, which starts as null.
 */
using ProtoBuf;

using EvteVex.Unity;
using LuaInterface;



// 测试消息发送
public static class TestProtol
{
    public static LuaStringBuffer data = null;

}
