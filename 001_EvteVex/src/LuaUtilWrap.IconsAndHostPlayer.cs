/*
 * Exposes LuaUtil's static helpers to Lua scripts as raw Lua C callbacks for icon atlases, preview
 * players and NPCs, debug commands and host-player actions. Each callback reads its arguments from
 * the Lua stack by 1-based index, converts them to C# types, and forwards them to the matching
 * LuaUtil method. Any result is pushed back onto the stack, and the returned int tells Lua how
 * many values were pushed. Fixed-arity wrappers check the argument count first and wrap the whole
 * call in try/catch. The few overloaded ones instead branch on lua_gettop to choose a LuaUtil
 * overload.
 */
using EvteVex;
using LuaInterface;
using System;
using UnityEngine;

public partial class LuaUtilWrap
{
    /// <summary>
    /// The MonoPInvokeCallback attribute on every callback lets an ahead-of-time compiled Mono
    /// runtime hand this static method to native Lua as a LuaCSFunction pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int C2SSendDebugCmd(IntPtr L)
    {
        try
        {
            // All five arguments are required. CheckArgsCount throws on any other count, and the
            // catch below turns that into a Lua error.
            LuaScriptMgr.CheckArgsCount(L, 5);
            // Lua numbers arrive as doubles, and the casts truncate toward zero. For example, 7.9
            // becomes 7 and -2.5 becomes -2, so a fractional id from Lua silently loses its
            // fraction.
            ushort cntypeid = (ushort)LuaScriptMgr.GetNumber(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
            // Nothing is pushed back, so the method returns 0 and the Lua caller gets no results.
            LuaUtil.C2SSendDebugCmd(cntypeid, arg1, arg2, arg3, arg4);
            return 0;
        }
        catch (Exception e)
        {
            // The exception is reported through luaL_error using its full ToString text, stack
            // trace included, so the Lua side sees the C# call site.
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCommandLineUserNameArg(IntPtr L)
    {
        try
        {
            // This call takes no arguments, so calling it from Lua with any argument raises an
            // error rather than ignoring the extra value.
            LuaScriptMgr.CheckArgsCount(L, 0);
            string commandLineUserNameArg = LuaUtil.GetCommandLineUserNameArg();
            // Returning 1 makes the pushed string the single Lua return value.
            LuaScriptMgr.Push(L, commandLineUserNameArg);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int TransferStringCodec(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The string on the stack is read as a C# string and passed with the codec number. The
            // result is pushed as a LuaStringBuffer rather than a string, so it reaches Lua in the
            // form LuaScriptMgr gives that type.
            string luaString = LuaScriptMgr.GetLuaString(L, 1);
            int codec = (int)LuaScriptMgr.GetNumber(L, 2);
            LuaStringBuffer luaStringBuffer = LuaUtil.TransferStringCodec(luaString, codec);
            LuaScriptMgr.Push(L, luaStringBuffer);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int NewFirstShowPlayer(IntPtr L)
    {
        try
        {
            // Argument 1 is a numeric id and argument 2 a boolean. Both must be present for
            // CheckArgsCount to pass.
            LuaScriptMgr.CheckArgsCount(L, 2);
            int id = (int)LuaScriptMgr.GetNumber(L, 1);
            bool flag = LuaScriptMgr.GetBoolean(L, 2);
            FirstShowPlayer o = LuaUtil.NewFirstShowPlayer(id, flag);
            // PushObject hands the plain C# FirstShowPlayer to Lua as an object handle.
            // IsSkeletonReady, PlayerUpdate, PlayerRootObject and PlayerDispose read that same
            // handle back with GetNetObject.
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsSkeletonReady(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // GetNetObject reads argument 1 as a FirstShowPlayer, normally the handle returned by
            // NewFirstShowPlayer. The readiness flag is pushed back as a Lua boolean.
            bool b = LuaUtil.IsSkeletonReady((FirstShowPlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(FirstShowPlayer)));
            LuaScriptMgr.Push(L, b);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayerUpdate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The FirstShowPlayer handle from Lua is forwarded for a per-call update. Nothing is
            // returned, so Lua drives how often this runs.
            LuaUtil.PlayerUpdate((FirstShowPlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(FirstShowPlayer)));
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int NpcUpdate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // This takes a FristShowNPC handle of the kind pushed by NewFristShowNPC and forwards
            // it to LuaUtil.NpcUpdate.
            LuaUtil.NpcUpdate((FristShowNPC)LuaScriptMgr.GetNetObject(L, 1, typeof(FristShowNPC)));
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayerDispose(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // This forwards the FirstShowPlayer handle to PlayerDispose. The Lua-side handle is
            // not cleared here, so the script still holds it after this call.
            LuaUtil.PlayerDispose((FirstShowPlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(FirstShowPlayer)));
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayerRootObject(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            GameObject rootObject = LuaUtil.PlayerRootObject((FirstShowPlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(FirstShowPlayer)));
            // The cast to UnityEngine.Object selects the Push overload for Unity objects, so the
            // root GameObject reaches Lua as a Unity object reference.
            LuaScriptMgr.Push(L, (UnityEngine.Object)rootObject);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int NewFristShowNPC(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // GetUnityObject reads argument 1 as a GameObject to serve as the NPC's root. Argument
            // 2 is the boolean trigger flag.
            GameObject rootObject = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
            bool canTriggerImediatelly = LuaScriptMgr.GetBoolean(L, 2);
            FristShowNPC o = LuaUtil.NewFristShowNPC(rootObject, canTriggerImediatelly);
            // The new FristShowNPC goes back to Lua as a plain object handle for later NpcUpdate
            // calls.
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetItemIcon(IntPtr L)
    {
        // lua_gettop gives the number of arguments Lua passed, and it picks the overload.
        // GetItemIcon() returns the default item atlas, GetItemIcon("name") uses the string, and
        // two or more arguments fall through to the error.
        int num = LuaDLL.lua_gettop(L);
        if (num == 0)
        {
            UIAtlas itemIcon = LuaUtil.GetItemIcon();
            LuaScriptMgr.Push(L, (UnityEngine.Object)itemIcon);
            return 1;
        }
        // Unlike the fixed-arity wrappers, this branch has no try block, so only a wrong argument
        // count is turned into a Lua error here.
        if (num == 1)
        {
            string luaString = LuaScriptMgr.GetLuaString(L, 1);
            UIAtlas itemIcon2 = LuaUtil.GetItemIcon(luaString);
            LuaScriptMgr.Push(L, (UnityEngine.Object)itemIcon2);
            return 1;
        }
        // This is reached for any argument count other than 0 or 1. It raises a Lua error naming
        // LuaUtil.GetItemIcon.
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.GetItemIcon");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetPublicIcon(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // The shared public atlas takes no arguments and is pushed as a Unity object.
            UIAtlas publicIcon = LuaUtil.GetPublicIcon();
            LuaScriptMgr.Push(L, (UnityEngine.Object)publicIcon);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSkillIcon(IntPtr L)
    {
        // This uses the same arity dispatch as GetItemIcon. Zero arguments give the default skill
        // atlas, one string argument gives the named variant, and anything else raises an error.
        int num = LuaDLL.lua_gettop(L);
        if (num == 0)
        {
            UIAtlas skillIcon = LuaUtil.GetSkillIcon();
            LuaScriptMgr.Push(L, (UnityEngine.Object)skillIcon);
            return 1;
        }
        // Argument 1 is read as a string and nothing else is checked. Any other count, such as 2,
        // reaches the error call below.
        if (num == 1)
        {
            string luaString = LuaScriptMgr.GetLuaString(L, 1);
            UIAtlas skillIcon2 = LuaUtil.GetSkillIcon(luaString);
            LuaScriptMgr.Push(L, (UnityEngine.Object)skillIcon2);
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.GetSkillIcon");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetItemIconById(IntPtr L)
    {
        try
        {
            // The single numeric id is truncated to int before the atlas lookup.
            LuaScriptMgr.CheckArgsCount(L, 1);
            int id = (int)LuaScriptMgr.GetNumber(L, 1);
            UIAtlas itemIconById = LuaUtil.GetItemIconById(id);
            LuaScriptMgr.Push(L, (UnityEngine.Object)itemIconById);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetItemIconByIdAndSpriteName(IntPtr L)
    {
        try
        {
            // Argument 1 is the numeric id and argument 2 the sprite name. Both go to LuaUtil,
            // which returns the atlas to push.
            LuaScriptMgr.CheckArgsCount(L, 2);
            int id = (int)LuaScriptMgr.GetNumber(L, 1);
            string luaString = LuaScriptMgr.GetLuaString(L, 2);
            UIAtlas itemIconByIdAndSpriteName = LuaUtil.GetItemIconByIdAndSpriteName(id, luaString);
            LuaScriptMgr.Push(L, (UnityEngine.Object)itemIconByIdAndSpriteName);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetEquipIcon(IntPtr L)
    {
        // This uses arity dispatch like GetItemIcon. GetEquipIcon() returns the default equipment
        // atlas, and GetEquipIcon("name") returns the named one.
        int num = LuaDLL.lua_gettop(L);
        if (num == 0)
        {
            UIAtlas equipIcon = LuaUtil.GetEquipIcon();
            LuaScriptMgr.Push(L, (UnityEngine.Object)equipIcon);
            return 1;
        }
        if (num == 1)
        {
            string luaString = LuaScriptMgr.GetLuaString(L, 1);
            UIAtlas equipIcon2 = LuaUtil.GetEquipIcon(luaString);
            LuaScriptMgr.Push(L, (UnityEngine.Object)equipIcon2);
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.GetEquipIcon");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetSpriteNameById(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            // The target UISprite comes from a Unity object on the stack. The id and sprite name
            // then let LuaUtil change that sprite in place, so nothing is returned.
            UISprite target_Sprite = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            int id = (int)LuaScriptMgr.GetNumber(L, 2);
            string luaString = LuaScriptMgr.GetLuaString(L, 3);
            LuaUtil.SetSpriteNameById(target_Sprite, id, luaString);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetSpriteAltasAndIconBySpriteName(IntPtr L)
    {
        try
        {
            // The sprite and a sprite name are passed on. LuaUtil chooses the atlas and icon for
            // the existing UISprite, and Lua gets no return value.
            LuaScriptMgr.CheckArgsCount(L, 2);
            UISprite sprite_Icon = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            string luaString = LuaScriptMgr.GetLuaString(L, 2);
            LuaUtil.SetSpriteAltasAndIconBySpriteName(sprite_Icon, luaString);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetCardBigIconBySpriteName(IntPtr L)
    {
        try
        {
            // This has the same shape as SetSpriteAltasAndIconBySpriteName but routes to the big
            // card icon setter.
            LuaScriptMgr.CheckArgsCount(L, 2);
            UISprite sprite_Icon = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            string luaString = LuaScriptMgr.GetLuaString(L, 2);
            LuaUtil.SetCardBigIconBySpriteName(sprite_Icon, luaString);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetCardNormalIconBySpriteName(IntPtr L)
    {
        try
        {
            // This has the same shape again but calls the normal-size card icon setter.
            LuaScriptMgr.CheckArgsCount(L, 2);
            UISprite sprite_Icon = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            string luaString = LuaScriptMgr.GetLuaString(L, 2);
            LuaUtil.SetCardNormalIconBySpriteName(sprite_Icon, luaString);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetCardIconWithAtlasName(IntPtr L)
    {
        // With three arguments (sprite, string, string) the LuaUtil overload returns a bool. It is
        // pushed, so Lua receives one result.
        int num = LuaDLL.lua_gettop(L);
        if (num == 3)
        {
            UISprite sprite_Icon = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            string luaString = LuaScriptMgr.GetLuaString(L, 2);
            string luaString2 = LuaScriptMgr.GetLuaString(L, 3);
            bool flag = LuaUtil.SetCardIconWithAtlasName(sprite_Icon, luaString, luaString2);
            LuaScriptMgr.Push(L, flag);
            return 1;
        }
        // With four arguments (sprite and three strings) a different overload runs. Any value it
        // returns is discarded and the Lua caller gets nothing back.
        if (num == 4)
        {
            UISprite sprite_Icon2 = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            string luaString3 = LuaScriptMgr.GetLuaString(L, 2);
            string luaString4 = LuaScriptMgr.GetLuaString(L, 3);
            string luaString5 = LuaScriptMgr.GetLuaString(L, 4);
            // Returning 0 here means the four-argument form yields no Lua result, unlike the
            // three-argument form.
            LuaUtil.SetCardIconWithAtlasName(sprite_Icon2, luaString3, luaString4, luaString5);
            return 0;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.SetCardIconWithAtlasName");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadUIAtlasInBundle(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            string luaString = LuaScriptMgr.GetLuaString(L, 1);
            // The atlas is loaded by the name given in argument 1 and pushed as a Unity object.
            UIAtlas o = LuaUtil.LoadUIAtlasInBundle(luaString);
            LuaScriptMgr.Push(L, (UnityEngine.Object)o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadAtlasAndSetSprite(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Argument 1 must be a UISprite and argument 2 a string. LuaUtil loads the named atlas
            // and applies it to the sprite, with no value returned.
            UISprite sprite = (UISprite)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite)));
            string luaString = LuaScriptMgr.GetLuaString(L, 2);
            LuaUtil.LoadAtlasAndSetSprite(sprite, luaString);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ApplyShortCut(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The shortcut id is truncated to int, and the int result from LuaUtil is pushed as a
            // Lua number.
            int shortCutId = (int)LuaScriptMgr.GetNumber(L, 1);
            int num = LuaUtil.ApplyShortCut(shortCutId);
            LuaScriptMgr.Push(L, num);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ApplyShortCutImediatelly(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            int shortCutId = (int)LuaScriptMgr.GetNumber(L, 1);
            // This mirrors ApplyShortCut but calls the immediate variant. Its int result is also
            // pushed back as one Lua value.
            int num = LuaUtil.ApplyShortCutImediatelly(shortCutId);
            LuaScriptMgr.Push(L, num);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_ChangeNormalAttackSkill(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            int skill_id = (int)LuaScriptMgr.GetNumber(L, 1);
            // The new normal-attack skill id is forwarded, and the bool outcome is returned to
            // Lua.
            bool b = LuaUtil.HostPlayer_ChangeNormalAttackSkill(skill_id);
            LuaScriptMgr.Push(L, b);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int UpdatePlayerTeamInfo(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Player ids are read as Lua doubles and cast to ulong. Ids above 2^53 cannot be held
            // exactly in a double, so they reach LuaUtil rounded.
            ulong playerId = (ulong)LuaScriptMgr.GetNumber(L, 1);
            int teamId = (int)LuaScriptMgr.GetNumber(L, 2);
            LuaUtil.UpdatePlayerTeamInfo(playerId, teamId);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSkillLevel(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            int skillId = (int)LuaScriptMgr.GetNumber(L, 1);
            byte skillLevel = LuaUtil.GetSkillLevel(skillId);
            // The skill level is a byte from 0 to 255, pushed as a Lua number.
            LuaScriptMgr.Push(L, skillLevel);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetUIInputType(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The input type arrives as a plain int and is passed with the UIInput component. Any
            // mapping to an input mode is left to LuaUtil.
            UIInput inputComponent = (UIInput)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput)));
            int inputType = (int)LuaScriptMgr.GetNumber(L, 2);
            LuaUtil.SetUIInputType(inputComponent, inputType);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetKingInfo(IntPtr L)
    {
        try
        {
            // There are four required arguments: team id, a king flag for the team, a face id and
            // a name.
            LuaScriptMgr.CheckArgsCount(L, 4);
            int team_id = (int)LuaScriptMgr.GetNumber(L, 1);
            bool team_is_king = LuaScriptMgr.GetBoolean(L, 2);
            int kingFaceId = (int)LuaScriptMgr.GetNumber(L, 3);
            string kingName = LuaScriptMgr.GetLuaString(L, 4);
            LuaUtil.SetKingInfo(team_id, team_is_king, kingFaceId, kingName);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetPlayerPos(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            // Only argument 1, the player id, is read here. The coordinates come back through out
            // parameters.
            ulong player_id = (ulong)LuaScriptMgr.GetNumber(L, 1);
            float x, y, z;
            LuaUtil.GetPlayerPos(player_id, out x, out y, out z);
            // The three floats are pushed in x, y, z order. Returning 3 makes them three separate
            // Lua return values, as in local x, y, z = GetPlayerPos(id).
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
    private static int GetPlayerDirection(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            ulong player_id = (ulong)LuaScriptMgr.GetNumber(L, 1);
            float x, y, z;
            // This works like GetPlayerPos but fills the out parameters from GetPlayerDirection.
            // The three components come back as three Lua results in x, y, z order.
            LuaUtil.GetPlayerDirection(player_id, out x, out y, out z);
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
    private static int HostPlayer_CanTouchTarget(IntPtr L)
    {
        try
        {
            // The target is given as two float coordinates plus an int distance in cells. The
            // yes/no answer is pushed as a boolean.
            LuaScriptMgr.CheckArgsCount(L, 3);
            float target_x = (float)LuaScriptMgr.GetNumber(L, 1);
            float target_y = (float)LuaScriptMgr.GetNumber(L, 2);
            int cell_distance = (int)LuaScriptMgr.GetNumber(L, 3);
            bool b = LuaUtil.HostPlayer_CanTouchTarget(target_x, target_y, cell_distance);
            LuaScriptMgr.Push(L, b);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_CanTouchTargetById(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Here the target is identified by a string id instead of coordinates, with the same
            // cell distance and boolean result.
            string target_id = LuaScriptMgr.GetLuaString(L, 1);
            int cell_distance = (int)LuaScriptMgr.GetNumber(L, 2);
            bool b = LuaUtil.HostPlayer_CanTouchTargetById(target_id, cell_distance);
            LuaScriptMgr.Push(L, b);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_TryMoveTo(IntPtr L)
    {
        try
        {
            // Exactly eight arguments are required, the most of any callback here. Every one must
            // be supplied from Lua, including the callback in position 7.
            LuaScriptMgr.CheckArgsCount(L, 8);
            int moveMap = (int)LuaScriptMgr.GetNumber(L, 1);
            float x = (float)LuaScriptMgr.GetNumber(L, 2);
            float y = (float)LuaScriptMgr.GetNumber(L, 3);
            float z = (float)LuaScriptMgr.GetNumber(L, 4);
            bool is_pf = LuaScriptMgr.GetBoolean(L, 5);
            float distance = (float)LuaScriptMgr.GetNumber(L, 6);
            // GetLuaFunction wraps the Lua function in argument 7 as a LuaFunction. It is passed
            // to LuaUtil, which decides when, if ever, it runs.
            LuaFunction callback = LuaScriptMgr.GetLuaFunction(L, 7);
            // The last argument is a numeric type code. It is truncated to int like the other
            // numbers and passed through unchanged.
            int Type = (int)LuaScriptMgr.GetNumber(L, 8);
            LuaUtil.HostPlayer_TryMoveTo(moveMap, x, y, z, is_pf, distance, callback, Type);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_PickUpMine(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // One numeric argument is truncated to int and forwarded. Nothing is returned to Lua.
            int num = (int)LuaScriptMgr.GetNumber(L, 1);
            LuaUtil.HostPlayer_PickUpMine(num);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_GatherImediatelly(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The item id passes through the same double-to-ulong cast as other 64-bit ids, with
            // the same precision limit above 2^53.
            ulong itemId = (ulong)LuaScriptMgr.GetNumber(L, 1);
            LuaUtil.HostPlayer_GatherImediatelly(itemId);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_StopAll(IntPtr L)
    {
        try
        {
            // This takes no arguments and returns nothing. It only triggers
            // LuaUtil.HostPlayer_StopAll.
            LuaScriptMgr.CheckArgsCount(L, 0);
            LuaUtil.HostPlayer_StopAll();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BeginCaptchNPC(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The NPC instance id is read as a ulong from a Lua number and passed to
            // BeginCaptchNPC.
            ulong npcInstID = (ulong)LuaScriptMgr.GetNumber(L, 1);
            LuaUtil.BeginCaptchNPC(npcInstID);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BeginCaptchNPC_Imediatelly(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The id is read the same way as in BeginCaptchNPC but forwarded to the immediate
            // variant.
            ulong npcInstID = (ulong)LuaScriptMgr.GetNumber(L, 1);
            LuaUtil.BeginCaptchNPC_Imediatelly(npcInstID);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_TabSelectNPC(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            int type = (int)LuaScriptMgr.GetNumber(L, 1);
            // The type argument selects the kind of tab selection. The chosen NPC's ulong id is
            // returned to Lua.
            ulong o = LuaUtil.HostPlayer_TabSelectNPC(type);
            // The ulong is pushed as a Lua number, so ids beyond 2^53 lose precision on the way
            // back, just as on input.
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
    private static int HostPlayer_InteractToNpc(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The NPC instance id is forwarded to start an interaction. There is no result.
            ulong npcInstID = (ulong)LuaScriptMgr.GetNumber(L, 1);
            LuaUtil.HostPlayer_InteractToNpc(npcInstID);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_StopFly(IntPtr L)
    {
        try
        {
            // This takes no arguments and returns no values. It forwards directly to
            // HostPlayer_StopFly.
            LuaScriptMgr.CheckArgsCount(L, 0);
            LuaUtil.HostPlayer_StopFly();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HostPlayer_IsFlying(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 0);
            // The flying state is pushed as a single Lua boolean, so a script can check it before
            // calling HostPlayer_StopFly.
            bool b = LuaUtil.HostPlayer_IsFlying();
            LuaScriptMgr.Push(L, b);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
}
