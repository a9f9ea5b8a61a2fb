/*
 * Exposes RegoinData objects to Lua scripts. Register builds a method table and a field table,
 * then hands both to LuaScriptMgr.RegisterLib, which pairs each of the four members with a getter
 * and a setter callback. Each callback reads its arguments from the Lua stack at L and returns the
 * count of values it pushed. Getters and setters find the target object at stack index 1, and
 * setters read the new value at index 3. The static classType field is read by GetClassType.
 */
using System;
using LuaInterface;
using EvteVex;
using System.Collections.Generic;


    /// <summary>
    /// Lua binding for EvteVex.RegoinData, exposing a constructor, a type query and four
    /// read/write fields to scripts.
    /// </summary>
    public class RegoinDataWrap
    {
        /// <summary>
        /// Only builds the two tables and registers them, so scripts can call New and GetClassType
        /// or index the fields only after this has run.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] methods = new LuaMethod[]
            {
            new LuaMethod("New", _CreateRegoinData),
            new LuaMethod("GetClassType", GetClassType),
			
			
			};
			
			// The name strings are what scripts write after the dot, as in data.mName, and each
			// maps to the getter and setter callbacks given beside it.
			LuaField[] fields = new LuaField[]
            {
			new LuaField("mID", get_mID, set_mID),
			new LuaField("mName", get_mName, set_mName),
			new LuaField("mIsRecommend", get_mIsRecommend, set_mIsRecommend),
			new LuaField("mServerData", get_mServerData, set_mServerData),
			
            };
			
			// Registers the methods and fields under the global name "EvteVex.RegoinData",
			// with object as the base type.
			LuaScriptMgr.RegisterLib(L, "EvteVex.RegoinData", typeof(EvteVex.RegoinData), methods, fields, typeof(object));
            
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
		static int _CreateRegoinData(IntPtr L)
        {
            // Only a call with no arguments succeeds, so RegoinData.New(1) or the colon form
            // RegoinData:New(), which passes the table as an argument, reaches the error below.
            if(LuaDLL.lua_gettop(L) == 0)
            {
			
                EvteVex.RegoinData obj = new EvteVex.RegoinData();
                // Leaves exactly one value, the new object, on the stack, which matches the return
                // count of 1.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
			
            // luaL_error raises a Lua error and does not return normally, so the return 0 that
            // follows only satisfies the compiler.
            LuaDLL.luaL_error(L, "invalid arguments to method: RegoinData.New");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
			// Pushes the cached classType field instead of evaluating typeof on each call.
			LuaScriptMgr.Push(L,classType);
			return 1;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_mID(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				// When no RegoinData was found, a Lua table at index 1 is reported as an unknown
				// member and any other value as indexing nil.
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mID");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mID on a nil value");
				}
			}
			// Uses Push for this string value, while mServerData below uses PushObject.
			LuaScriptMgr.Push(L, obj.mID);
            return 1;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_mName(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mName");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mName on a nil value");
				}
			}
			LuaScriptMgr.Push(L, obj.mName);
            return 1;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_mIsRecommend(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mIsRecommend");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mIsRecommend on a nil value");
				}
			}
			LuaScriptMgr.Push(L, obj.mIsRecommend);
            return 1;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_mServerData(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mServerData");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mServerData on a nil value");
				}
			}
			// The list is pushed with PushObject, the same call that New uses for RegoinData
			// instances.
			LuaScriptMgr.PushObject(L, obj.mServerData);
            return 1;                        
        }
		
		
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_mID(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mID");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mID on a nil value");
				}
			}
			// Following Lua's assignment convention, data.mID = "a" leaves the stack as data,
			// "mID", "a", so the value is at index 3 and the key at index 2 is not read.
			obj.mID = LuaScriptMgr.GetString(L, 3);
            // Returns 0 because a setter leaves nothing on the stack for the script.
            return 0;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_mName(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mName");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mName on a nil value");
				}
			}
			obj.mName = LuaScriptMgr.GetString(L, 3);
            return 0;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_mIsRecommend(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mIsRecommend");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mIsRecommend on a nil value");
				}
			}
			obj.mIsRecommend = LuaScriptMgr.GetBoolean(L, 3);
            return 0;                        
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_mServerData(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            EvteVex.RegoinData obj = (EvteVex.RegoinData)o;
            if (obj == null)
			{
				if(LuaDLL.lua_type(L, 1)==LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mServerData");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mServerData on a nil value");
				}
			}
			// Asks GetNetObject for a List of ServerData at index 3 and casts the result to that
			// list type before storing it.
			obj.mServerData = (System.Collections.Generic.List<EvteVex.ServerData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<EvteVex.ServerData>));
            return 0;                        
        }

        /// <summary>
        /// Holds the same type that Register passes to RegisterLib, so both refer to RegoinData.
        /// </summary>
        static System.Type classType = typeof(EvteVex.RegoinData);
    }
