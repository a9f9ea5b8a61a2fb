/*
 * Exposes EvteVex.ResourceMan to Lua: Register collects the method callbacks and the property
 * accessors below and passes both tables to LuaScriptMgr.RegisterLib under one Lua class name.
 * Apart from New, GetClassType and the static MAIN_CAMERA_FILE getter, callbacks take the
 * ResourceMan instance from stack slot 1 and any further values from the slots after it. Method
 * callbacks first check the exact slot count, then call the matching ResourceMan member and turn
 * any exception into a Lua error carrying the full exception text. Property accessors skip that
 * check and raise a Lua error naming the member when slot 1 does not resolve to an instance.
 * Callbacks that accept a callback argument wrap a Lua function in a C# delegate so ResourceMan
 * can call back into Lua later.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Binds EvteVex.ResourceMan to Lua. Each static callback reads its arguments from the Lua stack
/// and returns the number of values it pushed back.
/// </summary>
public class ResourceManWrap
{
	/// <summary>
	/// Has to run on a Lua state before scripts there can use EvteVex.ResourceMan. The string
	/// literals are the names Lua code sees, so renaming a C# member or callback here does not
	/// rename it for Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback. The Lua name New maps to
		// _CreateResourceMan, and GetClassType hands back the .NET type object.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("WaitRes", WaitRes),
			new LuaMethod("WaitDependentRes", WaitDependentRes),
			new LuaMethod("MarkAlloc", MarkAlloc),
			new LuaMethod("MarkAllocDependent", MarkAllocDependent),
			new LuaMethod("MarkDelloc", MarkDelloc),
			new LuaMethod("MarkDellocDependent", MarkDellocDependent),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Init", Init),
			new LuaMethod("InitDependFile", InitDependFile),
			new LuaMethod("FindShader", FindShader),
			new LuaMethod("ReadGlobalFont", ReadGlobalFont),
			new LuaMethod("ReadGlobalAssets", ReadGlobalAssets),
			new LuaMethod("ClearUnloadTime", ClearUnloadTime),
			new LuaMethod("UnloadUnused", UnloadUnused),
			new LuaMethod("GameObjectInstantiate", GameObjectInstantiate),
			new LuaMethod("LoadGameObj", LoadGameObj),
			new LuaMethod("LoadSkin", LoadSkin),
			new LuaMethod("CloneGameObj", CloneGameObj),
			new LuaMethod("LoadUIGameObj", LoadUIGameObj),
			new LuaMethod("OnDestroyGameObj", OnDestroyGameObj),
			new LuaMethod("RecycleObject", RecycleObject),
			new LuaMethod("DelayDestroy", DelayDestroy),
			new LuaMethod("OnEnterGameWorld", OnEnterGameWorld),
			new LuaMethod("OnLeaveGameWorld", OnLeaveGameWorld),
			new LuaMethod("Update", Update),
			new LuaMethod("LogoutCachInfo", LogoutCachInfo),
			new LuaMethod("GetFormatCachedGameObjs", GetFormatCachedGameObjs),
			new LuaMethod("AddRecordRes", AddRecordRes),
			new LuaMethod("SaveRecordRes", SaveRecordRes),
			new LuaMethod("New", _CreateResourceMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Eight properties; MAIN_CAMERA_FILE, MainCamera and CacheTime pass a null setter, so only
		// the other five have set_ callbacks below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("MAIN_CAMERA_FILE", get_MAIN_CAMERA_FILE, null),
			new LuaField("externalResCopied", get_externalResCopied, set_externalResCopied),
			new LuaField("externalResSum", get_externalResSum, set_externalResSum),
			new LuaField("mCachedPool", get_mCachedPool, set_mCachedPool),
			new LuaField("Cache", get_Cache, set_Cache),
			new LuaField("DicShaders", get_DicShaders, set_DicShaders),
			new LuaField("MainCamera", get_MainCamera, null),
			new LuaField("CacheTime", get_CacheTime, null),
		};

		// The class is registered under the Lua name "EvteVex.ResourceMan". Entries in regs
		// become methods and entries in fields become properties. A field whose setter is null is
		// read-only from Lua.
		LuaScriptMgr.RegisterLib(L, "EvteVex.ResourceMan", typeof(EvteVex.ResourceMan), regs, fields, typeof(Bean<EvteVex.ResourceMan>));
	}

	/// <summary>
	/// Backs New. Only a call with nothing on the stack builds an instance: ResourceMan.New()
	/// pushes one object and returns 1, while ResourceMan:New() or ResourceMan.New(x) leaves a
	/// stack top of 1 and takes the error branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResourceMan(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			EvteVex.ResourceMan obj = new EvteVex.ResourceMan();
            // Uses PushObject rather than a typed Push overload, as the mCachedPool and DicShaders
            // getters do.
            LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ResourceMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Held in a static field so every GetClassType call pushes the same Type object without
	/// evaluating typeof again.
	/// </summary>
	static System.Type classType = typeof(EvteVex.ResourceMan);
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// MAIN_CAMERA_FILE is a static member, so this getter reads nothing from the stack and needs
	/// no instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAIN_CAMERA_FILE(IntPtr L)
	{
		LuaScriptMgr.Push(L, EvteVex.ResourceMan.MAIN_CAMERA_FILE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_externalResCopied(IntPtr L)
	{
		// Getters find the indexed object in slot 1. When GetLuaObject gives null, the Lua type of
		// slot 1 picks the message: a table reports an unknown member name, any other value the
		// nil-index message. The same pattern repeats in each getter and setter below.
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name externalResCopied");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index externalResCopied on a nil value");
			}
		}

		// externalResCopied is pushed with a typed Push overload; the getters for externalResSum,
		// Cache, MainCamera and CacheTime do likewise.
		LuaScriptMgr.Push(L, obj.externalResCopied);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_externalResSum(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name externalResSum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index externalResSum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.externalResSum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mCachedPool(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mCachedPool");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mCachedPool on a nil value");
			}
		}

		// mCachedPool goes out through PushObject, not a typed Push overload; the DicShaders
		// getter does the same.
		LuaScriptMgr.PushObject(L, obj.mCachedPool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cache(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Cache");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cache on a nil value");
			}
		}

		// Cache is pushed as a Lua boolean; its setter reads the new value back with GetBoolean.
		LuaScriptMgr.Push(L, obj.Cache);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DicShaders(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DicShaders");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DicShaders on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.DicShaders);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainCamera(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainCamera on a nil value");
			}
		}

		// MainCamera and CacheTime can be read from Lua but have no setter, so an assignment from
		// Lua does not reach this class.
		LuaScriptMgr.Push(L, obj.MainCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CacheTime(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CacheTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CacheTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CacheTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_externalResCopied(IntPtr L)
	{
		// Setters also take the instance from slot 1 but read the new value from slot 3; slot 2 is
		// not read here.
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name externalResCopied");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index externalResCopied on a nil value");
			}
		}

		// The number read from slot 3 is cast to int, so a fractional value such as 2.7 would be
		// truncated to 2 by the C# cast. externalResSum below is set the same way.
		obj.externalResCopied = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_externalResSum(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name externalResSum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index externalResSum on a nil value");
			}
		}

		obj.externalResSum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mCachedPool(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mCachedPool");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mCachedPool on a nil value");
			}
		}

		// The pool is fetched with GetNetObject for type DFObjectsPool and then cast, so slot 3
		// must hold something GetNetObject can hand back as that type.
		obj.mCachedPool = (EvteVex.DFObjectsPool)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.DFObjectsPool));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Cache(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Cache");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cache on a nil value");
			}
		}

		obj.Cache = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DicShaders(IntPtr L)
	{
		EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DicShaders");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DicShaders on a nil value");
			}
		}

		// Replaces the whole dictionary reference on the instance; entries of the old dictionary
		// are not copied into the new one.
		obj.DicShaders = (System.Collections.Generic.Dictionary<string,UnityEngine.Shader>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string,UnityEngine.Shader>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WaitRes(IntPtr L)
	{
		try
		{
			// Method callbacks count the instance as well: WaitRes(name, flag) called with a colon
			// occupies 3 slots. Any other count makes CheckArgsCount fail, and the catch below
			// reports that as a Lua error.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			System.Collections.IEnumerator o = obj.WaitRes(arg0,arg1);
			// The IEnumerator object itself is returned to Lua as the single result; this callback
			// does not iterate it.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			// Any exception, from argument reading or from ResourceMan, becomes a Lua error whose
			// text is e.ToString(), stack trace included.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WaitDependentRes(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The LOAD_DIR value is fetched with GetNetObject and cast, not read with GetNumber,
			// so slot 3 must hold something GetNetObject returns as a LOAD_DIR.
			EvteVex.BundleLoader.LOAD_DIR arg1 = (EvteVex.BundleLoader.LOAD_DIR)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.BundleLoader.LOAD_DIR));
			System.Collections.IEnumerator o = obj.WaitDependentRes(arg0,arg1);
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
	static int MarkAlloc(IntPtr L)
	{
		try
		{
			// Four slots: instance, resource name, LOAD_DIR, LOAD_TYPE. Nothing is pushed, so Lua
			// gets no result.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			EvteVex.BundleLoader.LOAD_DIR arg1 = (EvteVex.BundleLoader.LOAD_DIR)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.BundleLoader.LOAD_DIR));
			EvteVex.BundleLoader.LOAD_TYPE arg2 = (EvteVex.BundleLoader.LOAD_TYPE)LuaScriptMgr.GetNetObject(L, 4, typeof(EvteVex.BundleLoader.LOAD_TYPE));
			obj.MarkAlloc(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkAllocDependent(IntPtr L)
	{
		try
		{
			// Same slot layout as MarkAlloc: instance, name, LOAD_DIR, LOAD_TYPE.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			EvteVex.BundleLoader.LOAD_DIR arg1 = (EvteVex.BundleLoader.LOAD_DIR)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.BundleLoader.LOAD_DIR));
			EvteVex.BundleLoader.LOAD_TYPE arg2 = (EvteVex.BundleLoader.LOAD_TYPE)LuaScriptMgr.GetNetObject(L, 4, typeof(EvteVex.BundleLoader.LOAD_TYPE));
			obj.MarkAllocDependent(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkDelloc(IntPtr L)
	{
		try
		{
			// Three slots: instance, name and a boolean from slot 3.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.MarkDelloc(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkDellocDependent(IntPtr L)
	{
		try
		{
			// Unlike MarkAllocDependent, this takes a LOAD_DIR in slot 3 and no LOAD_TYPE, so it
			// expects three slots, not four.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			EvteVex.BundleLoader.LOAD_DIR arg1 = (EvteVex.BundleLoader.LOAD_DIR)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.BundleLoader.LOAD_DIR));
			obj.MarkDellocDependent(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			// Methods without parameters still receive the instance, hence a required count of 1.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			obj.Clear();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Called with only the instance; nothing is pushed back.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			obj.Init();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDependFile(IntPtr L)
	{
		try
		{
			// Like Init, this takes only the instance and returns no value to Lua.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			obj.InitDependFile();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindShader(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The single result pushed is whatever FindShader returns for the name in slot 2.
			UnityEngine.Shader o = obj.FindShader(arg0);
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
	static int ReadGlobalFont(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Like WaitRes, this returns the IEnumerator to Lua without iterating it.
			System.Collections.IEnumerator o = obj.ReadGlobalFont();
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
	static int ReadGlobalAssets(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Returns the IEnumerator without iterating it; the caller decides how it is advanced.
			System.Collections.IEnumerator o = obj.ReadGlobalAssets();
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
	static int ClearUnloadTime(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Takes only the instance and pushes nothing.
			obj.ClearUnloadTime();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnused(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// The boolean argument sits in slot 2, straight after the instance.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.UnloadUnused(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameObjectInstantiate(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Unity objects are read with GetUnityObject rather than GetNetObject; DelayDestroy
			// and RecycleObject read their GameObject the same way.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject o = obj.GameObjectInstantiate(arg0);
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
	static int LoadGameObj(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Action<UnityEngine.GameObject> arg1 = null;
			// Slot 3 may be a Lua function or a .NET delegate. A value that is not a Lua function
			// goes through GetNetObject and is used as an Action<GameObject>; a Lua function is
			// wrapped in the lambda below.
			LuaTypes funcType4 = LuaDLL.lua_type(L, 3);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The lambda captures L and func, so it can run after this callback has returned,
				// whenever ResourceMan invokes it with the loaded GameObject.
				arg1 = (param0) =>
				{
					// BeginPCall gives a stack mark, the GameObject is pushed as the one argument,
					// PCall(top, 1) calls the Lua function with it, and EndPCall closes the call
					// against the same mark.
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			System.Collections.IEnumerator o = obj.LoadGameObj(arg0,arg1);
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
	static int LoadSkin(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Action<UnityEngine.GameObject, string[]> arg1 = null;
			// Same choice as in LoadGameObj, but the delegate type is Action<GameObject,
			// string[]>, so a Lua function receives two arguments.
			LuaTypes funcType4 = LuaDLL.lua_type(L, 3);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.GameObject,string[]>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject, string[]>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					// The string array goes through PushArray as the second argument, and PCall is
					// told 2 arguments to match both pushes.
					LuaScriptMgr.PushArray(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			System.Collections.IEnumerator o = obj.LoadSkin(arg0,arg1);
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
	static int CloneGameObj(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// Slot 2 is the name and slot 3 a boolean; the GameObject from CloneGameObj is the
			// single result.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.GameObject o = obj.CloneGameObj(arg0,arg1);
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
	static int LoadUIGameObj(IntPtr L)
	{
		try
		{
			// Four slots: instance, name, callback and a boolean. The boolean in slot 4 is read
			// only after the callback in slot 3 has been resolved.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Action<UnityEngine.GameObject> arg1 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 3);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// Same wrapping as in LoadGameObj: the captured Lua function is called with the
				// one GameObject argument.
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			System.Collections.IEnumerator o = obj.LoadUIGameObj(arg0,arg1,arg2);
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
	static int OnDestroyGameObj(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Only the name string in slot 2 is passed on; no result is pushed.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.OnDestroyGameObj(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RecycleObject(IntPtr L)
	{
		try
		{
			// Four slots: instance, name string, GameObject in slot 3 and a boolean in slot 4.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.RecycleObject(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayDestroy(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// The GameObject comes from slot 2 right after the instance; the call pushes nothing.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.DelayDestroy(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEnterGameWorld(IntPtr L)
	{
		try
		{
			// Takes only the instance; OnLeaveGameWorld below has the same shape.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			obj.OnEnterGameWorld();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLeaveGameWorld(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			obj.OnLeaveGameWorld();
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
			// Runs ResourceMan.Update once per Lua call; this callback schedules nothing by
			// itself.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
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
	static int LogoutCachInfo(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Takes only the instance and returns nothing to Lua.
			obj.LogoutCachInfo();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFormatCachedGameObjs(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// The string built by GetFormatCachedGameObjs is the one value pushed back.
			string o = obj.GetFormatCachedGameObjs();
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
	static int AddRecordRes(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			// Argument order differs from MarkAlloc and the other calls here: LOAD_DIR comes first
			// in slot 2 and the name string second in slot 3.
			EvteVex.BundleLoader.LOAD_DIR arg0 = (EvteVex.BundleLoader.LOAD_DIR)LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.BundleLoader.LOAD_DIR));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.AddRecordRes(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveRecordRes(IntPtr L)
	{
		try
		{
			// Takes only the instance and pushes nothing, like the other parameterless calls.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.ResourceMan obj = (EvteVex.ResourceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResourceMan");
			obj.SaveRecordRes();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
