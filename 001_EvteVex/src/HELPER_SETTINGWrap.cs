/*
 * Exposes EvteVex.HELPER_SETTING to Lua scripts. Register builds a table of callable methods and a
 * table of named fields, then hands both to LuaScriptMgr.RegisterLib. Field accessors read the
 * target object from stack index 1, then either push the current value or overwrite it with the
 * value at index 3; they raise a Lua error when index 1 holds no object. Method wrappers check the
 * argument count, fetch self from index 1, convert the remaining Lua values to the C# parameter
 * types, call the real method and push any result. The only state kept here is the cached Type in
 * classType; all setting data lives on the HELPER_SETTING instances.
 */
using UnityEngine;
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Lua binding for EvteVex.HELPER_SETTING. Methods receive the Lua state L; a field getter or
/// setter finds the target object at stack index 1, and a method finds its self argument there too.
/// Each function returns how many values it pushed for Lua.
/// </summary>
public class HELPER_SETTINGWrap
{
	/// <summary>
	/// Must run against a Lua state before any script touches EvteVex.HELPER_SETTING. Until then,
	/// none of the names below exist on the Lua side.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code calls with the static callback that runs. "New" is
		// the only name that differs from its callback: it maps to _CreateHELPER_SETTING. Changing
		// a string here changes the Lua-visible API without touching the C# methods.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetCastSkillSequenc", SetCastSkillSequenc),
			new LuaMethod("GetCastSkillSequence", GetCastSkillSequence),
			new LuaMethod("GetCastSkillSequenceBySkillIndex", GetCastSkillSequenceBySkillIndex),
			new LuaMethod("SetInforms", SetInforms),
			new LuaMethod("GetInforms", GetInforms),
			new LuaMethod("Default", Default),
			new LuaMethod("Save", Save),
			new LuaMethod("Load", Load),
			new LuaMethod("New", _CreateHELPER_SETTING),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Every entry supplies both a getter and a setter, so each listed field is readable and
		// writable from Lua. Setters convert the incoming value in one of three ways: GetBoolean,
		// a byte cast of GetNumber, or GetArrayBool for autoPickupArray.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("autoPickupArray", get_autoPickupArray, set_autoPickupArray),
			new LuaField("reserv0", get_reserv0, set_reserv0),
			new LuaField("reserv1", get_reserv1, set_reserv1),
			new LuaField("reserv2", get_reserv2, set_reserv2),
			new LuaField("reserv3", get_reserv3, set_reserv3),
			new LuaField("reserv4", get_reserv4, set_reserv4),
			new LuaField("reserv5", get_reserv5, set_reserv5),
			new LuaField("AutoAcceptTeam", get_AutoAcceptTeam, set_AutoAcceptTeam),
			new LuaField("AutoAcceptTeamState", get_AutoAcceptTeamState, set_AutoAcceptTeamState),
			new LuaField("AutoAcceptFriend", get_AutoAcceptFriend, set_AutoAcceptFriend),
			new LuaField("AutoPickup", get_AutoPickup, set_AutoPickup),
			new LuaField("AutoPickupQuality", get_AutoPickupQuality, set_AutoPickupQuality),
			new LuaField("AutoArtifactSkill", get_AutoArtifactSkill, set_AutoArtifactSkill),
			new LuaField("AutoDecomposeQuality", get_AutoDecomposeQuality, set_AutoDecomposeQuality),
			new LuaField("AutoRevive", get_AutoRevive, set_AutoRevive),
			new LuaField("AutoInFB", get_AutoInFB, set_AutoInFB),
			new LuaField("AutoUseMedicine", get_AutoUseMedicine, set_AutoUseMedicine),
			new LuaField("AutoHPPercent", get_AutoHPPercent, set_AutoHPPercent),
			new LuaField("AutoMPPercent", get_AutoMPPercent, set_AutoMPPercent),
			new LuaField("AutoEquipSmelt", get_AutoEquipSmelt, set_AutoEquipSmelt),
			new LuaField("AutoAcceptGroup", get_AutoAcceptGroup, set_AutoAcceptGroup),
			new LuaField("AutoInviteTeam", get_AutoInviteTeam, set_AutoInviteTeam),
			new LuaField("AutoAcceptApplyTeam", get_AutoAcceptApplyTeam, set_AutoAcceptApplyTeam),
			new LuaField("Isverify", get_Isverify, set_Isverify),
		};

		// The library name string is the one scripts look up. typeof(System.Object) is passed as
		// the base type for this registration.
		LuaScriptMgr.RegisterLib(L, "EvteVex.HELPER_SETTING", typeof(EvteVex.HELPER_SETTING), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs HELPER_SETTING.New and accepts only the zero-argument form. New(1) makes lua_gettop
	/// return 1, which takes the error branch instead of building an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHELPER_SETTING(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			// The instance gets whatever defaults its own constructor sets; Default is not called
			// here.
			EvteVex.HELPER_SETTING obj = new EvteVex.HELPER_SETTING();
			// The new object is the single value returned to Lua, which is why 1 is returned next.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else 
		{
			// luaL_error raises a Lua error with this text, so the script sees a failed call to
			// New.
			LuaDLL.luaL_error(L, "invalid arguments to method: HELPER_SETTING.New");
		}
		// No values are reported to Lua on this path.
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of HELPER_SETTING as one value. The Type is taken from the cached
	/// classType field at the bottom of the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is a static field with an initializer, so it is set before this first read.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This is the getter shape that every get_ function below repeats. Index 1 must resolve to a
	/// HELPER_SETTING; otherwise a Lua error is raised whose text depends on what index 1 holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoPickupArray(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		// A null here means index 1 did not yield an object of this binding.
		if (obj == null)
		{
			// A plain table at index 1 gets the "unknown member name" message. Any other value,
			// nil included, gets the "attempt to index" message.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name autoPickupArray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index autoPickupArray on a nil value");
			}
		}

		// autoPickupArray is a bool array, so it goes through PushArray instead of Push and
		// reaches Lua as one array value.
		LuaScriptMgr.PushArray(L, obj.autoPickupArray);
		// One value is pushed: the field's content.
		return 1;
	}

	/// <summary>
	/// reserv0 follows the same index-1 check and error choice as get_autoPickupArray; only the
	/// field name in the messages differs. Its setter fills it from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reserv0(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv0");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv0 on a nil value");
			}
		}

		// The field value is pushed as the getter's single result.
		LuaScriptMgr.Push(L, obj.reserv0);
		return 1;
	}

	/// <summary>
	/// Reads reserv1 with the same object check as the other getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reserv1(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.reserv1);
		return 1;
	}

	/// <summary>
	/// Reads reserv2; its setter pairs it with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reserv2(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.reserv2);
		return 1;
	}

	/// <summary>
	/// Reads reserv3 under the same error rules.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reserv3(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.reserv3);
		return 1;
	}

	/// <summary>
	/// Reads reserv4 under the same error rules.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reserv4(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv4 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.reserv4);
		return 1;
	}

	/// <summary>
	/// Reads reserv5, the last of the reserv fields registered in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reserv5(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.reserv5);
		return 1;
	}

	/// <summary>
	/// Reads AutoAcceptTeam; its setter fills it from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoAcceptTeam(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptTeam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoAcceptTeam);
		return 1;
	}

	/// <summary>
	/// Reads AutoAcceptTeamState. Unlike AutoAcceptTeam, its setter fills it from a number narrowed
	/// to a byte, so Lua gets a number here rather than a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoAcceptTeamState(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptTeamState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptTeamState on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoAcceptTeamState);
		return 1;
	}

	/// <summary>
	/// Reads AutoAcceptFriend, which is also set through the numeric byte conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoAcceptFriend(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptFriend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptFriend on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoAcceptFriend);
		return 1;
	}

	/// <summary>
	/// Reads AutoPickup, the boolean switch. The separate autoPickupArray field has its own
	/// accessors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoPickup(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoPickup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoPickup on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoPickup);
		return 1;
	}

	/// <summary>
	/// Reads AutoPickupQuality, which is set through a byte conversion of a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoPickupQuality(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoPickupQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoPickupQuality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoPickupQuality);
		return 1;
	}

	/// <summary>
	/// Reads AutoArtifactSkill, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoArtifactSkill(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoArtifactSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoArtifactSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoArtifactSkill);
		return 1;
	}

	/// <summary>
	/// Reads AutoDecomposeQuality, set through a byte conversion of a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoDecomposeQuality(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoDecomposeQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoDecomposeQuality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoDecomposeQuality);
		return 1;
	}

	/// <summary>
	/// Reads AutoRevive, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoRevive(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoRevive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoRevive on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoRevive);
		return 1;
	}

	/// <summary>
	/// Reads AutoInFB, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoInFB(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoInFB");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoInFB on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoInFB);
		return 1;
	}

	/// <summary>
	/// Reads AutoUseMedicine, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoUseMedicine(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoUseMedicine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoUseMedicine on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoUseMedicine);
		return 1;
	}

	/// <summary>
	/// Reads AutoHPPercent, which holds whatever number its setter last stored after the byte
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoHPPercent(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoHPPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoHPPercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoHPPercent);
		return 1;
	}

	/// <summary>
	/// Reads AutoMPPercent, which holds whatever number its setter last stored after the byte
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoMPPercent(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoMPPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoMPPercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoMPPercent);
		return 1;
	}

	/// <summary>
	/// Reads AutoEquipSmelt. It is numeric rather than boolean: its setter narrows the value to a
	/// byte.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoEquipSmelt(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoEquipSmelt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoEquipSmelt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoEquipSmelt);
		return 1;
	}

	/// <summary>
	/// Reads AutoAcceptGroup, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoAcceptGroup(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptGroup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptGroup on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoAcceptGroup);
		return 1;
	}

	/// <summary>
	/// Reads AutoInviteTeam, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoInviteTeam(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoInviteTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoInviteTeam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoInviteTeam);
		return 1;
	}

	/// <summary>
	/// Reads AutoAcceptApplyTeam, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoAcceptApplyTeam(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptApplyTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptApplyTeam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoAcceptApplyTeam);
		return 1;
	}

	/// <summary>
	/// Reads Isverify, the last field getter, set from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Isverify(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Isverify");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Isverify on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Isverify);
		return 1;
	}

	/// <summary>
	/// This is the setter shape that every set_ function below repeats. It runs the same index-1
	/// check as the getters, then reads the new value from index 3 and leaves index 2 unread.
	/// Nothing is pushed, so 0 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoPickupArray(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name autoPickupArray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index autoPickupArray on a nil value");
			}
		}

		// GetArrayBool converts the value at index 3 into a bool array. The array is assigned to
		// the field, replacing the previous reference rather than merging element by element.
		obj.autoPickupArray = LuaScriptMgr.GetArrayBool(L, 3);
		// Setters return no values to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reserv0(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv0");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv0 on a nil value");
			}
		}

		// GetBoolean reads index 3 as a bool, and the result is stored directly.
		obj.reserv0 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reserv1(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv1 on a nil value");
			}
		}

		// Same boolean read from index 3 as set_reserv0.
		obj.reserv1 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reserv2(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv2 on a nil value");
			}
		}

		// Same boolean read from index 3.
		obj.reserv2 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reserv3(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv3 on a nil value");
			}
		}

		// Same boolean read from index 3.
		obj.reserv3 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reserv4(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv4 on a nil value");
			}
		}

		// Same boolean read from index 3.
		obj.reserv4 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reserv5(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reserv5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reserv5 on a nil value");
			}
		}

		// Same boolean read from index 3.
		obj.reserv5 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoAcceptTeam(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptTeam on a nil value");
			}
		}

		// Stores a boolean from index 3. This is separate from AutoAcceptTeamState, which the next
		// setter fills numerically.
		obj.AutoAcceptTeam = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoAcceptTeamState(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptTeamState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptTeamState on a nil value");
			}
		}

		// The Lua number arrives as a double, and the System.Byte cast drops the fraction, so 3.8
		// is stored as 3. Values outside 0 to 255, such as 300 or -1, cannot be represented in a
		// byte and are not clamped here.
		obj.AutoAcceptTeamState = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoAcceptFriend(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptFriend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptFriend on a nil value");
			}
		}

		// Same byte narrowing as AutoAcceptTeamState: 1.0 becomes 1, and no range check is made
		// before the cast.
		obj.AutoAcceptFriend = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoPickup(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoPickup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoPickup on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoPickup = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoPickupQuality(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoPickupQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoPickupQuality on a nil value");
			}
		}

		// Narrowed to a byte with the fraction dropped, e.g. 2.5 becomes 2. Nothing checks the
		// value against a list of allowed qualities.
		obj.AutoPickupQuality = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoArtifactSkill(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoArtifactSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoArtifactSkill on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoArtifactSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoDecomposeQuality(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoDecomposeQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoDecomposeQuality on a nil value");
			}
		}

		// Same byte narrowing as AutoPickupQuality.
		obj.AutoDecomposeQuality = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoRevive(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoRevive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoRevive on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoRevive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoInFB(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoInFB");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoInFB on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoInFB = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoUseMedicine(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoUseMedicine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoUseMedicine on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoUseMedicine = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoHPPercent(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoHPPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoHPPercent on a nil value");
			}
		}

		// The only limit applied is the byte conversion; nothing limits the value to 0..100. A
		// script passing 150 stores 150, because it fits in a byte.
		obj.AutoHPPercent = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoMPPercent(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoMPPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoMPPercent on a nil value");
			}
		}

		// Same narrowing as AutoHPPercent, with no check against 100.
		obj.AutoMPPercent = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoEquipSmelt(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoEquipSmelt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoEquipSmelt on a nil value");
			}
		}

		// Numeric field narrowed to a byte, even though its name reads like a switch.
		obj.AutoEquipSmelt = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoAcceptGroup(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptGroup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptGroup on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoAcceptGroup = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoInviteTeam(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoInviteTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoInviteTeam on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoInviteTeam = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoAcceptApplyTeam(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoAcceptApplyTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoAcceptApplyTeam on a nil value");
			}
		}

		// Stores a boolean from index 3.
		obj.AutoAcceptApplyTeam = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Isverify(IntPtr L)
	{
		EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Isverify");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Isverify on a nil value");
			}
		}

		// Stores a boolean from index 3; this is the last field setter.
		obj.Isverify = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Lua calls this as obj:SetCastSkillSequenc(a, b). CheckArgsCount counts self, so exactly 3
	/// stack slots are required and a missing or extra argument fails before the object is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCastSkillSequenc(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// GetNetObjectSelf fetches the receiver from index 1 and is passed the type name
			// string.
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			// Lua numbers are doubles; the int cast drops the fraction, so 2.7 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// This value is narrowed to a short, whose range is -32768 to 32767. A value such as
			// 40000 is not checked here before the cast.
			short arg1 = (short)LuaScriptMgr.GetNumber(L, 3);
			obj.SetCastSkillSequenc(arg0, arg1);
			// The wrapped method returns nothing, so no values go back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			// Any exception, from argument conversion or from the call itself, is turned into a
			// Lua error. The text is e.ToString(), which includes the exception type, message and
			// stack trace.
			LuaDLL.luaL_error(L, e.ToString());
			// The delegate signature requires an int; 0 means no results.
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCastSkillSequence(IntPtr L)
	{
		try
		{
			// Only self is allowed; obj:GetCastSkillSequence(1) fails the count check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			// The Int16 array returned by the object is pushed with PushArray as one Lua value.
			System.Int16[] o = obj.GetCastSkillSequence();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCastSkillSequenceBySkillIndex(IntPtr L)
	{
		try
		{
			// Needs self plus one index argument.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			// The index is truncated to int, so 1.9 becomes 1. Any bounds handling happens inside
			// the object's own method.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.GetCastSkillSequenceBySkillIndex(arg0);
			// The int result reaches Lua as a number.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInforms(IntPtr L)
	{
		try
		{
			// Needs self plus two arguments: an int slot and a long value.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The second argument is read with GetLong instead of GetNumber, matching the long
			// parameter of SetInforms.
			long arg1 = (long)LuaScriptMgr.GetLong(L, 3);
			obj.SetInforms(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInforms(IntPtr L)
	{
		try
		{
			// Only self is allowed.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			// The Int64 array is pushed as one value through PushArray.
			System.Int64[] o = obj.GetInforms();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Default(IntPtr L)
	{
		try
		{
			// Only self is allowed; calling obj:Default(x) fails the count check. Default takes no
			// arguments and pushes nothing.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			obj.Default();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Save(IntPtr L)
	{
		try
		{
			// Needs self plus a BinaryWriter at index 2. GetNetObject is given
			// typeof(BinaryWriter) as the expected type for that slot.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
			// The bool result of Save is pushed so the script can check it.
			bool o = obj.Save(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		try
		{
			// Needs self plus a BinaryReader at index 2, mirroring Save.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.HELPER_SETTING obj = (EvteVex.HELPER_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "HELPER_SETTING");
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryReader));
			// The bool result of Load is pushed as the call's single return value.
			bool o = obj.Load(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// Failures while reading become Lua errors with the full exception text, the same as
			// in the other wrappers.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The cached Type that GetClassType pushes. It must stay typeof(EvteVex.HELPER_SETTING) to
	/// agree with the type given to RegisterLib.
	/// </summary>
	static Type classType = typeof(EvteVex.HELPER_SETTING);
}
