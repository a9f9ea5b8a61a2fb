/*
 * Exposes the engine's static device and graphics information to Lua scripts under the name
 * UnityEngine.SystemInfo. Register builds a method table and a read-only property table and hands
 * both to LuaScriptMgr.RegisterLib, which must run against a live Lua state before any script can
 * use the name. Each callback then receives that same state pointer when Lua calls it. It reads
 * its arguments from the Lua stack, queries the engine, pushes the result back and returns how
 * many values it pushed. No instance state is kept beyond the cached Type object.
 */
using System;
using LuaInterface;
using EvteVex;

public class SystemInfoWrap
{
    /// <summary>
    /// Cached once per process so GetClassType can push the same Type object on every call without
    /// evaluating typeof again.
    /// </summary>
    static Type classType = typeof(UnityEngine.SystemInfo);

    /// <summary>
    /// Needs to be called once per Lua state, before scripts reference UnityEngine.SystemInfo; the
    /// callbacks below are reachable only through the tables built here.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Names on the left are the keys Lua code calls, so SystemInfo.New() is routed to
        // _CreateSystemInfo even though the C# names differ.
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("SupportsRenderTextureFormat", SupportsRenderTextureFormat),
            new LuaMethod("SupportsTextureFormat", SupportsTextureFormat),
            new LuaMethod("New", _CreateSystemInfo),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Every entry passes null as the setter, so each property is exposed with a getter only;
        // the getters read the engine's static properties, not any per-object state.
        LuaField[] fields = new LuaField[] {
            new LuaField("operatingSystem", get_operatingSystem, null),
            new LuaField("processorType", get_processorType, null),
            new LuaField("processorFrequency", get_processorFrequency, null),
            new LuaField("processorCount", get_processorCount, null),
            new LuaField("systemMemorySize", get_systemMemorySize, null),
            new LuaField("graphicsMemorySize", get_graphicsMemorySize, null),
            new LuaField("graphicsDeviceName", get_graphicsDeviceName, null),
            new LuaField("graphicsDeviceVendor", get_graphicsDeviceVendor, null),
            new LuaField("graphicsDeviceID", get_graphicsDeviceID, null),
            new LuaField("graphicsDeviceVendorID", get_graphicsDeviceVendorID, null),
            new LuaField("graphicsDeviceType", get_graphicsDeviceType, null),
            new LuaField("graphicsDeviceVersion", get_graphicsDeviceVersion, null),
            new LuaField("graphicsShaderLevel", get_graphicsShaderLevel, null),
            new LuaField("graphicsMultiThreaded", get_graphicsMultiThreaded, null),
            new LuaField("supportsShadows", get_supportsShadows, null),
            new LuaField("supportsRawShadowDepthSampling", get_supportsRawShadowDepthSampling, null),
            new LuaField("supportsRenderTextures", get_supportsRenderTextures, null),
            new LuaField("supportsRenderToCubemap", get_supportsRenderToCubemap, null),
            new LuaField("supportsImageEffects", get_supportsImageEffects, null),
            new LuaField("supports3DTextures", get_supports3DTextures, null),
            new LuaField("supportsComputeShaders", get_supportsComputeShaders, null),
            new LuaField("supportsInstancing", get_supportsInstancing, null),
            new LuaField("supportsSparseTextures", get_supportsSparseTextures, null),
            new LuaField("supportedRenderTargetCount", get_supportedRenderTargetCount, null),
            new LuaField("supportsStencil", get_supportsStencil, null),
            new LuaField("npotSupport", get_npotSupport, null),
            new LuaField("deviceName", get_deviceName, null),
            new LuaField("deviceModel", get_deviceModel, null),
            new LuaField("supportsAccelerometer", get_supportsAccelerometer, null),
            new LuaField("supportsGyroscope", get_supportsGyroscope, null),
            new LuaField("supportsLocationService", get_supportsLocationService, null),
            new LuaField("supportsVibration", get_supportsVibration, null),
            new LuaField("supportsAudio", get_supportsAudio, null),
            new LuaField("deviceType", get_deviceType, null),
            new LuaField("maxTextureSize", get_maxTextureSize, null),
        };

