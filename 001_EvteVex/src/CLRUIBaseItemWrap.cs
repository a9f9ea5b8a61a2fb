/*
 * Exposes the methods of EvteVex.CLRUIBaseItem to Lua. Register builds a table that pairs each
 * Lua-visible name with a static callback and hands it to LuaScriptMgr.RegisterLib; from then on
 * each Lua call lands in one of the callbacks below. Each callback that calls the component
 * follows the same pattern: check the argument count, read self from stack index 1 and the other
 * arguments by position, call the component, push any result and return how many values were
 * pushed. Inside those try blocks, a C# exception becomes a Lua error carrying the exception text,
 * so the failure surfaces in the calling script.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Lua binding for EvteVex.CLRUIBaseItem. Each wrapper reads its arguments by stack position, with
/// the component itself at index 1, so Lua calls must use the colon form (item:SetNumTxt("3")).
/// </summary>
public class CLRUIBaseItemWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses EvteVex.CLRUIBaseItem. The strings
	/// in reg are the exact keys that Lua code calls, so renaming one breaks every script that uses
	/// that name, including SetBoxClliderEnabel and SetIconEnabel as spelled.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New and GetClassType sit in the same table as the instance methods. __eq is Lua's
		// metamethod name for ==, so registering Lua_Eq under it routes equality of wrapped items
		// to that callback.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Init",Init),
			new LuaMethod("GetItemGameObject",GetItemGameObject),
			new LuaMethod("AddGameObjectClick",AddGameObjectClick),
			new LuaMethod("RemoveGameObjectClick",RemoveGameObjectClick),
			new LuaMethod("SetBoxClliderEnabel",SetBoxClliderEnabel),
			new LuaMethod("SetItemActive",SetItemActive),
			new LuaMethod("ItemAddClick",ItemAddClick),
			new LuaMethod("SetBgColor",SetBgColor),
			new LuaMethod("SetIconEnabel",SetIconEnabel),
			new LuaMethod("SetIconColor",SetIconColor),
			new LuaMethod("SetItemQuality",SetItemQuality),
			new LuaMethod("SetItemBG",SetItemBG),
			new LuaMethod("SetIconBySpriteName",SetIconBySpriteName),
			new LuaMethod("SetIconByItemId",SetIconByItemId),
			new LuaMethod("SetNumTxt",SetNumTxt),
			new LuaMethod("SetNameTxt",SetNameTxt),
			new LuaMethod("SetItemSelected",SetItemSelected),
			new LuaMethod("SetSelected",SetSelected),
			new LuaMethod("SetIconByMoney",SetIconByMoney),
			new LuaMethod("New", _CreateCLRUIBaseItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Empty, so no properties or fields of the component are readable or writable from Lua;
		// only the methods listed in reg can be reached.
		LuaField[] fields = new LuaField[]
		{
		};

		// The last argument names the base type: UnityEngine.MonoBehaviour here, whereas both card
		// wrappers in this document pass CLRUIBaseItem.
		LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIBaseItem", typeof(EvteVex.CLRUIBaseItem), reg, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback marks each callback so the native Lua runtime can call it on AOT
	/// platforms. Bound to New, this one always raises a Lua error, so scripts cannot create an
	/// item and must obtain an existing one. luaL_error does not return normally, so the return 0
	/// after it only completes the method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCLRUIBaseItem(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CLRUIBaseItem class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Takes no self and checks no arguments; it pushes the System.Type held in classType and
	/// returns 1, telling Lua one value is on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// The count includes self at index 1, so Init takes no arguments beyond the item
			// itself.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			obj.Init();
			// Returning 0 tells Lua that nothing was pushed, so item:Init() yields no value.
			return 0;
		}
		catch (Exception e)
		{
			// ToString includes the exception type, message and stack trace, and all of that text
			// becomes the Lua error message. The same catch block ends every wrapper below.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemGameObject(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.String objname = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = obj.GetItemGameObject(objname);
			// Whatever the component returns for the name is pushed as the single result, so the
			// return value 1 must match this one Push.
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
	static int AddGameObjectClick(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// The order is self, then the LuaBehaviour, then the Lua function. The function is
			// read as a LuaFunction reference and handed to the component unchanged.
			EvteVex.LuaBehaviour behaviour = (EvteVex.LuaBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(EvteVex.LuaBehaviour));
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			obj.AddGameObjectClick(behaviour, func);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveGameObjectClick(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// This is the counterpart of AddGameObjectClick, but it reads only the behaviour and
			// no function, so the Lua call is item:RemoveGameObjectClick(behaviour).
			EvteVex.LuaBehaviour behaviour = (EvteVex.LuaBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(EvteVex.LuaBehaviour));
			obj.RemoveGameObjectClick(behaviour);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoxClliderEnabel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.Boolean isShow = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetBoxClliderEnabel(isShow);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemActive(IntPtr L)
	{
		try
		{
			// Takes three arguments: self, the name of a child object and the active flag, for
			// example item:SetItemActive("Icon", false).
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.String objname = LuaScriptMgr.GetLuaString(L, 2);
			System.Boolean isShow = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetItemActive(objname, isShow);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemAddClick(IntPtr L)
	{
		try
		{
			// Takes four arguments. Unlike AddGameObjectClick, a child name comes before the
			// behaviour and the function.
			LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.String objname = LuaScriptMgr.GetLuaString(L, 2);
			EvteVex.LuaBehaviour behaviour = (EvteVex.LuaBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(EvteVex.LuaBehaviour));
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			obj.ItemAddClick(objname, behaviour, func);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBgColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// GetColor reads index 2 as a UnityEngine.Color, so the Lua side must pass a Color
			// value.
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 2);
			obj.SetBgColor(color);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconEnabel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.Boolean isTrue = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetIconEnabel(isTrue);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 2);
			obj.SetIconColor(color);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemQuality(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// Quality is read as a string, unlike the numeric item id in SetIconByItemId.
			System.String quality = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetItemQuality(quality);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemBG(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.String bgPath = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetItemBG(bgPath);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconBySpriteName(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.String spriteName = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetIconBySpriteName(spriteName);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconByItemId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// The cast to Int32 drops any fraction toward zero, so 1005.9 becomes 1005 and -2.5
			// becomes -2.
			System.Int32 itemId = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			// The third argument is a string prefix, forwarded unchanged along with the id.
			System.String prefix = LuaScriptMgr.GetLuaString(L, 3);
			obj.SetIconByItemId(itemId, prefix);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNumTxt(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.String numStr = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetNumTxt(numStr);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNameTxt(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// Reads the text with GetLuaString and passes it straight to SetNameTxt, with no
			// formatting here.
			System.String numStr = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetNameTxt(numStr);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemSelected(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// Both SetItemSelected and SetSelected take one boolean after self. They forward it to
			// different component methods, so swapping the registered names changes behaviour.
			System.Boolean isShowtopTrail = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetItemSelected(isShowtopTrail);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSelected(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			System.Boolean isSelected = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetSelected(isSelected);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconByMoney(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIBaseItem obj = (EvteVex.CLRUIBaseItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIBaseItem");
			// The money type arrives as a string and is forwarded unchanged.
			System.String type = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetIconByMoney(type);
			return 0;
		}
		catch (Exception e)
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
			// Both values are cast with as, so anything that is not a UnityEngine.Object becomes
			// null before the comparison.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// UnityEngine.Object's == treats a destroyed object as equal to null. Two references
			// to the same item give true, and a destroyed item compared with a non-Unity value
			// also gives true, because both sides count as null.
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
	/// Static field read by GetClassType; it is initialised before that callback can read it.
	/// </summary>
	static Type classType = typeof(EvteVex.CLRUIBaseItem);
}
