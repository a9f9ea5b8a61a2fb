/*
 * Exposes DFSkill.SkillSection to Lua. Register builds a table of method callbacks and a table of
 * field getter/setter pairs, then hands both to LuaScriptMgr.RegisterLib under the name
 * DFSkill.SkillSection. Each callback receives the Lua state pointer, reads its inputs from the
 * Lua stack, calls or touches the C# object, pushes any result and returns how many values it
 * pushed. Field accessors take the instance from stack index 1 and, for writes, the new value from
 * index 3. Method wrappers check the argument count, fetch self at index 1 and turn any thrown
 * exception into a Lua error. The only state shared between calls is the static classType field
 * here and the static mArgs array on SkillSection.
 */
using System;
using LuaInterface;
using EvteVex;

public class DFSkill_SkillSectionWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses DFSkill.SkillSection. The Lua-side
	/// strings in these tables are what scripts call, so renaming an entry breaks scripts even if
	/// the C# method keeps its name.
	/// </summary>
	public static void Register (IntPtr L)
	{
		// Method table: each entry maps a Lua name to a static callback below. New is the
		// constructor, GetClassType returns the System.Type, and every other entry forwards to the
		// same-named instance method on SkillSection.
		LuaMethod[] _regs = new LuaMethod[] {
			new LuaMethod ("GetRange", GetRange),
			new LuaMethod ("GetParameter", GetParameter),
			new LuaMethod ("GetParameter2", GetParameter2),
			new LuaMethod ("GetMaxCount", GetMaxCount),
			new LuaMethod ("SetSkillIdAndSecId", SetSkillIdAndSecId),
			new LuaMethod ("SetSkillMotion", SetSkillMotion),
			new LuaMethod ("SetMotionOnMount", SetMotionOnMount),
			new LuaMethod ("SetMotionOnTransform", SetMotionOnTransform),
			new LuaMethod ("SetSkillActLockTime", SetSkillActLockTime),
			new LuaMethod ("SetSkillAttackTiime", SetSkillAttackTiime),
			new LuaMethod ("SetTarget", SetTarget),
			new LuaMethod ("SetMoveType", SetMoveType),
			new LuaMethod ("SetTimeType", SetTimeType),
			new LuaMethod ("SetSubType", SetSubType),
			new LuaMethod ("SetMoveParam", SetMoveParam),
			new LuaMethod ("SetRange", SetRange),
			new LuaMethod ("IsMoveAble", IsMoveAble),
			new LuaMethod ("IsRequireInput", IsRequireInput),
			new LuaMethod ("SetIcon", SetIcon),
			new LuaMethod ("SetIconExt", SetIconExt),
			new LuaMethod ("SetFlyParam", SetFlyParam),
			new LuaMethod ("SetParameter", SetParameter),
			new LuaMethod ("SetParameter2", SetParameter2),
			new LuaMethod ("SetHaveWarning", SetHaveWarning),
			new LuaMethod ("CanExec", CanExec),
			new LuaMethod ("SetIsMixable", SetIsMixable),
			new LuaMethod ("New", _CreateDFSkill_SkillSection),
			new LuaMethod ("GetClassType", GetClassType),
		};

		// Field table: each pair serves reads and assignments of obj.name from Lua. mArgs is
		// static on SkillSection, so its pair ignores any instance and reads or writes one array
		// shared by every section.
		LuaField[] _fields = new LuaField[] {
			new LuaField ("mSkillId", get_mSkillId, set_mSkillId),
			new LuaField ("mSectionId", get_mSectionId, set_mSectionId),
			new LuaField ("motion", get_motion, set_motion),
			new LuaField ("motion_on_mount", get_motion_on_mount, set_motion_on_mount),
			new LuaField ("motion_on_transform", get_motion_on_transform, set_motion_on_transform),
			new LuaField ("act_lock_time", get_act_lock_time, set_act_lock_time),
			new LuaField ("attack_time", get_attack_time, set_attack_time),
			new LuaField ("target_type", get_target_type, set_target_type),
			new LuaField ("move_type", get_move_type, set_move_type),
			new LuaField ("time_type", get_time_type, set_time_type),
			new LuaField ("sub_type", get_sub_type, set_sub_type),
			new LuaField ("moveParam", get_moveParam, set_moveParam),
			new LuaField ("range", get_range, set_range),
			new LuaField ("isMovable", get_isMovable, set_isMovable),
			new LuaField ("requireInput", get_requireInput, set_requireInput),
			new LuaField ("icon", get_icon, set_icon),
			new LuaField ("iconExt", get_iconExt, set_iconExt),
			new LuaField ("flyParam", get_flyParam, set_flyParam),
			new LuaField ("parameter", get_parameter, set_parameter),
			new LuaField ("parameter2", get_parameter2, set_parameter2),
			new LuaField ("isMixable", get_isMixable, set_isMixable),
			new LuaField ("haveWarning", get_haveWarning, set_haveWarning),
			new LuaField ("mArgs", get_mArgs, set_mArgs),
		};

		// Registers both tables under the Lua name DFSkill.SkillSection, with System.Object given
		// as the base type. This string must match the class name every method wrapper passes to
		// GetNetObjectSelf.
		LuaScriptMgr.RegisterLib(L, "DFSkill.SkillSection", typeof(DFSkill.SkillSection), _regs, _fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs DFSkill.SkillSection.New. Only the zero-argument form is supported: New() pushes a
	/// fresh instance and returns 1, while any call that leaves values on the stack raises a Lua
	/// error rather than ignoring them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDFSkill_SkillSection(IntPtr L)
	{
		// lua_gettop counts every value passed. A colon call such as DFSkill.SkillSection:New()
		// passes the receiver as an extra argument, so it counts 1 and lands in the error branch.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			DFSkill.SkillSection obj = new DFSkill.SkillSection();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Under Lua's C API rules, luaL_error raises a Lua error and does not return, so the
			// following return only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: DFSkill.SkillSection.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the Type held in the static classType field. It reads nothing from the stack, so any
	/// arguments are ignored, and exactly one value is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType (IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern used by every instance field below: fetch the wrapped object at stack index
	/// 1, raise a descriptive Lua error if none was found, then push the field's current value and
	/// return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSkillId (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		// A null result gets one of two messages. A Lua table at index 1 reports an unknown
		// member, and any other type, including nil, reports indexing a nil value.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSkillId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSkillId on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error does not return; the int id reaches
		// Lua as a number.
		LuaScriptMgr.Push(L, obj.mSkillId);
		return 1;
	}

	/// <summary>
	/// set_mSectionId and SetSkillIdAndSecId both store the section id through an sbyte cast. A
	/// value written from Lua therefore reads back within -128 to 127.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSectionId (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSectionId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSectionId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mSectionId);
		return 1;
	}

	/// <summary>
	/// Reads only the plain motion name. motion_on_mount and motion_on_transform are separate
	/// fields with their own accessors, so setting one never changes the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_motion (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name motion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index motion on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.motion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_motion_on_mount (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name motion_on_mount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index motion_on_mount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.motion_on_mount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_motion_on_transform (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name motion_on_transform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index motion_on_transform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.motion_on_transform);
		return 1;
	}

	/// <summary>
	/// The setters store this time through an int cast, so a script that assigned 1.5 reads back 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_act_lock_time (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name act_lock_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index act_lock_time on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.act_lock_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attack_time (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attack_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attack_time on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.attack_time);
		return 1;
	}

	/// <summary>
	/// target_type, move_type, time_type and sub_type are all written through sbyte casts in both
	/// their setters and their Set methods. Values written from Lua therefore read back within -128
	/// to 127.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_target_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name target_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index target_type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.target_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_move_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name move_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index move_type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.move_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name time_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time_type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.time_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sub_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sub_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sub_type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sub_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_moveParam (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveParam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.moveParam);
		return 1;
	}

	/// <summary>
	/// Reads the range field directly. The GetRange method wrapper goes through SkillSection's own
	/// GetRange method instead of reading this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_range (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name range");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index range on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.range);
		return 1;
	}

	/// <summary>
	/// Pushed as a Lua boolean. The similarly named IsMoveAble wrapper does the opposite direction:
	/// it passes a bool in and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isMovable (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isMovable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isMovable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isMovable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_requireInput (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name requireInput");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index requireInput on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.requireInput);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iconExt (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name iconExt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index iconExt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.iconExt);
		return 1;
	}

	/// <summary>
	/// flyParam is written through a float cast, so a stored 0.1 can read back as about 0.100000001
	/// once widened to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flyParam (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name flyParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index flyParam on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.flyParam);
		return 1;
	}

	/// <summary>
	/// parameter and parameter2 are independent int fields. The GetParameter and GetParameter2
	/// wrappers call SkillSection's methods rather than reading these fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_parameter (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parameter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parameter on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.parameter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_parameter2 (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parameter2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parameter2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.parameter2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isMixable (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isMixable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isMixable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isMixable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haveWarning (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name haveWarning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index haveWarning on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.haveWarning);
		return 1;
	}

	/// <summary>
	/// mArgs is static, so no instance is fetched and no null check runs. Every section reads the
	/// same array, which PushArray hands to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mArgs (IntPtr L)
	{
		LuaScriptMgr.PushArray(L, DFSkill.SkillSection.mArgs);
		return 1;
	}

	/// <summary>
	/// Setter pattern for every instance field below. Assignment calls place the object at index 1,
	/// the key at 2 and the new value at 3, so the value is read from index 3 and nothing is pushed
	/// (return 0).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSkillId (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSkillId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSkillId on a nil value");
			}
		}

		// GetNumber yields a double, and the cast truncates toward zero: 12.9 stores 12, -3.7
		// stores -3. Values beyond the int range give an unspecified result in C#'s default
		// unchecked context.
		obj.mSkillId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSectionId (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSectionId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSectionId on a nil value");
			}
		}

		// sbyte holds only -128 to 127. For example, 7.8 stores 7, while 200 is out of range and
		// yields an unspecified value, so larger section ids cannot round-trip.
		obj.mSectionId = (sbyte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_motion (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name motion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index motion on a nil value");
			}
		}

		// Direct assignment reads the string with GetString, while the SetSkillMotion wrapper
		// reads its argument with GetLuaString.
		obj.motion = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_motion_on_mount (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name motion_on_mount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index motion_on_mount on a nil value");
			}
		}

		obj.motion_on_mount = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_motion_on_transform (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name motion_on_transform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index motion_on_transform on a nil value");
			}
		}

		obj.motion_on_transform = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_act_lock_time (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name act_lock_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index act_lock_time on a nil value");
			}
		}

		// Fractions are dropped by the int cast: assigning 250.6 stores 250.
		obj.act_lock_time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attack_time (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attack_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attack_time on a nil value");
			}
		}

		obj.attack_time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_target_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name target_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index target_type on a nil value");
			}
		}

		// target_type follows the same sbyte range rule as mSectionId: 3 stores 3, -1 stores -1,
		// and 128 falls outside the range.
		obj.target_type = (sbyte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_move_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name move_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index move_type on a nil value");
			}
		}

		obj.move_type = (sbyte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name time_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time_type on a nil value");
			}
		}

		obj.time_type = (sbyte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sub_type (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sub_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sub_type on a nil value");
			}
		}

		obj.sub_type = (sbyte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_moveParam (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveParam on a nil value");
			}
		}

		// Truncated like the other int fields. There is no clamp, so a negative value such as -5
		// is stored as given.
		obj.moveParam = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_range (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name range");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index range on a nil value");
			}
		}

		obj.range = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isMovable (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isMovable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isMovable on a nil value");
			}
		}

		// Reads the new flag from index 3. The IsMoveAble wrapper passes the same kind of flag to
		// SkillSection from index 2 instead.
		obj.isMovable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_requireInput (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name requireInput");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index requireInput on a nil value");
			}
		}

		obj.requireInput = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		// icon and iconExt are separate strings, so writing one through its setter does not touch
		// the other.
		obj.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iconExt (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name iconExt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index iconExt on a nil value");
			}
		}

		obj.iconExt = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flyParam (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name flyParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index flyParam on a nil value");
			}
		}

		// A double to float conversion rounds to the nearest single: 0.1 becomes about
		// 0.100000001, and magnitudes past roughly 3.4e38 become infinity.
		obj.flyParam = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_parameter (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parameter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parameter on a nil value");
			}
		}

		// Same truncation as the other int fields: 4.99 stores 4.
		obj.parameter = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_parameter2 (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parameter2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parameter2 on a nil value");
			}
		}

		obj.parameter2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isMixable (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isMixable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isMixable on a nil value");
			}
		}

		obj.isMixable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haveWarning (IntPtr L)
	{
		DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name haveWarning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index haveWarning on a nil value");
			}
		}

		obj.haveWarning = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the static array for every section at once; no instance at index 1 is fetched or
	/// checked. GetArrayObject converts the Lua value at index 3 into an EvteVex.LuaNumArg array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mArgs (IntPtr L)
	{
		DFSkill.SkillSection.mArgs = LuaScriptMgr.GetArrayObject<EvteVex.LuaNumArg>(L, 3);
		return 0;
	}

	/// <summary>
	/// Method-wrapper pattern used from here on. CheckArgsCount counts self, GetNetObjectSelf
	/// fetches the receiver by the registered class name, and the result is pushed with 1 returned.
	/// Any exception thrown along the way, including one from GetRange itself, is caught and raised
	/// as a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRange(IntPtr L)
	{
		try
		{
			// obj:GetRange() supplies exactly 1 value (self). A dot call such as obj.GetRange()
			// supplies none and does not match the expected count.
			LuaScriptMgr.CheckArgsCount(L, 1);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			int o = obj.GetRange();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// e.ToString() carries the exception type, message and .NET stack trace into the Lua
			// error text, which helps trace failures raised inside SkillSection.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as GetRange; the int comes from SkillSection.GetParameter, not from the parameter
	/// field accessor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetParameter(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			int o = obj.GetParameter();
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
	static int GetParameter2(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			int o = obj.GetParameter2();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as GetRange; the count comes from SkillSection.GetMaxCount and reaches Lua as a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxCount(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			int o = obj.GetMaxCount();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Expects three stack values: self, the skill id and the section id, as in
	/// obj:SetSkillIdAndSecId(1001, 2). The id is truncated to int and the section id to sbyte,
	/// matching the mSkillId and mSectionId setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillIdAndSecId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			// Arguments are read from index 2 onward because index 1 holds self.
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.SByte arg1 = (sbyte)LuaScriptMgr.GetNumber(L, 3);
			obj.SetSkillIdAndSecId(arg0,arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes two stack values: self, and the motion name at index 2. The name is passed to
	/// SkillSection.SetSkillMotion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillMotion(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetSkillMotion(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as SetSkillMotion, but the string goes to SetMotionOnMount, so the plain motion
	/// is left alone.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMotionOnMount(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetMotionOnMount(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape again, forwarding the string to SetMotionOnTransform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMotionOnTransform(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetMotionOnTransform(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same truncation as set_act_lock_time: obj:SetSkillActLockTime(300.9) passes 300.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillActLockTime(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetSkillActLockTime(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua name keeps the C# method's spelling, so scripts must call SetSkillAttackTiime
	/// exactly as written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillAttackTiime(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetSkillAttackTiime(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Casts to sbyte before calling, so the -128 to 127 range applies. SetMoveType, SetTimeType
	/// and SetSubType below follow the same rule.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.SByte arg0 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
			obj.SetTarget(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMoveType(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.SByte arg0 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
			obj.SetMoveType(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeType(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.SByte arg0 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
			obj.SetTimeType(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSubType(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.SByte arg0 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
			obj.SetSubType(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// int argument, truncated toward zero before it reaches SkillSection.SetMoveParam.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMoveParam(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetMoveParam(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// int argument. It pairs with GetRange above, which also exchanges an int with the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRange(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetRange(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// This wrapper passes a bool from index 2 into obj.IsMoveAble and pushes nothing, so a script
	/// calling it gets no return values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMoveAble(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.IsMoveAble(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as IsMoveAble: the bool goes in and nothing comes back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRequireInput(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.IsRequireInput(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes two stack values: self, and the icon string at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIcon(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetIcon(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same shape as SetIcon, for the separate iconExt string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconExt(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetIconExt(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same float rounding as set_flyParam before the value reaches SetFlyParam.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFlyParam(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.SetFlyParam(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// int argument with the usual truncation, so 7.5 passes 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParameter(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetParameter(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same as SetParameter but forwards to SetParameter2; the two values are independent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParameter2(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetParameter2(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes two stack values: self, and a bool at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHaveWarning(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetHaveWarning(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes one stack value (self) and returns one Lua boolean, computed by SkillSection.CanExec.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanExec(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			bool o = obj.CanExec();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes two stack values: self, and the flag at index 2. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIsMixable(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DFSkill.SkillSection obj = (DFSkill.SkillSection)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillSection");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetIsMixable(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Cached Type object pushed by GetClassType. It is set once by the static initializer and
	/// shared by every Lua state that uses this wrapper.
	/// </summary>
	static Type classType = typeof(DFSkill.SkillSection);
}
