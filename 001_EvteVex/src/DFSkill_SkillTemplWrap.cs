/*
 * Exposes DFSkill.SkillTempl to Lua: Register installs a constructor, a type query, method
 * callbacks and field getter/setter pairs under the name "DFSkill.SkillTempl". Field reads and
 * writes arrive at the get_/set_ callbacks with the target object in stack slot 1 and, for writes,
 * the new value in slot 3. Method calls arrive with self in slot 1 and arguments from slot 2 on.
 * Each callback converts Lua values to the template's C# types, reads or writes the template, and
 * returns how many results it left on the Lua stack. Failures come back to the calling script as
 * Lua errors.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Holds no per-object state; every member is static, and every callback takes only the Lua state
/// pointer and works entirely through the values on that state's stack.
/// </summary>
public class DFSkill_SkillTemplWrap
{
    /// <summary>
    /// Cached once per process and handed back unchanged by GetClassType, so scripts get the same
    /// Type object on every call.
    /// </summary>
    static Type classType = typeof(DFSkill.SkillTempl);

    /// <summary>
    /// Must run against a given Lua state before any script there touches DFSkill.SkillTempl, since
    /// until then neither the constructor nor any member name below is bound.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each entry binds the string a script calls to a static callback; the strings are the
        // script-facing contract, so renaming one, even odd spellings such as "SetSkillTyep",
        // breaks every script using the old name. "New" is the constructor and maps to
        // _CreateDFSkill_SkillTempl.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetSection", GetSection),
            new LuaMethod("NewSectionByNum", NewSectionByNum),
            new LuaMethod("GetCoolTime", GetCoolTime),
            new LuaMethod("SetSectionArr", SetSectionArr),
            new LuaMethod("SetSkillId", SetSkillId),
            new LuaMethod("SetSkillName", SetSkillName),
            new LuaMethod("SetSkillTyep", SetSkillTyep),
            new LuaMethod("SetCoolTime", SetCoolTime),
            new LuaMethod("SetOccupationMask", SetOccupationMask),
            new LuaMethod("SetSkillFightType", SetSkillFightType),
            new LuaMethod("SetMaxLevel", SetMaxLevel),
            new LuaMethod("SetCoolDownGroupId", SetCoolDownGroupId),
            new LuaMethod("SetWaitInputTime", SetWaitInputTime),
            new LuaMethod("SetDesc", SetDesc),
            new LuaMethod("SetLearnRequireLevel", SetLearnRequireLevel),
            new LuaMethod("SetLearnConsumptionCoppers", SetLearnConsumptionCoppers),
            new LuaMethod("SetSkillTimeType", SetSkillTimeType),
            new LuaMethod("SetIcon1", SetIcon1),
            new LuaMethod("SetforbidStateUsable", SetforbidStateUsable),
            new LuaMethod("SetSectionNum", SetSectionNum),
            new LuaMethod("SetUseInState", SetUseInState),
            new LuaMethod("SetTalent", SetTalent),
            new LuaMethod("New", _CreateDFSkill_SkillTempl),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each entry pairs the key a script indexes with (obj.skill_id and so on) with the
        // callback for reading it and the one for writing it; reading obj.talent runs get_talent,
        // assigning obj.talent = t runs set_talent.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("sections", get_sections, set_sections),
            new LuaField("skill_id", get_skill_id, set_skill_id),
            new LuaField("skill_name", get_skill_name, set_skill_name),
            new LuaField("skill_type", get_skill_type, set_skill_type),
            new LuaField("cool_time", get_cool_time, set_cool_time),
            new LuaField("occupationMask", get_occupationMask, set_occupationMask),
            new LuaField("skillFightType", get_skillFightType, set_skillFightType),
            new LuaField("maxLevel", get_maxLevel, set_maxLevel),
            new LuaField("skillGroupCoolDownId", get_skillGroupCoolDownId, set_skillGroupCoolDownId),
            new LuaField("waitInputTime", get_waitInputTime, set_waitInputTime),
            new LuaField("desc", get_desc, set_desc),
            new LuaField("learn_required_level", get_learn_required_level, set_learn_required_level),
            new LuaField("learn_consumption_coppers", get_learn_consumption_coppers, set_learn_consumption_coppers),
            new LuaField("skill_time_type", get_skill_time_type, set_skill_time_type),
            new LuaField("icon_1", get_icon_1, set_icon_1),
            new LuaField("forbidStateUsable", get_forbidStateUsable, set_forbidStateUsable),
            new LuaField("sectionNum", get_sectionNum, set_sectionNum),
            new LuaField("useInState", get_useInState, set_useInState),
            new LuaField("talent", get_talent, set_talent),
        };

        // The base type given is object, so the Lua-side class inherits nothing from other
        // registered wrappers; the regs and fields arrays become its methods and properties.
        LuaScriptMgr.RegisterLib(L, "DFSkill.SkillTempl", typeof(DFSkill.SkillTempl), regs, fields, typeof(object));
    }

    /// <summary>
    /// The attribute marks the method as a native callback, which ahead-of-time compiled platforms
    /// need for delegates passed into the Lua library.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateDFSkill_SkillTempl(IntPtr L)
    {
        // Only the parameterless form is bound: SkillTempl.New() creates an instance, while
        // SkillTempl.New(5) or any other call with arguments falls through to the error below.
        if (LuaDLL.lua_gettop(L) == 0)
        {
            DFSkill.SkillTempl obj = new DFSkill.SkillTempl();
            // The new instance is handed to Lua, and the return value 1 tells Lua that one result
            // sits on the stack.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // luaL_error raises a Lua error and does not come back to this frame normally; the return
        // exists only to satisfy the C# signature.
        return LuaDLL.luaL_error(L, "invalid arguments to method: DFSkill.SkillTempl.New");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached Type rather than calling typeof each time; the return of 1 counts that
        // single result.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Runs when a script reads obj.sections; Lua passes the object in slot 1 and the key in slot
    /// 2, so only slot 1 matters here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_sections(IntPtr L)
    {
        // Yields the CLR object behind slot 1, or null when the slot holds no mapped object;
        // everything below depends on which of these it is.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        // A null target splits into two messages so the script author can tell a plain Lua table
        // from a nil or other non-object value.
        if (obj == null)
        {
            // A Lua table in slot 1 means the key was looked up on a table that has no such
            // member, hence the "unknown member" wording.
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name sections");
            }
            else
            {
                // Any other non-object slot, typically nil, is reported as indexing a nil value,
                // mirroring Lua's own message for that case.
                return LuaDLL.luaL_error(L, "attempt to index sections on a nil value");
            }
        }

        // The cast throws InvalidCastException if slot 1 holds some other CLR type; accessors have
        // no try block, unlike the method callbacks further down.
        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // PushArray is used instead of Push because the field is an array of sections.
        LuaScriptMgr.PushArray(L, target.sections);
        // One value, the array, was pushed, so one result is reported to Lua.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skill_id(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_id");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_id on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The setter stores this field through an int cast, so scripts read back whole numbers
        // only.
        LuaScriptMgr.Push(L, target.skill_id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skill_name(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_name");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_name on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The same field is written by set_skill_name via GetString and by the SetSkillName method
        // via GetLuaString.
        LuaScriptMgr.Push(L, target.skill_name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skill_type(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_type");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_type on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The setter stores this field through an sbyte cast, so values read here lie in
        // -128..127.
        LuaScriptMgr.Push(L, target.skill_type);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cool_time(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name cool_time");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index cool_time on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Returns the stored field as is; the GetCoolTime method further down asks the template
        // instead of reading this field directly.
        LuaScriptMgr.Push(L, target.cool_time);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_occupationMask(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name occupationMask");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index occupationMask on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Written through a uint cast by the setter, so a script reads back a non-negative whole
        // number.
        LuaScriptMgr.Push(L, target.occupationMask);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skillFightType(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skillFightType");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skillFightType on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        LuaScriptMgr.Push(L, target.skillFightType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_maxLevel(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name maxLevel");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index maxLevel on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Written through a byte cast by the setter, so the value read lies in 0..255.
        LuaScriptMgr.Push(L, target.maxLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skillGroupCoolDownId(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skillGroupCoolDownId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skillGroupCoolDownId on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Exposed as skillGroupCoolDownId here, while the matching method is registered as
        // SetCoolDownGroupId; both names reach the same template.
        LuaScriptMgr.Push(L, target.skillGroupCoolDownId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_waitInputTime(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name waitInputTime");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index waitInputTime on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Written through an int cast by the setter; a script that assigned 1.5 reads back 1.
        LuaScriptMgr.Push(L, target.waitInputTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_desc(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name desc");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index desc on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        LuaScriptMgr.Push(L, target.desc);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_learn_required_level(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name learn_required_level");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index learn_required_level on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Exposed under the key learn_required_level, while the method that sets it is registered
        // as SetLearnRequireLevel.
        LuaScriptMgr.Push(L, target.learn_required_level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_learn_consumption_coppers(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name learn_consumption_coppers");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index learn_consumption_coppers on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        LuaScriptMgr.Push(L, target.learn_consumption_coppers);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skill_time_type(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_time_type");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_time_type on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        LuaScriptMgr.Push(L, target.skill_time_type);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_icon_1(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name icon_1");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index icon_1 on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // A string field; set_icon_1 replaces it wholesale with the string read from slot 3.
        LuaScriptMgr.Push(L, target.icon_1);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_forbidStateUsable(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name forbidStateUsable");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index forbidStateUsable on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        LuaScriptMgr.Push(L, target.forbidStateUsable);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_sectionNum(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name sectionNum");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index sectionNum on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Reads only the stored count; it is not derived from the length of sections, and
        // set_sectionNum does not touch that array.
        LuaScriptMgr.Push(L, target.sectionNum);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_useInState(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name useInState");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index useInState on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Written through a byte cast by the setter, so the value read lies in 0..255.
        LuaScriptMgr.Push(L, target.useInState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_talent(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name talent");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index talent on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Like sections, an array, so it goes through PushArray rather than Push.
        LuaScriptMgr.PushArray(L, target.talent);
        return 1;
    }

    /// <summary>
    /// Runs when a script assigns obj.sections; Lua passes the object in slot 1, the key in slot 2
    /// and the new value in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_sections(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name sections");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index sections on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Replaces the whole array with one built from slot 3; to change a single entry, scripts
        // use SetSectionArr instead.
        target.sections = LuaScriptMgr.GetArrayObject<DFSkill.SkillSection>(L, 3);
        // Setters leave nothing on the Lua stack, so they report zero results.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skill_id(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_id");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_id on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The cast truncates toward zero: a script assigning 12.9 stores 12, and -3.7 stores -3.
        target.skill_id = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skill_name(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_name");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_name on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The new string is taken from slot 3, the value side of the assignment.
        target.skill_name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skill_type(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_type");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_type on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The value must lie in -128..127 to arrive unchanged; fractions are dropped first, so 5.8
        // becomes 5.
        target.skill_type = (sbyte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cool_time(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name cool_time");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index cool_time on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.cool_time = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_occupationMask(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name occupationMask");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index occupationMask on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // To arrive unchanged the value must be a whole number in 0..4294967295; 7.0 stores 7.
        target.occupationMask = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skillFightType(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skillFightType");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skillFightType on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.skillFightType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_maxLevel(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name maxLevel");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index maxLevel on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // The value must lie in 0..255 to arrive unchanged; 99.6 is truncated to 99.
        target.maxLevel = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skillGroupCoolDownId(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skillGroupCoolDownId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skillGroupCoolDownId on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.skillGroupCoolDownId = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_waitInputTime(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name waitInputTime");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index waitInputTime on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.waitInputTime = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_desc(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name desc");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index desc on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Same pattern as set_skill_name: the string in slot 3 replaces the old description.
        target.desc = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_learn_required_level(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name learn_required_level");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index learn_required_level on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.learn_required_level = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_learn_consumption_coppers(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name learn_consumption_coppers");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index learn_consumption_coppers on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.learn_consumption_coppers = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skill_time_type(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name skill_time_type");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index skill_time_type on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Truncated to int like the other numeric setters; 2.0 stores 2.
        target.skill_time_type = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_icon_1(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name icon_1");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index icon_1 on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        target.icon_1 = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_forbidStateUsable(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name forbidStateUsable");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index forbidStateUsable on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Stored as int here and through SetforbidStateUsable, which reads its argument the same
        // way.
        target.forbidStateUsable = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_sectionNum(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name sectionNum");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index sectionNum on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Writes only the count; the sections array keeps its current length and contents.
        target.sectionNum = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_useInState(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name useInState");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index useInState on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Truncated and stored as a byte, so only 0..255 arrives unchanged.
        target.useInState = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_talent(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name talent");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index talent on a nil value");
            }
        }

        DFSkill.SkillTempl target = (DFSkill.SkillTempl)obj;
        // Replaces the whole talent array with an int array built from slot 3; single entries are
        // changed through SetTalent instead.
        target.talent = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        return 0;
    }

    /// <summary>
    /// Called as obj:GetSection(n); self is in slot 1 and the section number in slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSection(IntPtr L)
    {
        try
        {
            // Expects exactly two arguments, self included; calling with the wrong count fails
            // before the template is touched.
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The type name is passed so that a wrong or missing self can be reported against
            // "DFSkill.SkillTempl".
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // The number is truncated to int, so GetSection(2.9) asks the template for section 2.
            int sectionNum = (int)LuaScriptMgr.GetNumber(L, 2);
            DFSkill.SkillSection o = obj.GetSection(sectionNum);
            // Whatever the template returns is pushed as one result; the return of 1 counts it.
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            // Any exception from the steps above becomes a Lua error whose message is the full
            // exception text, stack trace included, instead of escaping into the native caller.
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NewSectionByNum(IntPtr L)
    {
        try
        {
            // Self plus the byte count make two arguments.
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // The count is truncated and stored as a byte, so it must lie in 0..255 to arrive
            // unchanged.
            byte num = (byte)LuaScriptMgr.GetNumber(L, 2);
            // Nothing is pushed, so the callback returns 0 and the script gets no result.
            obj.NewSectionByNum(num);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetCoolTime(IntPtr L)
    {
        try
        {
            // Takes only self, so the count checked is 1.
            LuaScriptMgr.CheckArgsCount(L, 1);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // The value comes from the template's own GetCoolTime rather than from the cool_time
            // field that get_cool_time reads.
            int o = obj.GetCoolTime();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSectionArr(IntPtr L)
    {
        try
        {
            // Three arguments: self, the index and the SkillSection to place there.
            LuaScriptMgr.CheckArgsCount(L, 3);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            int index = (int)LuaScriptMgr.GetNumber(L, 2);
            // GetNetObject is given the expected type, so slot 3 must hold a SkillSection; a plain
            // Lua table there does not qualify.
            DFSkill.SkillSection arr = (DFSkill.SkillSection)LuaScriptMgr.GetNetObject(L, 3, typeof(DFSkill.SkillSection));
            // Changes one slot through the template, whereas assigning obj.sections replaces the
            // whole array.
            obj.SetSectionArr(index, arr);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSkillId(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Truncated to int, as in set_skill_id.
            int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetSkillId(skillId);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSkillName(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Method callbacks read strings through GetLuaString, while the field setters use
            // GetString.
            string name = LuaScriptMgr.GetLuaString(L, 2);
            obj.SetSkillName(name);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSkillTyep(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Truncated and stored as sbyte, so only -128..127 arrives unchanged; the registered
            // name keeps its spelling "SetSkillTyep".
            sbyte type = (sbyte)LuaScriptMgr.GetNumber(L, 2);
            obj.SetSkillTyep(type);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCoolTime(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Truncated toward zero, so SetCoolTime(1500.7) passes 1500.
            int time = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetCoolTime(time);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetOccupationMask(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Must be a whole number in 0..4294967295 to arrive unchanged as a uint.
            uint mask = (uint)LuaScriptMgr.GetNumber(L, 2);
            obj.SetOccupationMask(mask);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSkillFightType(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            int type = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetSkillFightType(type);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetMaxLevel(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Same byte range as set_maxLevel: 0..255.
            byte maxLevel = (byte)LuaScriptMgr.GetNumber(L, 2);
            obj.SetMaxLevel(maxLevel);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCoolDownGroupId(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Bound under the name SetCoolDownGroupId, while the field key is
            // skillGroupCoolDownId.
            int id = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetCoolDownGroupId(id);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetWaitInputTime(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            int time = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetWaitInputTime(time);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDesc(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Read with GetLuaString like SetSkillName, and passed to the template's own SetDesc.
            string desc = LuaScriptMgr.GetLuaString(L, 2);
            obj.SetDesc(desc);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLearnRequireLevel(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Bound as SetLearnRequireLevel, while the field key is learn_required_level; both
            // take an int.
            int level = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetLearnRequireLevel(level);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLearnConsumptionCoppers(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Truncated to int before the template sees it, so 250.9 becomes 250.
            int coppers = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetLearnConsumptionCoppers(coppers);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSkillTimeType(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Truncated to int, the same conversion set_skill_time_type applies.
            int type = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetSkillTimeType(type);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetIcon1(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // The icon string goes to the template's SetIcon1; the field key for it is icon_1.
            string icon = LuaScriptMgr.GetLuaString(L, 2);
            obj.SetIcon1(icon);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetforbidStateUsable(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Read as int, matching the conversion set_forbidStateUsable uses.
            int stateMask = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetforbidStateUsable(stateMask);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSectionNum(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Byte-truncated like NewSectionByNum; whether it also reshapes sections is up to the
            // template, since this callback only passes the count on.
            byte num = (byte)LuaScriptMgr.GetNumber(L, 2);
            obj.SetSectionNum(num);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetUseInState(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            // Truncated and passed as byte, so only 0..255 arrives unchanged.
            byte useInState = (byte)LuaScriptMgr.GetNumber(L, 2);
            obj.SetUseInState(useInState);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetTalent(IntPtr L)
    {
        try
        {
            // Three arguments: self, an index and the int value to store at it, which sets one
            // talent entry rather than the whole array.
            LuaScriptMgr.CheckArgsCount(L, 3);
            DFSkill.SkillTempl obj = (DFSkill.SkillTempl)LuaScriptMgr.GetNetObjectSelf(L, 1, "DFSkill.SkillTempl");
            int index = (int)LuaScriptMgr.GetNumber(L, 2);
            // Both index and value are truncated to int, so SetTalent(1.9, 4.2) passes index 1 and
            // value 4.
            int arr = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.SetTalent(index, arr);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }
}