        // The type and the "UnityEngine.SystemInfo" string both identify the wrapped class.
        LuaScriptMgr.RegisterLib(L, "UnityEngine.SystemInfo", typeof(UnityEngine.SystemInfo), regs, fields, typeof(object));
    }

    /// <summary>
    /// The attribute marks the static method as callable from native Lua code, which ahead-of-time
    /// compiled platforms need for callbacks passed as function pointers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSystemInfo(IntPtr L)
    {
        // lua_gettop gives the number of values on the stack, which at entry equals the argument
        // count.
        if (LuaDLL.lua_gettop(L) == 0)
        {
            UnityEngine.SystemInfo obj = new UnityEngine.SystemInfo();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // Unlike the two Supports methods below, this path does not go through try/catch.
            LuaDLL.luaL_error(L, "invalid arguments to method: SystemInfo.New");
        }

        // Zero tells Lua that no results were pushed.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Each getter from here on pushes exactly one value and returns 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_operatingSystem(IntPtr L)
    {
        // The static property is read at call time, so repeated reads from Lua always reflect what
        // the engine reports at that moment and are never cached here.
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.operatingSystem);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_processorType(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.processorType);
        return 1;
    }

    /// <summary>
    /// Numeric properties such as this one reach Lua through the Push overload matching their C#
    /// type, which the compiler picks from the property's declared type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_processorFrequency(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.processorFrequency);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_processorCount(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.processorCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_systemMemorySize(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.systemMemorySize);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsMemorySize(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsMemorySize);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsDeviceName(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsDeviceName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsDeviceVendor(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsDeviceVendor);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsDeviceID(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsDeviceID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsDeviceVendorID(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsDeviceVendorID);
        return 1;
    }

    /// <summary>
    /// Enum-valued properties such as graphicsDeviceType, npotSupport and deviceType use whichever
    /// Push overload C# resolves for an enum argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsDeviceType(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsDeviceType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsDeviceVersion(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsDeviceVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsShaderLevel(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsShaderLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_graphicsMultiThreaded(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.graphicsMultiThreaded);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsShadows(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsShadows);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsRawShadowDepthSampling(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsRawShadowDepthSampling);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsRenderTextures(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsRenderTextures);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsRenderToCubemap(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsRenderToCubemap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsImageEffects(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsImageEffects);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supports3DTextures(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supports3DTextures);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsComputeShaders(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsComputeShaders);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsInstancing(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsInstancing);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsSparseTextures(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsSparseTextures);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportedRenderTargetCount(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportedRenderTargetCount);
        return 1;
    }

    /// <summary>
    /// Boolean capability flags such as this one come back to Lua as a single value that scripts
    /// can test directly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsStencil(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsStencil);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_npotSupport(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.npotSupport);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_deviceName(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.deviceName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_deviceModel(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.deviceModel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsAccelerometer(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsAccelerometer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsGyroscope(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsGyroscope);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsLocationService(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsLocationService);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsVibration(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsVibration);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_supportsAudio(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.supportsAudio);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_deviceType(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.deviceType);
        return 1;
    }

    /// <summary>
    /// The last getter in the property table; a new entry in the field table needs a matching
    /// getter method like this one.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_maxTextureSize(IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.SystemInfo.maxTextureSize);
        return 1;
    }

    /// <summary>
    /// Answers whether the device supports a given render texture format; Lua passes the format
    /// value as the single argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SupportsRenderTextureFormat(IntPtr L)
    {
        try
        {
            // Checks the argument count before the stack is read, so a call with zero or two
            // arguments fails here and goes to the catch block.
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Index 1 is the first argument, because Lua stack indices start at 1. GetNetObject is
            // asked for a RenderTextureFormat, and the cast unboxes it; a value of another type
            // throws inside the try.
            UnityEngine.RenderTextureFormat arg0 = (UnityEngine.RenderTextureFormat)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.RenderTextureFormat));
            bool o = UnityEngine.SystemInfo.SupportsRenderTextureFormat(arg0);
            // The bool result becomes the single return value, matching the 1 returned next.
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            // Any exception from the count check, the conversion or the engine call reaches Lua as
            // an error whose message is the full exception text, including its type and stack
            // trace.
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SupportsTextureFormat(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The TextureFormat type passed here must match the cast, or the unboxing throws and
            // is reported through the catch below.
            UnityEngine.TextureFormat arg0 = (UnityEngine.TextureFormat)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.TextureFormat));
            bool o = UnityEngine.SystemInfo.SupportsTextureFormat(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            // Because the exception is converted to a Lua error here, a script can catch it with
            // pcall instead of the failure crossing back into native code as a managed exception.
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
}
