/*
 * Exposes the UIDragDropItem component to Lua through LuaInterface. Register builds a table of
 * method callbacks and a table of field getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name "UIDragDropItem", with MonoBehaviour as the base
 * type. Each callback reads its arguments from the Lua stack behind L and returns how many values
 * it pushed back. Instance accessors take the target object from stack slot 1, and setters take
 * the new value from slot 3. draggedItems is static, so its accessors never look at slot 1.
 */
using System;
using LuaInterface;
using EvteVex;

public class UIDragDropItemWrap
{
    public static void Register(IntPtr L)
    {
        // The "__eq" entry makes Lua's == operator on wrapped objects route to Lua_Eq rather than
        // comparing by reference on the Lua side.
        LuaMethod[] members = new LuaMethod[] {
			new LuaMethod("StartDragging", StartDragging),
			new LuaMethod("StopDragging", StopDragging),
			new LuaMethod("New", _CreateUIDragDropItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

        // Each entry pairs a Lua-visible field name with the callback used when Lua reads it and
        // the one used when Lua assigns it.
        LuaField[] fields = new LuaField[]
        {
			new LuaField("restriction",get_restriction,set_restriction),
			new LuaField("cloneOnDrag",get_cloneOnDrag,set_cloneOnDrag),
			new LuaField("pressAndHoldDelay",get_pressAndHoldDelay,set_pressAndHoldDelay),
			new LuaField("interactable",get_interactable,set_interactable),
			new LuaField("draggedItems",get_draggedItems,set_draggedItems),
		};

        LuaScriptMgr.RegisterLib(L, "UIDragDropItem", typeof(UIDragDropItem), members, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUIDragDropItem(IntPtr L)
    {
        // Lua code calling UIDragDropItem.New() reaches this and gets an error message instead of
        // an object. luaL_error raises the Lua error, and the return exists only to satisfy the C#
        // signature.
        LuaDLL.luaL_error(L, "UIDragDropItem class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached System.Type held in the static field at the bottom of the class.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_restriction(IntPtr L)
    {
        // A failed lookup yields null, and the branch below picks the error message. A plain Lua
        // table at slot 1 means a member that table does not have. Anything else, such as nil, is
        // reported as indexing a nil value.
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name restriction");
            else
                LuaDLL.luaL_error(L, "attempt to index restriction on a nil value");
        }

        // The cast to System.Enum selects the Push overload for enum values.
        LuaScriptMgr.Push(L, (System.Enum)instance.restriction);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cloneOnDrag(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name cloneOnDrag");
            else
                LuaDLL.luaL_error(L, "attempt to index cloneOnDrag on a nil value");
        }

        LuaScriptMgr.Push(L, instance.cloneOnDrag);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pressAndHoldDelay(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pressAndHoldDelay");
            else
                LuaDLL.luaL_error(L, "attempt to index pressAndHoldDelay on a nil value");
        }

        LuaScriptMgr.Push(L, instance.pressAndHoldDelay);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_interactable(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name interactable");
            else
                LuaDLL.luaL_error(L, "attempt to index interactable on a nil value");
        }

        LuaScriptMgr.Push(L, instance.interactable);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_draggedItems(IntPtr L)
    {
        // No instance check here: the field is static, so whatever sits at slot 1 is ignored.
        LuaScriptMgr.PushObject(L, UIDragDropItem.draggedItems);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_restriction(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name restriction");
            else
                LuaDLL.luaL_error(L, "attempt to index restriction on a nil value");
        }

        // Slot 3 holds the value because a Lua field assignment passes the object, the key name
        // and the value in that order. GetNetObject converts the value to the Restriction enum
        // type.
        instance.restriction = (UIDragDropItem.Restriction)LuaScriptMgr.GetNetObject(L, 3, typeof(UIDragDropItem.Restriction));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cloneOnDrag(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name cloneOnDrag");
            else
                LuaDLL.luaL_error(L, "attempt to index cloneOnDrag on a nil value");
        }

        instance.cloneOnDrag = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pressAndHoldDelay(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name pressAndHoldDelay");
            else
                LuaDLL.luaL_error(L, "attempt to index pressAndHoldDelay on a nil value");
        }

        // The Lua number is narrowed to a C# float by the cast before it is stored.
        instance.pressAndHoldDelay = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_interactable(IntPtr L)
    {
        UIDragDropItem instance = (UIDragDropItem)LuaScriptMgr.GetLuaObject(L, 1);

        if (instance == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name interactable");
            else
                LuaDLL.luaL_error(L, "attempt to index interactable on a nil value");
        }

        instance.interactable = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_draggedItems(IntPtr L)
    {
        // This assignment replaces the one list shared by every UIDragDropItem, not a per-instance
        // copy.
        UIDragDropItem.draggedItems = (System.Collections.Generic.List<UIDragDropItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UIDragDropItem>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartDragging(IntPtr L)
    {
        try
        {
            // Exactly one argument is expected, the item itself, as in a colon call such as
            // item:StartDragging().
            LuaScriptMgr.CheckArgsCount(L, 1);
            UIDragDropItem obj = (UIDragDropItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDragDropItem");
            obj.StartDragging();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopDragging(IntPtr L)
    {
        try
        {
            // Two arguments are required: the item and the GameObject passed on to StopDragging.
            LuaScriptMgr.CheckArgsCount(L, 2);
            UIDragDropItem obj = (UIDragDropItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDragDropItem");
            // Slot 2 is read as a UnityEngine.GameObject and handed straight to the component's
            // StopDragging.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
            obj.StopDragging(arg0);
            return 0;
        }
        catch (Exception e)
        {
            // The exception text, stack trace included, becomes the Lua error message. Exceptions
            // therefore surface in Lua instead of crossing the native boundary.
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
            // The "as" casts turn any value that is not a UnityEngine.Object into null. So
            // comparing two such values gives null == null, which is true.
            UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
            UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
            // The compile-time type is UnityEngine.Object, so Unity's overloaded == is used. It
            // also treats a destroyed object as equal to null.
            bool o = obj1 == obj2;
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
    /// Cached once at class initialization and returned by GetClassType.
    /// </summary>
    static System.Type classType = typeof(UIDragDropItem);
}
