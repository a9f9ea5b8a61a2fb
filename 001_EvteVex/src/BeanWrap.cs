using System;
using EvteVex;
using LuaInterface;

/// <summary>
/// Lua binding for the Bean base that the manager wraps register (GVoiceManagerWrap, NetManagerWrap,
/// SDKManWrap ...): its Instance, so a script reaches a manager as EvteVex.GVoiceManager.Instance; the
/// UI manager, which has no wrap, as EvteVex.Bean_UIManager.Instance.
/// </summary>
public class BeanWrap
{
	public static void Register(IntPtr L)
	{
		foreach (Type t in new Type[] { typeof(GVoiceManager), typeof(PanelManager), typeof(GameSession), typeof(NetManager), typeof(Config), typeof(ResourceMan), typeof(SDKMan), typeof(UIManager) })
		{
			Type bean = typeof(Bean<>).MakeGenericType(t);
			LuaCSFunction instance = l => { LuaScriptMgr.PushObject(l, bean.GetProperty("Instance").GetValue(null)); return 1; };
			LuaScriptMgr.RegisterLib(L, "EvteVex.Bean_" + t.Name, bean, new LuaMethod[0], new LuaField[] { new LuaField("Instance", instance, null) }, null);
		}
	}
}
