/*
 * Exposes EvteVex.LuaUtil operations to Lua scripts as native-callable functions in the
 * LuaCSFunction shape, each receiving the Lua state pointer L. Every call follows one path: read
 * positional slots from the Lua stack, convert them to the C# parameter types, make one forwarded
 * call, and, where the operation has an int or bool result, push that single value back. The
 * functions shown keep no state of their own, so anything that must persist between calls, such as
 * whether a menu or guide is open, lives behind EvteVex.LuaUtil. Any exception thrown along the
 * way is caught and re-raised in the script as a Lua error whose message is the exception's full
 * text.
 */
using System;
using LuaInterface;
using EvteVex;

public partial class LuaUtilWrap
{
    /// <summary>
    /// Every function in this class follows the same contract: check the exact argument count, read
    /// arguments from stack slots 1..n, call the matching EvteVex.LuaUtil method, and return
    /// how many values were pushed for the script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateLuaTable(IntPtr L)
    {
        // The two slots arrive as Lua numbers (doubles) and the casts truncate toward zero, so a
        // script passing 3.9 and -1.5 forwards 3 and -1 to LuaUtil.CreateLuaTable.
        try
        {
            // The count check comes before any slot is read, so slots 1 and 2 are only read once
            // the call's arity has been checked against 2.
            LuaScriptMgr.CheckArgsCount(L, 2);
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            EvteVex.LuaUtil.CreateLuaTable(arg0, arg1);
            return 1;
        }
        catch(Exception e)
        {
            // Exception.ToString() carries the exception type, message and managed stack trace, so
            // the Lua error text names the C# frame that failed rather than only the message.
            LuaDLL.luaL_error(L, e.ToString());
            // Every path must return an int, and 0 tells Lua that no values were left as results.
            return 0;
        } 
    }

