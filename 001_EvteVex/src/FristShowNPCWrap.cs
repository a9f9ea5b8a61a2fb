/*
 * Exposes EvteVex.FristShowNPC to Lua scripts through LuaInterface. Register builds the method
 * table and passes it to LuaScriptMgr under the name "EvteVex.FristShowNPC", with EvteVex.NPC as
 * the base type. Each callback reads its arguments from the Lua stack, with the instance at index
 * 1, calls the matching C# member, and returns how many values it pushed back.
 */
using EvteVex;
using LuaInterface;

public class FristShowNPCWrap
{
	public static void Register(System.IntPtr L)
	{
		// Pairs each Lua name with its callback; "New" maps to the constructor wrapper, so scripts
		// create instances with FristShowNPC.New(gameObject, flag).
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("Update", Update),
			new LuaMethod("PlayFirstShowAnim", PlayFirstShowAnim),
			new LuaMethod("ClickRotation", ClickRotation),
			new LuaMethod("New", _CreateFristShowNPC),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, so no fields or properties of the class are exposed to Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.FristShowNPC", typeof(EvteVex.FristShowNPC), regs, fields, typeof(EvteVex.NPC));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFristShowNPC(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the two-argument form is accepted; any other count, for example one argument,
		// raises a Lua error instead of constructing an object.
		if (count == 2)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			EvteVex.FristShowNPC obj = new EvteVex.FristShowNPC(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			// One value, the new object, was pushed.
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FristShowNPC.New");
		}

		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	static System.Type classType = typeof(EvteVex.FristShowNPC);	
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Load(System.IntPtr L)
	{
		try
		{
			// The count includes the instance itself, so 2 means self plus one parameter.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FristShowNPC obj = (EvteVex.FristShowNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "FristShowNPC");
			// Lua numbers are doubles, and the cast truncates toward zero, so 2.9 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Boolean o = obj.Load(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Any C# exception is reported to the script as a Lua error carrying the exception's
			// full text.
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FristShowNPC obj = (EvteVex.FristShowNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "FristShowNPC");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.Update(arg0);
			// Returns 0 because Update has no result to push.
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayFirstShowAnim(System.IntPtr L)
	{
		try
		{
			// Only the instance is expected, since PlayFirstShowAnim takes no parameters.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.FristShowNPC obj = (EvteVex.FristShowNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "FristShowNPC");
			obj.PlayFirstShowAnim();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClickRotation(System.IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FristShowNPC obj = (EvteVex.FristShowNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "FristShowNPC");
			// The cast narrows the Lua double to float precision.
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.ClickRotation(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
