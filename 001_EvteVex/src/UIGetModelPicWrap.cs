/*
 * Exposes the EvteVex.UIGetModelPic component to Lua scripts under the name
 * "EvteVex.UIGetModelPic". Register gathers named method callbacks and field getter/setter pairs
 * and hands them to LuaScriptMgr.RegisterLib, with MonoBehaviour as the base type. Field accessors
 * look up the target with GetLuaObject and raise a Lua error themselves when it is missing. Method
 * callbacks resolve self with GetUnityObjectSelf and turn any thrown exception into a Lua error.
 * The only shared state is the static classType, which GetClassType hands back to Lua.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Lua binding for EvteVex.UIGetModelPic. Each callback checks its argument count, converts the
/// Lua arguments, forwards to the component and returns how many values it pushed.
/// </summary>
public class UIGetModelPicWrap
{
    /// <summary>
    /// Builds the method and field tables for the bound type in one call. Lua code can only reach
    /// these members by name after this has run against the given state.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each entry maps a Lua-visible name to a static callback. "New" is routed to a callback
        // that always errors, so Lua cannot construct the component. "__eq" installs Lua_Eq as the
        // equality metamethod for wrapped instances.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("OnModelDestroy", OnModelDestroy),
            new LuaMethod("CameraPhoto", CameraPhoto),
            new LuaMethod("SetModelObjectRotation", SetModelObjectRotation),
            new LuaMethod("SetRotation", SetRotation),
            new LuaMethod("MountCameraMorePhoto", MountCameraMorePhoto),
            new LuaMethod("CameraMorePhoto", CameraMorePhoto),
            new LuaMethod("SetCameraAndPlane", SetCameraAndPlane),
            new LuaMethod("SetCamera", SetCamera),
            new LuaMethod("UpdateEquipments", UpdateEquipments),
            new LuaMethod("Update", Update),
            new LuaMethod("PlaySkillAnimation", PlaySkillAnimation),
            new LuaMethod("SyncDemoPlayer", SyncDemoPlayer),
            new LuaMethod("ClickRotationModel", ClickRotationModel),
            new LuaMethod("DemoUpdate", DemoUpdate),
            new LuaMethod("PlayIdleAnimation", PlayIdleAnimation),
            new LuaMethod("PlayNpcAnimation", PlayNpcAnimation),
            new LuaMethod("New", _CreateUIGetModelPic),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };
        // Getters receive the object at stack index 1 and the key at index 2. Setters follow the
        // standard Lua __newindex layout of (object, key, value), so the new value sits at index
        // 3.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("PicX", get_PicX, set_PicX),
            new LuaField("PicY", get_PicY, set_PicY),
            new LuaField("ModelName", get_ModelName, set_ModelName),
            new LuaField("mScale", get_mScale, set_mScale),
        };

        // Passing MonoBehaviour as the base type lets Lua treat instances as that Unity type as
        // well as by their own name.
        LuaScriptMgr.RegisterLib(L, "EvteVex.UIGetModelPic", typeof(EvteVex.UIGetModelPic), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }

    /// <summary>
    /// The attribute marks the static method as callable from native Lua code, which AOT-compiled
    /// Unity builds need for delegates passed to native code.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUIGetModelPic(IntPtr L)
    {
        // In standard Lua, luaL_error does not return to its caller. The following return only
        // satisfies the int signature.
        LuaDLL.luaL_error(L, "UIGetModelPic class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the Type object held in classType, so Lua receives the same instance on every
        // call.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PicX(IntPtr L)
    {
        // GetLuaObject yields null when slot 1 does not map to a live bound object, for example
        // when Lua passed nil or a plain table.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			// The two messages separate indexing a table that lacks this member from indexing a
			// non-table such as nil. For example, calling get_PicX on a nil value produces the "on
			// a nil value" message.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name PicX");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index PicX on a nil value");
            }
		}
		
        // PicX is pushed as a Lua number, and the single returned value is reported by returning
        // 1.
        LuaScriptMgr.Push(L, obj.PicX);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PicY(IntPtr L)
    {
        // Same lookup and error split as get_PicX, applied to PicY.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name PicY");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index PicY on a nil value");
            }
		}
		
        LuaScriptMgr.Push(L, obj.PicY);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ModelName(IntPtr L)
    {
        // Same lookup and error split as get_PicX, applied to ModelName. The string is pushed as a
        // Lua string.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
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
		}
		
        LuaScriptMgr.Push(L, obj.ModelName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mScale(IntPtr L)
    {
        // Same lookup and error split as get_PicX, applied to the float mScale.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mScale");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mScale on a nil value");
            }
		}
		
        LuaScriptMgr.Push(L, obj.mScale);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PicX(IntPtr L)
    {
        // Setter counterpart to get_PicX. It uses the same error split when the object at index 1
        // cannot be found.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name PicX");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index PicX on a nil value");
            }
		}
		
        // The Lua number is truncated toward zero by the int cast. For example, 3.7 becomes 3 and
        // -2.9 becomes -2.
        obj.PicX = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PicY(IntPtr L)
    {
        // Same lookup as set_PicX. The value is again taken from index 3 and truncated to int.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name PicY");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index PicY on a nil value");
            }
		}
		
        obj.PicY = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ModelName(IntPtr L)
    {
        // Same lookup as set_PicX, but the value at index 3 is read as a string.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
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
		}
		
        obj.ModelName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mScale(IntPtr L)
    {
        // Same lookup as set_PicX, but the value at index 3 is kept fractional.
        EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mScale");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mScale on a nil value");
            }
		}
		
        // Narrowing the Lua double to float can lose precision. For example, 0.1 is stored as the
        // nearest float, not the exact double.
        obj.mScale = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnModelDestroy(IntPtr L)
	{
		try
		{
			// The count includes self, so a colon call such as obj:OnModelDestroy() with no extra
			// arguments passes exactly one.
			LuaScriptMgr.CheckArgsCount(L, 1);
			// GetUnityObjectSelf takes the class name so that a wrong or missing self can be
			// reported against UIGetModelPic.
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			obj.OnModelDestroy();
			return 0;
		}
		catch(Exception e)
		{
			// Argument-count and conversion failures throw C# exceptions. Here they become a Lua
			// error carrying the full exception text, stack trace included.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CameraPhoto(IntPtr L)
	{
		try
		{
			// Nine slots means self plus eight parameters. Stack positions 2 through 9 map in
			// order to arg0 through arg7.
			LuaScriptMgr.CheckArgsCount(L, 9);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			// The first parameter must be a Unity GameObject; the numeric slots are truncated to
			// int and the others are read as Lua strings.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			string arg5 = LuaScriptMgr.GetLuaString(L, 7);
			string arg6 = LuaScriptMgr.GetLuaString(L, 8);
			int arg7 = (int)LuaScriptMgr.GetNumber(L, 9);
			obj.CameraPhoto(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelObjectRotation(IntPtr L)
	{
		try
		{
			// Self plus two parameters. The first parameter is truncated to int, and the second
			// keeps its fraction as a float.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.SetModelObjectRotation(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation(IntPtr L)
	{
		try
		{
			// Same argument layout as SetModelObjectRotation: self, an int, then a float.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.SetRotation(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MountCameraMorePhoto(IntPtr L)
	{
		try
		{
			// Self plus three parameters: a Lua array read into a UIModelInfo array, a string, and
			// an int.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			EvteVex.UIModelInfo[] arg0 = LuaScriptMgr.GetArrayObject<EvteVex.UIModelInfo>(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.MountCameraMorePhoto(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CameraMorePhoto(IntPtr L)
	{
		try
		{
			// Same three-parameter layout as MountCameraMorePhoto, forwarded to CameraMorePhoto
			// instead.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			EvteVex.UIModelInfo[] arg0 = LuaScriptMgr.GetArrayObject<EvteVex.UIModelInfo>(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.CameraMorePhoto(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraAndPlane(IntPtr L)
	{
		try
		{
			// Only self is expected, so any extra argument fails the count check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			obj.SetCameraAndPlane();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamera(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			// Slot 2 is read as a Vector3 and slot 3 as a float.
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.SetCamera(arg0, arg1);
			return 0;
		}
		catch(Exception e)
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
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			// The Lua array at slot 2 is converted into an int array before being forwarded.
			int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			obj.UpdateEquipments(arg0);
			return 0;
		}
		catch(Exception e)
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
			// Forwards to the component's own Update, so Lua can drive an update step directly.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			obj.Update();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySkillAnimation(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The only forwarded method with a result. Its float is pushed back, and the callback
			// returns 1 so Lua receives one value.
			float o = obj.PlaySkillAnimation(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncDemoPlayer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			obj.SyncDemoPlayer();
			return 0;
		}
		catch(Exception e)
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
			// Self, an int truncated from slot 2, and a float from slot 3.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.ClickRotationModel(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DemoUpdate(IntPtr L)
	{
		try
		{
			// Self plus one int, truncated from the Lua number in slot 2.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.DemoUpdate(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayIdleAnimation(IntPtr L)
	{
		try
		{
			// Self only. The component plays its idle animation with no further input.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			obj.PlayIdleAnimation();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayNpcAnimation(IntPtr L)
	{
		try
		{
			// Self only. This mirrors PlayIdleAnimation but forwards to PlayNpcAnimation.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.UIGetModelPic obj = (EvteVex.UIGetModelPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIGetModelPic");
			obj.PlayNpcAnimation();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);

			// The "as" casts give null for anything that is not a UnityEngine.Object, such as a
			// plain Lua table.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// This uses Unity's overloaded == rather than reference equality. A destroyed object
			// compares equal to null, so two destroyed components, or null and a destroyed one,
			// yield true.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Set once when the wrapper class is initialised and returned unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(EvteVex.UIGetModelPic);
}
