/*
 * Binds EvteVex.FirstShowPlayer into Lua under "EvteVex.FirstShowPlayer", with EvteVex.Player as
 * its base type. Register lists the instance methods, a constructor exposed as New, and three
 * properties; anchorObjectPosition is the only property with a setter. Method callbacks check the
 * stack size, which counts the instance in slot 1, then convert each argument and call through to
 * the C# object. Any exception from a method callback is reported as a Lua error carrying its
 * text. Property callbacks skip the count check; they raise a Lua error whose wording depends on
 * whether slot 1 holds a table.
 */
using System;
using LuaInterface;
using UnityEngine;
using EvteVex;



/// <summary>
/// Exposes EvteVex.FirstShowPlayer to Lua. Every method takes the instance as argument 1, and each
/// exception is rethrown to Lua via luaL_error with the full exception text.
/// </summary>
public class FirstShowPlayerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetGameObjectPosition", SetGameObjectPosition),
			new LuaMethod("Show", Show),
			new LuaMethod("LoadModel", LoadModel),
			new LuaMethod("LoadPlayer", LoadPlayer),
			new LuaMethod("UpdateEquipments", UpdateEquipments),
			new LuaMethod("ClickRotationModel", ClickRotationModel),
			new LuaMethod("StartLastDown", StartLastDown),
			new LuaMethod("EndLastDown", EndLastDown),
			new LuaMethod("PlayFirstShowAnim", PlayFirstShowAnim),
			new LuaMethod("Update", Update),
			new LuaMethod("UpdateRenderQueue", UpdateRenderQueue),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("New", _CreateFirstShowPlayer),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("anchorObjectPosition", get_anchorObjectPosition, set_anchorObjectPosition),
			new LuaField("IsModelHide", get_IsModelHide, null),
			new LuaField("ModelName", get_ModelName, null),
		};

		// EvteVex.Player is registered as the base type, so Lua lookups that miss here fall back
		// to Player's bound members.
		LuaScriptMgr.RegisterLib(L, "EvteVex.FirstShowPlayer", typeof(EvteVex.FirstShowPlayer), regs, fields, typeof(EvteVex.Player));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFirstShowPlayer(IntPtr L)
	{
		// New is called with dot syntax, so no instance sits in slot 1. Its three arguments
		// therefore start at index 1: a number, a boolean and a GameObject.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			// The cast truncates the Lua double toward zero, so 4.8 becomes 4.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			// GetUnityObject is given the expected type so that the third argument is read as a
			// UnityEngine.GameObject.
			GameObject arg2 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			EvteVex.FirstShowPlayer obj = new EvteVex.FirstShowPlayer(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FirstShowPlayer.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
        LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_anchorObjectPosition(IntPtr L)
	{
		// Slot 1 holds the value being indexed; when it yields null, the branch below reports an
		// error instead of dereferencing it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)o;

		if (obj == null)
		{
			// A table in slot 1 means the member was looked up on a table rather than on a bound
			// instance, so the message reports an unknown member. Any other null case gets the
			// nil-index message.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name anchorObjectPosition");
			}	
			else
			{
				LuaDLL.luaL_error(L, "attempt to index anchorObjectPosition on a nil value");
			}
			// Returning 0 pushes nothing back to Lua for this access.
			return 0;
		}
        LuaScriptMgr.Push(L, obj.anchorObjectPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsModelHide(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsModelHide");
			}	
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsModelHide on a nil value");
			}
			return 0;
		}
        // IsModelHide and ModelName have no setters registered, so their getters are the only Lua
        // access to them.
        LuaScriptMgr.Push(L, obj.IsModelHide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ModelName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ModelName");
			}	
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ModelName on a nil value");
			}
			return 0;
		}
        LuaScriptMgr.Push(L, obj.ModelName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_anchorObjectPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name anchorObjectPosition");
			}	
			else
			{
				LuaDLL.luaL_error(L, "attempt to index anchorObjectPosition on a nil value");
			}
			return 0;
		}
        // During assignment the stack holds the object, the key and the new value, so the Vector3
        // is read from slot 3, not slot 2.
        obj.anchorObjectPosition = LuaScriptMgr.GetVector3(L, 3);
		// Returns 0 because an assignment leaves no value for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectPosition(IntPtr L)
	{
		try
		{
			// Two slots means the instance plus one argument, as in obj:SetGameObjectPosition(2).
			// A dot-syntax call that passes only the number has one slot and fails this check.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetGameObjectPosition(arg0);
			return 0;
		}
		catch (Exception e)
		{
			// The Lua error message is the exception's full ToString text, which includes its
			// stack trace.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			// GetBoolean reads slot 2 as the flag passed to Show.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.Show(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadModel(IntPtr L)
	{
		try
		{
			// LoadModel takes a number and then a string after the instance, so three slots are
			// expected in all.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.LoadModel(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadPlayer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.LoadPlayer(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateEquipments(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			// The Lua value in slot 2 is converted into an int array before UpdateEquipments
			// receives it.
			int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			obj.UpdateEquipments(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClickRotationModel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			// The Lua number is narrowed from double to float before the call.
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.ClickRotationModel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartLastDown(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			obj.StartLastDown();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndLastDown(IntPtr L)
	{
		try
		{
			// StartLastDown and EndLastDown are separate callbacks that each take only the
			// instance, and this wrapper keeps no state linking them.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			obj.EndLastDown();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayFirstShowAnim(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			obj.PlayFirstShowAnim();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			// The count of 2 makes obj:Update() with no value fail with a Lua error before any
			// conversion happens.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.Update(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateRenderQueue(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			obj.UpdateRenderQueue();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Dispose takes nothing beyond the instance, so any extra argument fails the count
			// check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.FirstShowPlayer obj = (EvteVex.FirstShowPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FirstShowPlayer");
			obj.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// GetClassType pushes this Type, which lets Lua obtain typeof(EvteVex.FirstShowPlayer).
	/// </summary>
	static Type classType = typeof(EvteVex.FirstShowPlayer);
}
