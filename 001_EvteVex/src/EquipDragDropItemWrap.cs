/// <summary>
/// Exposes EquipDragDropItem to Lua as "EvteVex.EquipDragDropItem", registering it with
/// UIDragDropItem as its base type and giving Lua three calls: a constructor stub that raises an
/// error, a type getter and an equality operator.
/// </summary>
public class EquipDragDropItemWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaInterface.LuaMethod[] regs = new LuaInterface.LuaMethod[]
		{
			new LuaInterface.LuaMethod("New", _CreateEquipDragDropItem),
			new LuaInterface.LuaMethod("GetClassType", GetClassType),
			new LuaInterface.LuaMethod("__eq", Lua_Eq),
		};

		// No fields are exposed; only the three registered methods are visible from Lua.
		LuaInterface.LuaField[] fields = new LuaInterface.LuaField[0];

		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.EquipDragDropItem", typeof(EvteVex.EquipDragDropItem), regs, fields, typeof(UIDragDropItem));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateEquipDragDropItem(System.IntPtr L)
	{
		// Lua scripts cannot create instances: calling New raises a Lua error.
		LuaInterface.LuaDLL.luaL_error(L, "EquipDragDropItem class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = EvteVex.LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = EvteVex.LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Values that are not UnityEngine.Object become null through the cast, so two such
			// values compare equal.
			bool o = (obj1 == obj2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Exceptions, such as a wrong argument count, are reported to Lua as errors.
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// GetClassType pushes this type.
	/// </summary>
	static System.Type classType = typeof(EvteVex.EquipDragDropItem);
}
