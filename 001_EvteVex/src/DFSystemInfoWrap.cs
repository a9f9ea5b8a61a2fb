/*
 * Exposes the static members of DFSystemInfo to Lua as functions and properties. Register builds
 * two tables and passes both to LuaScriptMgr.RegisterLib: one of callable functions and one of
 * properties, each property pairing a getter with an optional setter. Each callback reads its
 * inputs from the Lua stack, forwards them to the matching static DFSystemInfo member, pushes any
 * result and returns how many values it pushed. ReceiveMemoryWarning is the only property with a
 * setter; Lua can only read the others. The function callbacks turn C# exceptions into Lua errors,
 * but the property accessors have no such guard.
 */
using System;
using LuaInterface;
using UnityEngine;
using EvteVex;

public class DFSystemInfoWrap
{
	/// <summary>
	/// Must be called with the Lua state before any script indexes the class, because the names in
	/// these tables are the only ones Lua can see.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible function name to the callback that runs when a script
		// calls it.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("IsIPhoneX", IsIPhoneX),
			new LuaMethod("SupportsTextureFormat", SupportsTextureFormat),
			new LuaMethod("SupportsRenderTextureFormat", SupportsRenderTextureFormat),
			new LuaMethod("New", _CreateDFSystemInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the property read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DeviceModel", get_DeviceModel, null),
			new LuaField("DeviceName", get_DeviceName, null),
			new LuaField("DeviceType", get_DeviceType, null),
			new LuaField("GraphicsDeviceName", get_GraphicsDeviceName, null),
			new LuaField("GraphicsDeviceType", get_GraphicsDeviceType, null),
			new LuaField("GraphicsDeviceVendor", get_GraphicsDeviceVendor, null),
			new LuaField("SystemMemorySize", get_SystemMemorySize, null),
			new LuaField("IsHighMemory", get_IsHighMemory, null),
			new LuaField("IsMidMemory", get_IsMidMemory, null),
			new LuaField("IsLowMemory", get_IsLowMemory, null),
			new LuaField("ReceiveMemoryWarning", get_ReceiveMemoryWarning, set_ReceiveMemoryWarning),
			new LuaField("GraphicsMemorySize", get_GraphicsMemorySize, null),
			new LuaField("GraphicsShaderLevel", get_GraphicsShaderLevel, null),
			new LuaField("ProcessorCount", get_ProcessorCount, null),
			new LuaField("ProcessorFrequency", get_ProcessorFrequency, null),
			new LuaField("ProcessorType", get_ProcessorType, null),
			new LuaField("SupportsImageEffects", get_SupportsImageEffects, null),
		};

		// The Lua-side name "EvteVex.DFSystemInfo" must match what scripts index, and the base
		// type passed is System.Object, so no Unity object behaviour is inherited.
		LuaScriptMgr.RegisterLib(L, "EvteVex.DFSystemInfo", typeof(DFSystemInfo), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// A call with no arguments pushes one new instance and returns 1. Any arguments at all raise a
	/// Lua error with this message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateDFSystemInfo(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			DFSystemInfo obj = new DFSystemInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DFSystemInfo.New");
		return 0;
	}

	/// <summary>
	/// Cached once per process, so GetClassType does not evaluate typeof on every call.
	/// </summary>
	static Type classType = typeof(DFSystemInfo);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter below follows this pattern. It ignores its arguments, pushes the current static
	/// value and returns 1. The value is read fresh on each access and is not cached on the Lua
	/// side.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DeviceModel(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.DeviceModel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DeviceName(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.DeviceName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DeviceType(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.DeviceType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GraphicsDeviceName(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.GraphicsDeviceName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GraphicsDeviceType(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.GraphicsDeviceType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GraphicsDeviceVendor(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.GraphicsDeviceVendor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SystemMemorySize(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.SystemMemorySize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsHighMemory(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.IsHighMemory);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsMidMemory(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.IsMidMemory);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLowMemory(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.IsLowMemory);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ReceiveMemoryWarning(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.ReceiveMemoryWarning);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GraphicsMemorySize(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.GraphicsMemorySize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GraphicsShaderLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.GraphicsShaderLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ProcessorCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.ProcessorCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ProcessorFrequency(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.ProcessorFrequency);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ProcessorType(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.ProcessorType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SupportsImageEffects(IntPtr L)
	{
		LuaScriptMgr.Push(L, DFSystemInfo.SupportsImageEffects);
		return 1;
	}

	/// <summary>
	/// The assigned value comes from stack slot 3, not from slot 1 or 2. The int cast drops any
	/// fraction, so a Lua value of 2.7 is stored as 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ReceiveMemoryWarning(IntPtr L)
	{
		DFSystemInfo.ReceiveMemoryWarning = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Accepts no arguments and pushes nothing, so it returns 0. If DFSystemInfo.Init throws,
	/// e.ToString() becomes the Lua error text, including the stack trace.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			DFSystemInfo.Init();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsIPhoneX(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool o = DFSystemInfo.IsIPhoneX();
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
	/// Slot 1 holds the format. If the fetch gives null or a value of another type, the unboxing
	/// cast throws, and the catch turns that into a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SupportsTextureFormat(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			TextureFormat arg0 = (TextureFormat)LuaScriptMgr.GetNetObject(L, 1, typeof(TextureFormat));
			bool o = DFSystemInfo.SupportsTextureFormat(arg0);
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
	/// Works like SupportsTextureFormat, but for RenderTextureFormat values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SupportsRenderTextureFormat(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			RenderTextureFormat arg0 = (RenderTextureFormat)LuaScriptMgr.GetNetObject(L, 1, typeof(RenderTextureFormat));
			bool o = DFSystemInfo.SupportsRenderTextureFormat(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