    /// <summary>
    /// Reads the same two truncated integer slots as CreateLuaTable and forwards them to the test
    /// entry point. It returns 0, so a Lua caller that assigns its result gets nil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateLuaTableTest(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            EvteVex.LuaUtil.CreateLuaTableTest(arg0, arg1);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateTaskParam(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            // Slot 1 is a double before this cast, so ids above 2^53 cannot arrive intact:
            // 9007199254740993 is already 9007199254740992 when read. A negative or out-of-range
            // double has no specified ulong result in an unchecked conversion.
            ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
            // Slot order is id, flag, number, and the three reads follow the parameter order of
            // LuaUtil.UpdateTaskParam, so a script must pass the boolean second.
            bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            EvteVex.LuaUtil.UpdateTaskParam(arg0, arg1, arg2);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SubmitGameData(IntPtr L)
    {
        try
        {
            // Seven arguments are required; the check runs before any of the string reads below.
            LuaScriptMgr.CheckArgsCount(L, 7);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            string arg2 = LuaScriptMgr.GetLuaString(L, 3);
            string arg3 = LuaScriptMgr.GetLuaString(L, 4);
            string arg4 = LuaScriptMgr.GetLuaString(L, 5);
            string arg5 = LuaScriptMgr.GetLuaString(L, 6);
            string arg6 = LuaScriptMgr.GetLuaString(L, 7);
            // All seven slots share one type and are passed positionally, so nothing here can tell
            // a swapped pair apart; the order must match LuaUtil.SubmitGameData's parameters
            // exactly.
            EvteVex.LuaUtil.SubmitGameData(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestMM(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            // The double narrows to float, rounding to the nearest representable value: 0.1
            // becomes about 0.100000001, and integers above 2^24 lose precision, so 16777217
            // becomes 16777216.
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            string arg2 = LuaScriptMgr.GetLuaString(L, 3);
            string arg3 = LuaScriptMgr.GetLuaString(L, 4);
            // One float followed by three strings, forwarded in slot order.
            EvteVex.LuaUtil.RequestMM(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateRoleInfo(IntPtr L)
    {
        try
        {
            // One string is forwarded as read; any structure inside it is parsed by
            // EvteVex.LuaUtil, not by this wrapper.
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.UpdateRoleInfo(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MonyMMInfo(IntPtr L)
    {
        try
        {
            // Same one-string shape as UpdateRoleInfo, forwarding slot 1 to LuaUtil.MonyMMInfo.
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.MonyMMInfo(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int freeLogin(IntPtr L)
    {
        try
        {
            // Zero-argument functions still run the count check with 0 even though no slot is read
            // afterwards.
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.freeLogin();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// showCustom, showFloatMenu and closeFloatMenu take no arguments and push nothing, so their
    /// Lua calls yield no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int showCustom(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.showCustom();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int showFloatMenu(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.showFloatMenu();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// This layer tracks no open or closed state, so closeFloatMenu is forwarded whether or not
    /// showFloatMenu was called first.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int closeFloatMenu(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.closeFloatMenu();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeRoleLogin(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // The meaning of the returned code is defined by EvteVex.LuaUtil, not by this
            // wrapper.
            int o = EvteVex.LuaUtil.ChangeRoleLogin();
            // Push places the int on the Lua stack and the return value of 1 makes it the single
            // result, so local code = ChangeRoleLogin() receives it.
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
    /// Login, LogOut and Quit share ChangeRoleLogin's shape: no arguments, one int pushed and 1
    /// returned. The meaning of the code is defined by EvteVex.LuaUtil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Login(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            int o = EvteVex.LuaUtil.Login();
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
    static int LogOut(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            int o = EvteVex.LuaUtil.LogOut();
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
    static int Quit(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // The result is pushed only after LuaUtil.Quit returns; if that call throws, the catch
            // block raises the error instead and nothing is pushed.
            int o = EvteVex.LuaUtil.Quit();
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
    /// Forwarded with no arguments and no result, so a script gets no value back to tell whether
    /// the configuration step succeeded.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitGameServerConfig(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.InitGameServerConfig();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// The flow-view functions pair a bool query with create and remove calls, but this layer does
    /// not consult IsCanControlFlowView before forwarding CreateFlowView or RemoveFlowView, so any
    /// gating has to happen in the script or in LuaUtil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateFlowView(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.CreateFlowView();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsCanControlFlowView(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.IsCanControlFlowView();
            // The bool is the only value pushed, and returning 1 hands exactly that value to the
            // script.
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
    static int RemoveFlowView(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.RemoveFlowView();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// Another query and action pair: IsShowUserCenter pushes one bool and EnterUserCenter pushes
    /// nothing. The two calls are independent here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsShowUserCenter(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.IsShowUserCenter();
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
    static int EnterUserCenter(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.EnterUserCenter();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// canOpenBBS and showBBS follow the same query-then-action pattern, and neither checks the
    /// other in this wrapper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int canOpenBBS(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.canOpenBBS();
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
    static int showBBS(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.showBBS();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// hasYSDKVPlayer pushes a bool and showYSDKVPlayer forwards a call with no arguments and no
    /// result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int hasYSDKVPlayer(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.hasYSDKVPlayer();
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
    static int showYSDKVPlayer(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.showYSDKVPlayer();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// hasGameServerCostomService returns a bool and gameServerCostomService performs the action;
    /// both names are kept as declared on EvteVex.LuaUtil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int hasGameServerCostomService(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.hasGameServerCostomService();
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
    static int gameServerCostomService(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.gameServerCostomService();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// Takes no arguments and returns nothing to Lua; everything it does happens inside
    /// LuaUtil.Other.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Other(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.Other();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// HasAntiAddictionQuery and AntiAddictionQuery form another bool query and action pair with no
    /// shared state in this class.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasAntiAddictionQuery(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.HasAntiAddictionQuery();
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
    static int AntiAddictionQuery(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.AntiAddictionQuery();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// HasShare pushes one bool, and Share forwards a call with no arguments and no result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasShare(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.HasShare();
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
    static int Share(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.Share();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// The next four functions each read one string from slot 1 and forward it unchanged, with no
    /// result pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int openGameGradeActivity(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.openGameGradeActivity(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int firstTimeExperience(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.firstTimeExperience(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int retention(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.retention(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// The string is handed over as read; any format inside it is interpreted by
    /// LuaUtil.purchaseCompleteLog.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int purchaseCompleteLog(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.purchaseCompleteLog(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int pushEnable(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Truncation toward zero means a fractional flag collapses: 1.0 or 1.9 sends 1, but
            // 0.9 sends 0. Scripts need to pass whole numbers.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            EvteVex.LuaUtil.pushEnable(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// Reads one string from slot 1 and forwards it to LuaUtil.setPushIcon.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int setPushIcon(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.setPushIcon(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int nightPushEnable(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Same truncating integer read as pushEnable, so 0.5 arrives as 0.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            EvteVex.LuaUtil.nightPushEnable(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// Reads one string from slot 1 and forwards it to LuaUtil.googleAchievementsUnlock; nothing is
    /// pushed back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int googleAchievementsUnlock(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            EvteVex.LuaUtil.googleAchievementsUnlock(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// isUseGoogleAchievements pushes a bool, and openGoogleAchievements forwards a call with no
    /// arguments; neither checks the other here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int isUseGoogleAchievements(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.isUseGoogleAchievements();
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
    static int openGoogleAchievements(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.openGoogleAchievements();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// isUseNaverCafePlugSdk pushes a bool. The four calls after it take no arguments and do not
    /// check that bool in this layer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int isUseNaverCafePlugSdk(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            bool o = EvteVex.LuaUtil.isUseNaverCafePlugSdk();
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
    static int openNaverCafeApp(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.openNaverCafeApp();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int showNaverCafePlugWidget(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.showNaverCafePlugWidget();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// openHome and openBoard take no arguments and push nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int openHome(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.openHome();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int openBoard(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.openBoard();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// Forwarded with no arguments; the script cannot choose which purchase is consumed through
    /// this function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CallConsumePurchase(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.CallConsumePurchase();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SwitchAccount(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // Same shape as Login: no arguments, and one int pushed as the call's only result.
            int o = EvteVex.LuaUtil.SwitchAccount();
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
    static int CheckCanLoginBySdk(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // The int from the SDK login check is pushed as the single result; its meaning is
            // defined by EvteVex.LuaUtil.
            int o = EvteVex.LuaUtil.CheckCanLoginBySdk();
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
    static int StartGuideMove(IntPtr L)
    {
        try
        {
            // The guide functions take one string followed by three ints, which are truncated from
            // Lua numbers, so 12.7 arrives as 12.
            LuaScriptMgr.CheckArgsCount(L, 4);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
            EvteVex.LuaUtil.StartGuideMove(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    /// <summary>
    /// EndGuideMove takes no arguments and so cannot name which guide to end; any pairing with
    /// StartGuideMove is tracked outside this wrapper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EndGuideMove(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.EndGuideMove();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartGuideWall(IntPtr L)
    {
        try
        {
            // Same string-then-three-ints layout as StartGuideMove, read in the same slot order.
            LuaScriptMgr.CheckArgsCount(L, 4);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
            EvteVex.LuaUtil.StartGuideWall(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EndGuideWall(IntPtr L)
    {
        try
        {
            // The end call takes no arguments, like EndGuideMove, and forwards directly to
            // LuaUtil.EndGuideWall.
            LuaScriptMgr.CheckArgsCount(L, 0);
            EvteVex.LuaUtil.EndGuideWall();
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetIsCountryWar(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The boolean is in slot 1 and the number in slot 2, so this is the reverse of
            // UpdateTaskParam's flag position.
            bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            EvteVex.LuaUtil.SetIsCountryWar(arg0, arg1);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartMoveTrigger(IntPtr L)
    {
        try
        {
            // Six integer slots are read in order; each one is truncated from a double, and values
            // outside int range have no specified result.
            LuaScriptMgr.CheckArgsCount(L, 6);
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
            int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
            EvteVex.LuaUtil.StartMoveTrigger(arg0, arg1, arg2, arg3, arg4, arg5);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EndMoveTrigger(IntPtr L)
    {
        try
        {
            // EndMoveTrigger takes one int while StartMoveTrigger takes six; this wrapper does no
            // matching between them.
            LuaScriptMgr.CheckArgsCount(L, 1);
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            EvteVex.LuaUtil.EndMoveTrigger(arg0);
            return 0;
        }
        catch(Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NpcArrowTrigger(IntPtr L)
    {
        try
        {
            // The slot types are mixed: numbers in slots 1 and 3, strings in 2, 4, 5 and 6. Each
            // read uses the accessor for its slot's type, so the script's argument order must
            // match.
            LuaScriptMgr.CheckArgsCount(L, 6);
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            string arg3 = LuaScriptMgr.GetLuaString(L, 4);
            string arg4 = LuaScriptMgr.GetLuaString(L, 5);
            string arg5 = LuaScriptMgr.GetLuaString(L, 6);
            EvteVex.LuaUtil.NpcArrowTrigger(arg0, arg1, arg2, arg3, arg4, arg5);
            return 0;
        }
        catch(Exception e)
        {
            // As in every function here, the caught exception is re-raised as a Lua error carrying
            // its full text.
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        } 
    }

}
