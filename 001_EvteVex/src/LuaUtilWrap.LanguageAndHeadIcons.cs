/*
 * Exposes static methods of EvteVex.LuaUtil to Lua as C callbacks. Each wrapper takes the Lua
 * state, checks the argument count, reads arguments from stack positions 1 and 2, and calls the
 * matching LuaUtil method. Where there is a result, it pushes that result back and returns how
 * many values it pushed. The calls cover event begin/end, language and oversea queries, saving the
 * language setting, restarting, resolution changes and player head icons. Every wrapper catches
 * exceptions and turns them into Lua errors, so they do not cross into the native caller.
 */
using System;
using LuaInterface;

public partial class LuaUtilWrap
{
	/// <summary>
	/// Type of the static class that all these wrappers forward to.
	/// </summary>
	static Type classType = typeof(EvteVex.LuaUtil);

    /// <summary>
    /// Marks the static method as callable from native Lua code under AOT compilation, where
    /// delegates to instance methods cannot be marshalled.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setEventWithHashMap(IntPtr L)
	{
		try
		{
			// The count is checked before any argument is read. Lua stack indices start at 1, so
			// index 1 is the first argument passed from the script.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			EvteVex.LuaUtil.setEventWithHashMap(arg0,arg1);
			// In the lua_CFunction convention the return value is the number of results left on
			// the stack; zero means the Lua call yields nothing.
			return 0;
		}
		catch(Exception e)
		{
			// Reports the full exception text, stack trace included, as a Lua error to the calling
			// script. The following return only satisfies the compiler's need for a value on this
			// path.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int beginEvent(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
			EvteVex.LuaUtil.beginEvent(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int endEvent(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			EvteVex.LuaUtil.endEvent(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOverseaVersion(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
            
			bool o = EvteVex.LuaUtil.IsOverseaVersion();
			// The bool becomes a Lua boolean. The return of 1 tells Lua to take exactly this one
			// pushed value as the result.
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLanguageVersion(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);

			int ret = EvteVex.LuaUtil.GetLanguageVersion();
			// Pushes the language value as a Lua number, which is the single result.
			EvteVex.LuaScriptMgr.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetResLanguageVersion(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);

			int ret = EvteVex.LuaUtil.GetResLanguageVersion();
			EvteVex.LuaScriptMgr.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveLanguageConfig(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Lua numbers arrive as doubles, and the cast truncates toward zero: 2.7 becomes 2 and
			// -1.5 becomes -1.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 1);
			bool o = EvteVex.LuaUtil.SaveLanguageConfig(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RestartApp(IntPtr L)
    {
        try
        {
            EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
            // Nothing is pushed, so the script receives no return value.
            EvteVex.LuaUtil.RestartApp();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeResolution(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Same truncating conversion as the language argument, so a fractional value is cut
			// down to its integer part.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 1);
			EvteVex.LuaUtil.ChangeResolution(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerSetCustomHeadIcon(IntPtr L)
    {
        try
        {
            EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.PlayerSetCustomHeadIcon();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DeletePlayerCustomHeadIcon(IntPtr L)
    {
        try
        {
            EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
            // The id passes through a double, so values above 2^53 may not round-trip exactly. For
            // example, 2^53 + 1 arrives as 2^53.
            ulong arg0 = (ulong)EvteVex.LuaScriptMgr.GetNumber(L, 1);
            EvteVex.LuaUtil.DeletePlayerCustomHeadIcon(arg0);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SavePlayerCustomHeadIcon(IntPtr L)
    {
        try
        {
            EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.SavePlayerCustomHeadIcon(arg0);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DisplayTemporaryHeadIcon(IntPtr L)
    {
        try
        {
            EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
            string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
            // The second argument must resolve to a UITexture; the texture comes before the id
            // here, the reverse of SetPlayerHeadIcon.
            UITexture arg1 = (UITexture)EvteVex.LuaScriptMgr.GetUnityObject(L, 2, typeof(UITexture));
            EvteVex.LuaUtil.DisplayTemporaryHeadIcon(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerHeadIcon(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UITexture arg0 = (UITexture)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
			// Same double-to-ulong conversion as DeletePlayerCustomHeadIcon, with the same
			// precision limit for large ids.
			ulong arg1 = (ulong)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			EvteVex.LuaUtil.SetPlayerHeadIcon(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
    }
}
