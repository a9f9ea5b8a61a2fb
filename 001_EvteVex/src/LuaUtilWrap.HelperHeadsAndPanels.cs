/*
 * Exposes game-side operations from LuaUtil to Lua scripts as static callbacks that Lua calls with
 * a raw state pointer. Each wrapper reads its arguments from the Lua stack by 1-based index and
 * converts Lua numbers to the C# type LuaUtil expects. It then calls the LuaUtil method of the
 * same name, pushes any result back onto the stack, and returns how many values it pushed. Any
 * exception thrown along the way is reported to the calling script as a Lua error. Nothing is
 * stored between calls, so each callback can be invoked in any order.
 */
using System;
using EvteVex;
using Object = UnityEngine.Object;
using LuaInterface;
using UnityEngine;

public partial class LuaUtilWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as callable from native Lua code,
	/// which ahead-of-time compiled Mono and IL2CPP builds need in order to generate the reverse
	/// call stub. The signature must stay static and match LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HostPlayer_StartLift(IntPtr L)
	{
		try 
		{
			// The argument count is checked before any value is read, so a call with the wrong
			// number of arguments fails here instead of reading unrelated stack slots.
			LuaScriptMgr.CheckArgsCount(L, 3);
			// Lua numbers arrive as doubles and are narrowed to float. Speed, height and the
			// obstacle value must stay in this order at stack slots 1 to 3.
			float _speed = (float)LuaScriptMgr.GetNumber(L, 1);
			float _height = (float)LuaScriptMgr.GetNumber(L, 2);
			float _obstc = (float)LuaScriptMgr.GetNumber(L, 3);
			LuaUtil.HostPlayer_StartLift(_speed,_height,_obstc);
			// Returning 0 tells Lua this function produced no results.
			return 0;
		}
		catch(Exception e)
		{
			// The full exception text, including its stack trace, becomes the Lua error message,
			// so the script sees where the C# call failed.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HostPlayer_StopLift(IntPtr L)
	{
		try 
		{
			// Zero is passed as the expected count because this call takes no arguments.
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.HostPlayer_StopLift();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Helper_IsWorking(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool isOn = LuaUtil.Helper_IsWorking();
			// The boolean is pushed as a Lua boolean, and the return value of 1 tells Lua to take
			// that single value as the result.
			LuaScriptMgr.Push(L, isOn);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Game_StartHelper(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// A double-to-int cast truncates toward zero, so a script passing 2.9 selects helper
			// type 2.
			int helperType = (int)LuaScriptMgr.GetNumber(L, 1);
			// The rule ID reaches C# as a double and is converted to ulong before LuaUtil sees it.
			ulong _ruleID = (ulong)LuaScriptMgr.GetNumber(L, 2);
            // The success flag from LuaUtil is handed straight back to the script.
            // Game_StartHelperImediatelly below takes the same two arguments in the same order.
            bool bResult = LuaUtil.Game_StartHelper(helperType,_ruleID);
            LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Game_StartHelperImediatelly(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			int helperType = (int)LuaScriptMgr.GetNumber(L, 1);
			ulong _ruleID = (ulong)LuaScriptMgr.GetNumber(L, 2);
            bool bResult = LuaUtil.Game_StartHelperImediatelly(helperType, _ruleID);
            LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Game_StopHelper(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Stopping the helper also returns a boolean, which the script receives as its only
			// result.
			bool isOn = LuaUtil.Game_StopHelper();
			LuaScriptMgr.Push(L, isOn);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HPWorkTalking_SetTargetID(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The single numeric argument becomes the ulong target ID.
			ulong _targetID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.HPWorkTalking_SetTargetID(_targetID);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Host_BeginNPCServ(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The NPC service ID is the only argument. Host_EndNPCServ takes none.
			ulong npcServID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.Host_BeginNPCServ(npcServID);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Host_EndNPCServ(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.Host_EndNPCServ();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCountryDutyTitle(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			// Argument 2 is read as a Lua string and passed on as the texture name.
			string texName = LuaScriptMgr.GetLuaString(L, 2);
			bool bResult =  LuaUtil.SetCountryDutyTitle(objID, texName);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHeadTitle(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string titleName = LuaScriptMgr.GetLuaString(L, 2);
			// Argument 3 is read as a Color, so the script must pass a value LuaScriptMgr.GetColor
			// accepts, not three separate numbers.
			Color color = LuaScriptMgr.GetColor(L, 3);
			bool bResult =  LuaUtil.SetHeadTitle(objID, titleName, color);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNormalHeadTitle(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string titleName = LuaScriptMgr.GetLuaString(L, 2);
			// The display or dismiss time is truncated to an int, so 2.5 becomes 2.
			int iShowDissMissTime = (int)LuaScriptMgr.GetNumber(L, 3);
			bool bResult =  LuaUtil.SetNormalHeadTitle(objID, titleName, iShowDissMissTime);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerHp(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			// Maximum HP comes from slot 2 and current HP from slot 3. If the script swaps them,
			// LuaUtil receives them swapped.
			int maxHp = (int)LuaScriptMgr.GetNumber(L, 2);
			int hp = (int)LuaScriptMgr.GetNumber(L, 3);
			bool bResult =  LuaUtil.SetPlayerHp(objID, maxHp, hp);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerGuildHead(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string guildName = LuaScriptMgr.GetLuaString(L, 2);
			bool bResult =  LuaUtil.SetPlayerGuildHead(objID, guildName);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerNameHead(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string playerName = LuaScriptMgr.GetLuaString(L, 2);
			bool bResult =  LuaUtil.SetPlayerNameHead(objID, playerName);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNpcNameHead(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string npcName = LuaScriptMgr.GetLuaString(L, 2);
			bool bResult =  LuaUtil.SetNpcNameHead(objID, npcName);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTaskHead(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
            ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int iTaskType = (int)LuaScriptMgr.GetNumber(L, 2);
			// This result is an int rather than a bool, so Lua receives a number.
			int bResult =  LuaUtil.SetTaskHead(objID, iTaskType);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCountryWarTitle(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
            ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int iCountryID = (int)LuaScriptMgr.GetNumber(L, 2);
			 // LuaUtil's call yields nothing here, and the wrapper returns 0 results.
			 LuaUtil.SetCountryWarTitle(objID, iCountryID);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGoldMineDupAnimation(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.PlayGoldMineDupAnimation(objID);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerRideMount(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
            ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int iMountID = (int)LuaScriptMgr.GetNumber(L, 2);
			// Slots 3 and 4 are read as Lua booleans, the first passed as bDownRide and the second
			// as bDirectReise.
			bool bDownRide = LuaScriptMgr.GetBoolean(L, 3);
			bool bDirectReise = LuaScriptMgr.GetBoolean(L, 4);
			bool ret = LuaUtil.PlayerRideMount(objID, iMountID, bDownRide, bDirectReise);
            // The ride result is pushed as a boolean, making it the single return value.
            LuaScriptMgr.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerRideModelByTreeShipId(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
            ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
			// The tree-ship ID is truncated to an int, and nothing is returned to Lua.
			int iTreeShipID = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.PlayerRideModelByTreeShipId(objID, iTreeShipID);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTalentSkillActived(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			int iClass = (int)LuaScriptMgr.GetNumber(L, 1);
			// Argument 2 is read as an array of strings and passed with the class number to
			// LuaUtil.
			string[] strSkillArray = LuaScriptMgr.GetArrayString(L, 2);
			string[] ret = LuaUtil.GetTalentSkillActived(iClass, strSkillArray);
			// PushArray places the whole returned string array on the stack as one value, which is
			// why the count returned is 1.
			LuaScriptMgr.PushArray(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTalentSkillActived(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			int iClass = (int)LuaScriptMgr.GetNumber(L, 1);
			// Talent IDs come from slot 2 and skill IDs from slot 3, each as its own string array.
			string[] aTalentID = LuaScriptMgr.GetArrayString(L, 2);
			string[] aSkillID = LuaScriptMgr.GetArrayString(L, 3);
			LuaUtil.SetTalentSkillActived(iClass, aTalentID, aSkillID);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHidePanelTip(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			
			// The first argument is fetched as a Unity object of type GameObject and cast before
			// LuaUtil inspects it.
			GameObject goWindow = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
			
			bool bResult = LuaUtil.IsHidePanelTip(goWindow);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPanelRayCastScript(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			
			GameObject goWindow = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
			// The priority number is truncated to an int before LuaUtil attaches the raycast
			// script to the window.
			int prioritynum = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.AddPanelRayCastScript(goWindow, prioritynum);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPanelRayCastScriptCallBack(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			
			GameObject goWindow = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
			int prioritynum = (int)LuaScriptMgr.GetNumber(L, 2);
			// The Lua function at slot 3 is taken as a LuaFunction reference and handed to LuaUtil
			// together with the window and priority.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			LuaUtil.AddPanelRayCastScriptCallBack(goWindow, prioritynum, func);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PausePanelRayCast(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			
			GameObject goWindow = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
			// Pausing takes only the window object. ContinuePanelRayCast below takes the same kind
			// of argument.
			LuaUtil.PausePanelRayCast(goWindow);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContinuePanelRayCast(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			
			GameObject goWindow = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
			LuaUtil.ContinuePanelRayCast(goWindow);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIGridSort(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			
			// Slot 1 must hold a UIGrid component. Slot 2 holds the sort style as an integer.
			UIGrid uTable = (UIGrid)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIGrid));
			int sortStyle = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.SetUIGridSort(uTable, sortStyle);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIScrollViewMovement(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			
			UIScrollView uScrollView = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIScrollView));
			// Movement and the two following integers are each truncated from Lua numbers. All
			// three are passed positionally, so their order matters.
			int iMovement = (int)LuaScriptMgr.GetNumber(L, 2);
			int iOnly = (int)LuaScriptMgr.GetNumber(L, 3);
			int iOnly2 = (int)LuaScriptMgr.GetNumber(L, 4);
			LuaUtil.SetUIScrollViewMovement(uScrollView, iMovement, iOnly, iOnly2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUIScrollViewBottom(IntPtr L)
	{
		try 
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			
			UIScrollView uScrollView = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIScrollView));
			int iMovement = (int)LuaScriptMgr.GetNumber(L, 2);
			// LuaUtil returns a float here despite the name, so Lua receives a number rather than
			// a boolean.
			float bResult = LuaUtil.IsUIScrollViewBottom(uScrollView, iMovement);
			LuaScriptMgr.Push(L, bResult);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeStateLearnSkill(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);

			// The skill ID is truncated to an int before being passed to LuaUtil.
			int ID = (int)LuaScriptMgr.GetNumber(L, 1);

			LuaUtil.ChangeStateLearnSkill(ID);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_RemoveSkill(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);

			// Same single-ID form as ChangeStateLearnSkill, passed to the removal call.
			int ID = (int)LuaScriptMgr.GetNumber(L, 1);

			LuaUtil.Lua_RemoveSkill(ID);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SequenceTrigger(IntPtr L)
	{
		// This wrapper uses no try block and no fixed argument check. lua_gettop reports how many
		// arguments the script passed, and that count picks the LuaUtil overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// With one argument, only the sequence ID is passed, leaving the choice of the repeat
			// setting to LuaUtil's one-argument form.
			int sequenceID = (int)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.SequenceTrigger(sequenceID);
			return 0;
		}
		else if (count == 2)
		{
			int sequenceID = (int)LuaScriptMgr.GetNumber(L, 1);
			// With two arguments, slot 2 is read as a boolean and passed as the repeat flag.
			bool repeat = LuaScriptMgr.GetBoolean(L, 2);
			LuaUtil.SequenceTrigger(sequenceID, repeat);
			return 0;
		}
		// Any other count, such as 0 or 3 arguments, ends here with a fixed Lua error naming the
		// method.
		LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.SequenceTrigger");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginTrustShip(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);

			// The handle is converted to ulong and the second value truncated to int.
			// StopTrustShip later takes just a handle.
			ulong handle = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int iVal = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.BeginTrustShip(handle, iVal);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsIninTrustShip(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The boolean from LuaUtil is pushed as the single result.
			bool iRet = LuaUtil.IsIninTrustShip();
			LuaScriptMgr.Push(L, iRet);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHostPlayerExemptCombat(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool iRet = LuaUtil.IsHostPlayerExemptCombat();
			LuaScriptMgr.Push(L, iRet);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHostPlayerProtectEndTime(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The protection end time is an int from LuaUtil and reaches Lua as a number.
			int iRet = LuaUtil.GetHostPlayerProtectEndTime();
			LuaScriptMgr.Push(L, iRet);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTrustShip(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			ulong handle = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.StopTrustShip(handle);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StarGodWeapon(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			
			// The part number is truncated to an int. StopGodWeapon takes the same single
			// argument.
			int nPart = (int)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.StarGodWeapon(nPart);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopGodWeapon(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			int nPart = (int)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.StopGodWeapon(nPart);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnAllInitDLDataReady(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // This is a no-argument notification: it passes nothing in and returns nothing to Lua.
            LuaUtil.OnAllInitDLDataReady();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnAllInitDataReady(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // Same shape as OnAllInitDLDataReady, calling LuaUtil's other readiness notification.
            LuaUtil.OnAllInitDataReady();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateHostPlayerAllyCountry(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The single numeric argument, held in a local named sortStyle, is truncated to an int
            // and passed to LuaUtil.
            int sortStyle = (int)LuaScriptMgr.GetNumber(L, 1);
            LuaUtil.UpdateHostPlayerAllyCountry(sortStyle);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DecompressDirH(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            int iDirH = (int)LuaScriptMgr.GetNumber(L, 1);
            float x;
            float y;
            float z;
            // The three components come back through out parameters, because LuaUtil yields them
            // that way rather than as a return value.
            LuaUtil.DecompressDirH(iDirH, out x, out y,out z);
            // Pushing x, then y, then z and returning 3 lets a script write local x, y, z =
            // DecompressDirH(...) and receive them in that order.
            LuaScriptMgr.Push(L, x);
            LuaScriptMgr.Push(L, y);
            LuaScriptMgr.Push(L, z);
            return 3;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateWorldEventScopeOfPrompt(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            int npcid = (int)LuaScriptMgr.GetNumber(L, 1);
            // Only x and z are taken as floats. The radius at slot 4 is truncated, so 12.8 becomes
            // 12.
            float x = (float)LuaScriptMgr.GetNumber(L, 2);
            float z = (float)LuaScriptMgr.GetNumber(L, 3);
            int visionRadius = (int)LuaScriptMgr.GetNumber(L, 4);
            GameObject go = LuaUtil.CreateWorldEventScopeOfPrompt(npcid, x, z, visionRadius);
            // The GameObject created by LuaUtil is pushed back to the script as the single result.
            LuaScriptMgr.Push(L, go);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDyObjectGatherState(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
            // The state type is truncated to an int, and nothing is returned.
            int type = (int)LuaScriptMgr.GetNumber(L, 2);
            LuaUtil.SetDyObjectGatherState(objID, type);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayDyObjectGatherFX(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            ulong objID = (ulong)LuaScriptMgr.GetNumber(L, 1);
            // Only the object ID is passed, and the wrapper reports no result to Lua.
            LuaUtil.PlayDyObjectGatherFX(objID);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
}
