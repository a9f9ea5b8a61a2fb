/*
 * Lets Lua scripts push configuration rows from script into the static loaders of LuaDataUtil, one
 * call per row. Register builds a table of name and callback pairs and hands it to
 * LuaScriptMgr.RegisterLib under EvteVex.LuaDataUtil; after that, each script call lands in one
 * static callback here. A loader callback checks the argument count, reads the values by stack
 * position with a fixed type per position, narrows numbers to the C# parameter type, and forwards
 * them in the same order to the LuaDataUtil method of the same name. Any exception raised while
 * reading or storing becomes a Lua error carrying the exception text, so the failure shows up in
 * the calling script. Only New and GetClassType push a value back.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Binds static LuaDataUtil loaders into the Lua table EvteVex.LuaDataUtil. Every entry point
/// returns 0 Lua results; data goes one way, from script into the store.
/// </summary>
public class LuaDataUtilWrap
{
	/// <summary>
	/// Set once when the wrapper type initializes. GetClassType pushes this same Type object on
	/// every call instead of evaluating typeof each time.
	/// </summary>
	static Type classType = typeof(LuaDataUtil);

	/// <summary>
	/// Must run against a live Lua state before any script uses EvteVex.LuaDataUtil; until then the
	/// table holds none of these names. The string in each LuaMethod is the name scripts call, and
	/// it is bound to the static callback beside it. Renaming a callback here leaves the script API
	/// as it is, but changing a string breaks every script that uses the old name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each script-side name matches its C# method name, including spellings such as
		// InitCameraFollowArameter and InitServerRegoinList, which scripts must call exactly as
		// written. New and GetClassType are the only entries that return a value to Lua; every
		// Init entry returns none.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitDataVersion", InitDataVersion),			
			new LuaMethod("InitSysMonster", InitSysMonster),			
			new LuaMethod("InitItem_equip", InitItem_equip),			
			new LuaMethod("InitEffectGfxCfg", InitEffectGfxCfg),			
			new LuaMethod("InitNpcTransferInfo", InitNpcTransferInfo),			
			new LuaMethod("InitTitle", InitTitle),			
			new LuaMethod("InitTaskCounterHeadShow", InitTaskCounterHeadShow),			
			new LuaMethod("InitInstance", InitInstance),			
			new LuaMethod("InitInstanceWarPoint", InitInstanceWarPoint),			
			new LuaMethod("InitPrimaryAi", InitPrimaryAi),			
			new LuaMethod("InitPeopleUpgradePropertiesTable", InitPeopleUpgradePropertiesTable),			
			new LuaMethod("InitSceneCfg", InitSceneCfg),			
			new LuaMethod("InitTransmit_box", InitTransmit_box),			
			new LuaMethod("InitSubObjCfg", InitSubObjCfg),			
			new LuaMethod("InitIllusion", InitIllusion),			
			new LuaMethod("InitTrustShipConfig", InitTrustShipConfig),			
			new LuaMethod("InitMountConfig", InitMountConfig),			
			new LuaMethod("InitTransformConfig", InitTransformConfig),			
			new LuaMethod("InitTransformCareer", InitTransformCareer),			
			new LuaMethod("InitMine", InitMine),			
			new LuaMethod("InitMineDropModel", InitMineDropModel),			
			new LuaMethod("InitTrends_item", InitTrends_item),			
			new LuaMethod("InitConstConfig", InitConstConfig),			
			new LuaMethod("InitGlobalCfg", InitGlobalCfg),			
			new LuaMethod("InitCutsceneCfg", InitCutsceneCfg),			
			new LuaMethod("InitCutsceneAsideCfg", InitCutsceneAsideCfg),			
			new LuaMethod("InitCutsceneBossShowCfg", InitCutsceneBossShowCfg),			
			new LuaMethod("InitCatchMonster", InitCatchMonster),			
			new LuaMethod("InitCameraFollowArameter", InitCameraFollowArameter),			
			new LuaMethod("InitCountryTag", InitCountryTag),			
			new LuaMethod("InitDynamicTag", InitDynamicTag),			
			new LuaMethod("InitMonsterVoice", InitMonsterVoice),			
			new LuaMethod("InitServerRegoinList", InitServerRegoinList),			
			new LuaMethod("InitServerList", InitServerList),			
			new LuaMethod("InitCenterServerList", InitCenterServerList),			
			new LuaMethod("New", _CreateLuaDataUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, so the library exposes no fields or properties to Lua, only the methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// Registers the method table under the dotted name EvteVex.LuaDataUtil and gives
		// System.Object as the base type. The empty fields array is passed, so nothing beyond the
		// listed methods becomes visible to scripts.
		LuaScriptMgr.RegisterLib(L, "EvteVex.LuaDataUtil", typeof(LuaDataUtil), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks the static callback for use as a native Lua C function, which
	/// ahead-of-time compiled runtimes need in order to call into it. Every callback below carries
	/// it for the same reason and must stay static.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaDataUtil(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which on entry is the argument
		// count. Only LuaDataUtil.New() with no arguments builds an instance; New(5) has a top of
		// 1 and takes the error branch.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			LuaDataUtil obj = new LuaDataUtil();
			// Pushes the new instance and returns 1, so the script receives it as the single
			// result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error that names the method. The return 0 after it exists only because
			// C# requires every path to return an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: LuaDataUtil.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The stack is not inspected, so any arguments are ignored; the call always returns the
		// cached Type as one value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDataVersion(IntPtr L)
	{
		try
		{
			// The count given to CheckArgsCount equals the number of positions read below (3
			// here). Every loader keeps the two in step, so adding a parameter means raising the
			// count, adding a read at the next position and extending the store call.
			LuaScriptMgr.CheckArgsCount(L, 3);
			// The three strings at positions 1 to 3 are forwarded in the same order: file name,
			// version string, data URL.
			string _fileName = LuaScriptMgr.GetLuaString(L, 1);
			string _md5Version = LuaScriptMgr.GetLuaString(L, 2);
			string _dataUrl = LuaScriptMgr.GetLuaString(L, 3);
			// Nothing is pushed back, so the script gets no confirmation that the write happened.
			LuaDataUtil.InitDataVersion(_fileName, _md5Version, _dataUrl);
			return 0;
		}
		catch (Exception e)
		{
			// Any exception from reading the arguments or from the store call is rethrown into Lua
			// as an error. Its message is the full exception text, including the stack trace,
			// which ties the failing script call to its C# cause. Every loader ends with this same
			// handler.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSysMonster(IntPtr L)
	{
		try
		{
			// 27 positions of mixed type. Numeric positions are read as Lua numbers and then cast.
			// The cast to int truncates toward zero, so 2.9 passed for bar_color becomes 2 and
			// -1.5 becomes -1. A value outside the int range gives an unspecified result under
			// unchecked conversion.
			LuaScriptMgr.CheckArgsCount(L, 27);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			float mob_move_speed = (float)LuaScriptMgr.GetNumber(L, 3);
			// Positions 4 and 6 use GetLuaString while their neighbours use GetNumber. The script
			// must supply these columns in the string form LuaDataUtil.InitSysMonster takes.
			string mob_level = LuaScriptMgr.GetLuaString(L, 4);
			float attack_r = (float)LuaScriptMgr.GetNumber(L, 5);
			string maxhp = LuaScriptMgr.GetLuaString(L, 6);
			int bar_color = (int)LuaScriptMgr.GetNumber(L, 7);
			string model = LuaScriptMgr.GetLuaString(L, 8);
			int collider_type = (int)LuaScriptMgr.GetNumber(L, 9);
			// scale, sight_r, attack_r, mob_move_speed and radis are narrowed to float, so they
			// keep fractions but only at float precision.
			float scale = (float)LuaScriptMgr.GetNumber(L, 10);
			float sight_r = (float)LuaScriptMgr.GetNumber(L, 11);
			int show_height = (int)LuaScriptMgr.GetNumber(L, 12);
			int first_strike = (int)LuaScriptMgr.GetNumber(L, 13);
			int desc = (int)LuaScriptMgr.GetNumber(L, 14);
			int type = (int)LuaScriptMgr.GetNumber(L, 15);
			string attack_type = LuaScriptMgr.GetLuaString(L, 16);
			int tag_hp = (int)LuaScriptMgr.GetNumber(L, 17);
			int monster_type = (int)LuaScriptMgr.GetNumber(L, 18);
			int country = (int)LuaScriptMgr.GetNumber(L, 19);
			int monster_grade = (int)LuaScriptMgr.GetNumber(L, 20);
			int boss_type = (int)LuaScriptMgr.GetNumber(L, 21);
			string bgMusic = LuaScriptMgr.GetLuaString(L, 22);
			int bulletdefence = (int)LuaScriptMgr.GetNumber(L, 23);
			float radis = (float)LuaScriptMgr.GetNumber(L, 24);
			int cast_ai = (int)LuaScriptMgr.GetNumber(L, 25);
			int showImpact = (int)LuaScriptMgr.GetNumber(L, 26);
			int skill_type = (int)LuaScriptMgr.GetNumber(L, 27);
			// The argument order matches the read order one for one. Swapping two parameters of
			// the same type, such as two of the many ints, still compiles but stores values under
			// the wrong fields.
			LuaDataUtil.InitSysMonster(id, name, mob_move_speed, mob_level, attack_r, maxhp, bar_color, model, collider_type, scale, sight_r, show_height, first_strike, desc, type, attack_type, tag_hp, monster_type, country, monster_grade, boss_type, bgMusic, bulletdefence, radis, cast_ai, showImpact, skill_type);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitItem_equip(IntPtr L)
	{
		try
		{
			// An int id followed by two strings, forwarded as read without any parsing here.
			LuaScriptMgr.CheckArgsCount(L, 3);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _strengthCostInfo = LuaScriptMgr.GetLuaString(L, 2);
			string _fight = LuaScriptMgr.GetLuaString(L, 3);
			LuaDataUtil.InitItem_equip(_id, _strengthCostInfo, _fight);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitEffectGfxCfg(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 6);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _avatarPath = LuaScriptMgr.GetLuaString(L, 2);
			string _avatarName = LuaScriptMgr.GetLuaString(L, 3);
			int _group = (int)LuaScriptMgr.GetNumber(L, 4);
			// The two resize factors are narrowed from a Lua number to float, so 0.1 is stored at
			// float precision rather than exactly as the script wrote it.
			float _resizeX = (float)LuaScriptMgr.GetNumber(L, 5);
			float _resizeY = (float)LuaScriptMgr.GetNumber(L, 6);
			LuaDataUtil.InitEffectGfxCfg(_id, _avatarPath, _avatarName, _group, _resizeX, _resizeY);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitNpcTransferInfo(IntPtr L)
	{
		try
		{
			// Twelve positions, all cast to int except position 6.
			LuaScriptMgr.CheckArgsCount(L, 12);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			int _subId = (int)LuaScriptMgr.GetNumber(L, 2);
			int _accFun = (int)LuaScriptMgr.GetNumber(L, 3);
			int _countryLimit = (int)LuaScriptMgr.GetNumber(L, 4);
			int _lvLimit = (int)LuaScriptMgr.GetNumber(L, 5);
			// Position 6 is cast straight from a Lua number to ulong. A double holds whole numbers
			// exactly only up to 2^53, so a mask must stay between 0 and 2^53 to arrive bit for
			// bit. A negative number gives an unspecified result.
			ulong _countryMask = (ulong)LuaScriptMgr.GetNumber(L, 6);
			int _sceneID = (int)LuaScriptMgr.GetNumber(L, 7);
			int _taskType = (int)LuaScriptMgr.GetNumber(L, 8);
			int _taskID = (int)LuaScriptMgr.GetNumber(L, 9);
			int _taskOpt = (int)LuaScriptMgr.GetNumber(L, 10);
			int _dialogueID = (int)LuaScriptMgr.GetNumber(L, 11);
			int _isAuto = (int)LuaScriptMgr.GetNumber(L, 12);
			LuaDataUtil.InitNpcTransferInfo(_id, _subId, _accFun, _countryLimit, _lvLimit, _countryMask, _sceneID, _taskType, _taskID, _taskOpt, _dialogueID, _isAuto);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTitle(IntPtr L)
	{
		try
		{
			// The smallest layout: an int id and a string name.
			LuaScriptMgr.CheckArgsCount(L, 2);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _name = LuaScriptMgr.GetLuaString(L, 2);
			LuaDataUtil.InitTitle(_id, _name);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTaskCounterHeadShow(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 6);
			int _sysMonsterId = (int)LuaScriptMgr.GetNumber(L, 1);
			string _headIcoPath = LuaScriptMgr.GetLuaString(L, 2);
			string _headIcoName = LuaScriptMgr.GetLuaString(L, 3);
			// The locals Level and name both hold strings, read from positions 4 and 5. They are
			// forwarded between _headIcoName and _monsterName in that order.
			string Level = LuaScriptMgr.GetLuaString(L, 4);
			string name = LuaScriptMgr.GetLuaString(L, 5);
			string _monsterName = LuaScriptMgr.GetLuaString(L, 6);
			LuaDataUtil.InitTaskCounterHeadShow(_sysMonsterId, _headIcoPath, _headIcoName, Level, name, _monsterName);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitInstance(IntPtr L)
	{
		try
		{
			// Five ints, in the order id, nextInstanceId, next_id, con_type, min_lev. Fractional
			// input is truncated toward zero before it is stored.
			LuaScriptMgr.CheckArgsCount(L, 5);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			int nextInstanceId = (int)LuaScriptMgr.GetNumber(L, 2);
			int next_id = (int)LuaScriptMgr.GetNumber(L, 3);
			int con_type = (int)LuaScriptMgr.GetNumber(L, 4);
			int min_lev = (int)LuaScriptMgr.GetNumber(L, 5);
			LuaDataUtil.InitInstance(id, nextInstanceId, next_id, con_type, min_lev);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitInstanceWarPoint(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 13);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			int parent = (int)LuaScriptMgr.GetNumber(L, 2);
			int scene_id = (int)LuaScriptMgr.GetNumber(L, 3);
			// Coordinates are cast to int, so a script value of 12.75 is stored as 12. Fractional
			// positions are lost before LuaDataUtil sees them.
			int posX = (int)LuaScriptMgr.GetNumber(L, 4);
			int posY = (int)LuaScriptMgr.GetNumber(L, 5);
			int posZ = (int)LuaScriptMgr.GetNumber(L, 6);
			int type = (int)LuaScriptMgr.GetNumber(L, 7);
			int peoples = (int)LuaScriptMgr.GetNumber(L, 8);
			int max_time = (int)LuaScriptMgr.GetNumber(L, 9);
			int award_id = (int)LuaScriptMgr.GetNumber(L, 10);
			int award_man = (int)LuaScriptMgr.GetNumber(L, 11);
			int lv_low = (int)LuaScriptMgr.GetNumber(L, 12);
			int ai_id = (int)LuaScriptMgr.GetNumber(L, 13);
			LuaDataUtil.InitInstanceWarPoint(id, parent, scene_id, posX, posY, posZ, type, peoples, max_time, award_id, award_man, lv_low, ai_id);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPrimaryAi(IntPtr L)
	{
		try
		{
			// Three ints: ai_id, then init_ai, then loop_ai.
			LuaScriptMgr.CheckArgsCount(L, 3);
			int ai_id = (int)LuaScriptMgr.GetNumber(L, 1);
			int init_ai = (int)LuaScriptMgr.GetNumber(L, 2);
			int loop_ai = (int)LuaScriptMgr.GetNumber(L, 3);
			LuaDataUtil.InitPrimaryAi(ai_id, init_ai, loop_ai);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPeopleUpgradePropertiesTable(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			int Level = (int)LuaScriptMgr.GetNumber(L, 1);
			// The type differs by column. Positions 2 and 4 keep fractions as float while position
			// 3 is truncated to int, so the call (10, 1.5, 200.9, 3.5) stores HP 200 and MP 3.5.
			float TiLi_Point = (float)LuaScriptMgr.GetNumber(L, 2);
			int HP = (int)LuaScriptMgr.GetNumber(L, 3);
			float MP = (float)LuaScriptMgr.GetNumber(L, 4);
			LuaDataUtil.InitPeopleUpgradePropertiesTable(Level, TiLi_Point, HP, MP);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSceneCfg(IntPtr L)
	{
		try
		{
			// 20 positions with strings and ints interleaved. Position 20, init_orientation, is
			// the only float.
			LuaScriptMgr.CheckArgsCount(L, 20);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			int base_id = (int)LuaScriptMgr.GetNumber(L, 2);
			int nextId = (int)LuaScriptMgr.GetNumber(L, 3);
			string name = LuaScriptMgr.GetLuaString(L, 4);
			string map = LuaScriptMgr.GetLuaString(L, 5);
			string share = LuaScriptMgr.GetLuaString(L, 6);
			int type = (int)LuaScriptMgr.GetNumber(L, 7);
			string minimapfile = LuaScriptMgr.GetLuaString(L, 8);
			string mapfile = LuaScriptMgr.GetLuaString(L, 9);
			string address = LuaScriptMgr.GetLuaString(L, 10);
			string desc = LuaScriptMgr.GetLuaString(L, 11);
			string backMaxUrl = LuaScriptMgr.GetLuaString(L, 12);
			int level = (int)LuaScriptMgr.GetNumber(L, 13);
			int show_point = (int)LuaScriptMgr.GetNumber(L, 14);
			int pk_able = (int)LuaScriptMgr.GetNumber(L, 15);
			int passig = (int)LuaScriptMgr.GetNumber(L, 16);
			int country = (int)LuaScriptMgr.GetNumber(L, 17);
			int instanceId = (int)LuaScriptMgr.GetNumber(L, 18);
			int is_exercise = (int)LuaScriptMgr.GetNumber(L, 19);
			float init_orientation = (float)LuaScriptMgr.GetNumber(L, 20);
			LuaDataUtil.InitSceneCfg(id, base_id, nextId, name, map, share, type, minimapfile, mapfile, address, desc, backMaxUrl, level, show_point, pk_able, passig, country, instanceId, is_exercise, init_orientation);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTransmit_box(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 17);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			int pos_begin_x = (int)LuaScriptMgr.GetNumber(L, 2);
			int pos_begin_y = (int)LuaScriptMgr.GetNumber(L, 3);
			int pos_end_x = (int)LuaScriptMgr.GetNumber(L, 4);
			int pos_end_y = (int)LuaScriptMgr.GetNumber(L, 5);
			int scene_sid = (int)LuaScriptMgr.GetNumber(L, 6);
			string scene_name = LuaScriptMgr.GetLuaString(L, 7);
			string desc = LuaScriptMgr.GetLuaString(L, 8);
			int track_id = (int)LuaScriptMgr.GetNumber(L, 9);
			int z_offset = (int)LuaScriptMgr.GetNumber(L, 10);
			int food_id = (int)LuaScriptMgr.GetNumber(L, 11);
			int level = (int)LuaScriptMgr.GetNumber(L, 12);
			// country is cast from a Lua number to ulong in the same way as _countryMask in
			// InitNpcTransferInfo, so it is exact only from 0 up to 2^53.
			ulong country = (ulong)LuaScriptMgr.GetNumber(L, 13);
			int res_id = (int)LuaScriptMgr.GetNumber(L, 14);
			// model_scale is truncated to int, so a fractional scale such as 1.5 is stored as 1.
			int model_scale = (int)LuaScriptMgr.GetNumber(L, 15);
			string model = LuaScriptMgr.GetLuaString(L, 16);
			int food_drop_chance_id = (int)LuaScriptMgr.GetNumber(L, 17);
			LuaDataUtil.InitTransmit_box(id, pos_begin_x, pos_begin_y, pos_end_x, pos_end_y, scene_sid, scene_name, desc, track_id, z_offset, food_id, level, country, res_id, model_scale, model, food_drop_chance_id);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSubObjCfg(IntPtr L)
	{
		try
		{
			// 18 positions: an int id and a string model, then floats and ints mixed.
			LuaScriptMgr.CheckArgsCount(L, 18);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			string model = LuaScriptMgr.GetLuaString(L, 2);
			float range = (float)LuaScriptMgr.GetNumber(L, 3);
			float angle = (float)LuaScriptMgr.GetNumber(L, 4);
			float nearCameraDis = (float)LuaScriptMgr.GetNumber(L, 5);
			float farCameraDis = (float)LuaScriptMgr.GetNumber(L, 6);
			int entityLayer = (int)LuaScriptMgr.GetNumber(L, 7);
			// Each min and max pair is passed through as given. Nothing here checks that a min
			// does not exceed its max.
			float skillcastWidthScaleMin = (float)LuaScriptMgr.GetNumber(L, 8);
			float skillcastWidthScaleMax = (float)LuaScriptMgr.GetNumber(L, 9);
			float skillcastRangeScaleMin = (float)LuaScriptMgr.GetNumber(L, 10);
			float skillcastRangeScaleMax = (float)LuaScriptMgr.GetNumber(L, 11);
			float effectmin = (float)LuaScriptMgr.GetNumber(L, 12);
			float effectmax = (float)LuaScriptMgr.GetNumber(L, 13);
			int swingEnlrage = (int)LuaScriptMgr.GetNumber(L, 14);
			int thickEnlrage = (int)LuaScriptMgr.GetNumber(L, 15);
			int heightEnlrage = (int)LuaScriptMgr.GetNumber(L, 16);
			float angleMin = (float)LuaScriptMgr.GetNumber(L, 17);
			float angleMax = (float)LuaScriptMgr.GetNumber(L, 18);
			LuaDataUtil.InitSubObjCfg(id, model, range, angle, nearCameraDis, farCameraDis, entityLayer, skillcastWidthScaleMin, skillcastWidthScaleMax, skillcastRangeScaleMin, skillcastRangeScaleMax, effectmin, effectmax, swingEnlrage, thickEnlrage, heightEnlrage, angleMin, angleMax);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitIllusion(IntPtr L)
	{
		try
		{
			// An int id followed by seven strings at positions 2 to 8, forwarded in read order.
			LuaScriptMgr.CheckArgsCount(L, 8);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			string desc = LuaScriptMgr.GetLuaString(L, 3);
			string model = LuaScriptMgr.GetLuaString(L, 4);
			string actionid = LuaScriptMgr.GetLuaString(L, 5);
			string treatise_attribute = LuaScriptMgr.GetLuaString(L, 6);
			string treatise_bonus = LuaScriptMgr.GetLuaString(L, 7);
			string sqlExec = LuaScriptMgr.GetLuaString(L, 8);
			LuaDataUtil.InitIllusion(id, name, desc, model, actionid, treatise_attribute, treatise_bonus, sqlExec);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTrustShipConfig(IntPtr L)
	{
		try
		{
			// Two ints, then six strings, then nine ints. The locals item and Item differ only by
			// case: item is the string from position 6 and Item the int from position 13.
			LuaScriptMgr.CheckArgsCount(L, 17);
			int shipid = (int)LuaScriptMgr.GetNumber(L, 1);
			int shiplv = (int)LuaScriptMgr.GetNumber(L, 2);
			string cost = LuaScriptMgr.GetLuaString(L, 3);
			string shop_gold = LuaScriptMgr.GetLuaString(L, 4);
			string store = LuaScriptMgr.GetLuaString(L, 5);
			string item = LuaScriptMgr.GetLuaString(L, 6);
			string it_time = LuaScriptMgr.GetLuaString(L, 7);
			string time = LuaScriptMgr.GetLuaString(L, 8);
			int breed = (int)LuaScriptMgr.GetNumber(L, 9);
			int itid = (int)LuaScriptMgr.GetNumber(L, 10);
			int Exp = (int)LuaScriptMgr.GetNumber(L, 11);
			int Yuanbao = (int)LuaScriptMgr.GetNumber(L, 12);
			int Item = (int)LuaScriptMgr.GetNumber(L, 13);
			int VIP = (int)LuaScriptMgr.GetNumber(L, 14);
			int Bell = (int)LuaScriptMgr.GetNumber(L, 15);
			int Enchance = (int)LuaScriptMgr.GetNumber(L, 16);
			int Cultivate = (int)LuaScriptMgr.GetNumber(L, 17);
			LuaDataUtil.InitTrustShipConfig(shipid, shiplv, cost, shop_gold, store, item, it_time, time, breed, itid, Exp, Yuanbao, Item, VIP, Bell, Enchance, Cultivate);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMountConfig(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			int item_id = (int)LuaScriptMgr.GetNumber(L, 3);
			// Position 4 is read as a float, unlike the int id and item_id. Whole numbers up to
			// 2^24 arrive exactly, and fractions are kept at float precision.
			float skill_id = (float)LuaScriptMgr.GetNumber(L, 4);
			LuaDataUtil.InitMountConfig(id, name, item_id, skill_id);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTransformConfig(IntPtr L)
	{
		try
		{
			// Nine ints, then one string; _itemInfo at position 10 is the only text value.
			LuaScriptMgr.CheckArgsCount(L, 10);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			int _career = (int)LuaScriptMgr.GetNumber(L, 2);
			int _lv = (int)LuaScriptMgr.GetNumber(L, 3);
			int _country = (int)LuaScriptMgr.GetNumber(L, 4);
			int _modeId = (int)LuaScriptMgr.GetNumber(L, 5);
			int _gfx = (int)LuaScriptMgr.GetNumber(L, 6);
			int _icon = (int)LuaScriptMgr.GetNumber(L, 7);
			int _skill = (int)LuaScriptMgr.GetNumber(L, 8);
			int _passgerSkill = (int)LuaScriptMgr.GetNumber(L, 9);
			string _itemInfo = LuaScriptMgr.GetLuaString(L, 10);
			LuaDataUtil.InitTransformConfig(_id, _career, _lv, _country, _modeId, _gfx, _icon, _skill, _passgerSkill, _itemInfo);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTransformCareer(IntPtr L)
	{
		try
		{
			// Mixed layout: int id, two strings, a float scale and an int _nextId.
			LuaScriptMgr.CheckArgsCount(L, 5);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _resPath = LuaScriptMgr.GetLuaString(L, 2);
			string _resName = LuaScriptMgr.GetLuaString(L, 3);
			float _scale = (float)LuaScriptMgr.GetNumber(L, 4);
			int _nextId = (int)LuaScriptMgr.GetNumber(L, 5);
			LuaDataUtil.InitTransformCareer(_id, _resPath, _resName, _scale, _nextId);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMine(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 8);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			int _type = (int)LuaScriptMgr.GetNumber(L, 2);
			string _name = LuaScriptMgr.GetLuaString(L, 3);
			int _takeNum = (int)LuaScriptMgr.GetNumber(L, 4);
			int _gatherTime = (int)LuaScriptMgr.GetNumber(L, 5);
			// Position 6 goes through GetLong instead of a cast from GetNumber, the only read of
			// its kind in this class. The value forwarded is a 64-bit long.
			long _needItemInfo = LuaScriptMgr.GetLong(L, 6);
			int _rareFlagItem = (int)LuaScriptMgr.GetNumber(L, 7);
			int _treasureFlagItem = (int)LuaScriptMgr.GetNumber(L, 8);
			LuaDataUtil.InitMine(_id, _type, _name, _takeNum, _gatherTime, _needItemInfo, _rareFlagItem, _treasureFlagItem);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMineDropModel(IntPtr L)
	{
		try
		{
			// An int id followed by five strings, forwarded unchanged.
			LuaScriptMgr.CheckArgsCount(L, 6);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _path = LuaScriptMgr.GetLuaString(L, 2);
			string _dropModelName = LuaScriptMgr.GetLuaString(L, 3);
			string _showIconName = LuaScriptMgr.GetLuaString(L, 4);
			string _propertyInfos = LuaScriptMgr.GetLuaString(L, 5);
			string _skillInfos = LuaScriptMgr.GetLuaString(L, 6);
			LuaDataUtil.InitMineDropModel(_id, _path, _dropModelName, _showIconName, _propertyInfos, _skillInfos);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTrends_item(IntPtr L)
	{
		try
		{
			// An int scene followed by one string.
			LuaScriptMgr.CheckArgsCount(L, 2);
			int _scene = (int)LuaScriptMgr.GetNumber(L, 1);
			string _type_minfo = LuaScriptMgr.GetLuaString(L, 2);
			LuaDataUtil.InitTrends_item(_scene, _type_minfo);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitConstConfig(IntPtr L)
	{
		try
		{
			// The largest layout, at 50 positions. The count here, the 50 reads and the 50
			// arguments of the store call must stay aligned. A shift of one position moves every
			// later value into its neighbour's parameter without any compile error.
			LuaScriptMgr.CheckArgsCount(L, 50);
			int max_lev = (int)LuaScriptMgr.GetNumber(L, 1);
			int sys_chat_level = (int)LuaScriptMgr.GetNumber(L, 2);
			int talk_freq = (int)LuaScriptMgr.GetNumber(L, 3);
			int talk_interval = (int)LuaScriptMgr.GetNumber(L, 4);
			float near_dist = (float)LuaScriptMgr.GetNumber(L, 5);
			float super_near_dist = (float)LuaScriptMgr.GetNumber(L, 6);
			float hero_focus_head_face = (float)LuaScriptMgr.GetNumber(L, 7);
			int sys_talk_dist = (int)LuaScriptMgr.GetNumber(L, 8);
			float sys_talk_corner_x = (float)LuaScriptMgr.GetNumber(L, 9);
			float sys_talk_corner_y = (float)LuaScriptMgr.GetNumber(L, 10);
			int item_color_max = (int)LuaScriptMgr.GetNumber(L, 11);
			float max_move_speed = (float)LuaScriptMgr.GetNumber(L, 12);
			float player_size = (float)LuaScriptMgr.GetNumber(L, 13);
			float monster_size = (float)LuaScriptMgr.GetNumber(L, 14);
			float near_by_distance_type5 = (float)LuaScriptMgr.GetNumber(L, 15);
			float near_by_distance_type0 = (float)LuaScriptMgr.GetNumber(L, 16);
			float near_by_distance_type1 = (float)LuaScriptMgr.GetNumber(L, 17);
			float max_talk_distance = (float)LuaScriptMgr.GetNumber(L, 18);
			// Positions 19 to 21 and 23 to 34 are narrowed to short. Fractions are truncated, so
			// 7.8 becomes 7, and values outside -32768 to 32767 give an unspecified result under
			// unchecked conversion.
			short step2strengthen_level = (short)LuaScriptMgr.GetNumber(L, 19);
			short step3strengthen_level = (short)LuaScriptMgr.GetNumber(L, 20);
			short step4strengthen_level = (short)LuaScriptMgr.GetNumber(L, 21);
			int show_hp_bar = (int)LuaScriptMgr.GetNumber(L, 22);
			short to_right = (short)LuaScriptMgr.GetNumber(L, 23);
			short to_left = (short)LuaScriptMgr.GetNumber(L, 24);
			short to_up = (short)LuaScriptMgr.GetNumber(L, 25);
			short to_down = (short)LuaScriptMgr.GetNumber(L, 26);
			short become_right = (short)LuaScriptMgr.GetNumber(L, 27);
			short become_left = (short)LuaScriptMgr.GetNumber(L, 28);
			short become_up = (short)LuaScriptMgr.GetNumber(L, 29);
			short become_down = (short)LuaScriptMgr.GetNumber(L, 30);
			short become = (short)LuaScriptMgr.GetNumber(L, 31);
			short become_flash_start = (short)LuaScriptMgr.GetNumber(L, 32);
			short become_flash_end = (short)LuaScriptMgr.GetNumber(L, 33);
			short to_special = (short)LuaScriptMgr.GetNumber(L, 34);
			int efcShowTime = (int)LuaScriptMgr.GetNumber(L, 35);
			int week_sent_troop_num_max = (int)LuaScriptMgr.GetNumber(L, 36);
			int week_troop_cost = (int)LuaScriptMgr.GetNumber(L, 37);
			int camera_lock_range = (int)LuaScriptMgr.GetNumber(L, 38);
			int szgl_insurance_time_min = (int)LuaScriptMgr.GetNumber(L, 39);
			int szgl_insurance_time_max = (int)LuaScriptMgr.GetNumber(L, 40);
			int country_titel_bless = (int)LuaScriptMgr.GetNumber(L, 41);
			int yanji_min_prize_time = (int)LuaScriptMgr.GetNumber(L, 42);
			int family_kill_introduce = (int)LuaScriptMgr.GetNumber(L, 43);
			int family_kill_cd = (int)LuaScriptMgr.GetNumber(L, 44);
			int family_kill_ts = (int)LuaScriptMgr.GetNumber(L, 45);
			int family_type2_developpoint = (int)LuaScriptMgr.GetNumber(L, 46);
			int family_pool_money_max = (int)LuaScriptMgr.GetNumber(L, 47);
			int family_exploit_item_lvl = (int)LuaScriptMgr.GetNumber(L, 48);
			int hirelingoverlaytime = (int)LuaScriptMgr.GetNumber(L, 49);
			// Position 50 is the only one that keeps full double precision; the cast to double
			// changes nothing.
			double mount_pattern_Ratio = (double)LuaScriptMgr.GetNumber(L, 50);
			LuaDataUtil.InitConstConfig(max_lev, sys_chat_level, talk_freq, talk_interval, near_dist, super_near_dist, hero_focus_head_face, sys_talk_dist, sys_talk_corner_x, sys_talk_corner_y, item_color_max, max_move_speed, player_size, monster_size, near_by_distance_type5, near_by_distance_type0, near_by_distance_type1, max_talk_distance, step2strengthen_level, step3strengthen_level, step4strengthen_level, show_hp_bar, to_right, to_left, to_up, to_down, become_right, become_left, become_up, become_down, become, become_flash_start, become_flash_end, to_special, efcShowTime, week_sent_troop_num_max, week_troop_cost, camera_lock_range, szgl_insurance_time_min, szgl_insurance_time_max, country_titel_bless, yanji_min_prize_time, family_kill_introduce, family_kill_cd, family_kill_ts, family_type2_developpoint, family_pool_money_max, family_exploit_item_lvl, hirelingoverlaytime, mount_pattern_Ratio);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGlobalCfg(IntPtr L)
	{
		try
		{
			// Five ints, in the order id, base, type, device type, server flag. A flag passed as a
			// number is truncated to int like the rest.
			LuaScriptMgr.CheckArgsCount(L, 5);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			int _base = (int)LuaScriptMgr.GetNumber(L, 2);
			int _type = (int)LuaScriptMgr.GetNumber(L, 3);
			int _devType = (int)LuaScriptMgr.GetNumber(L, 4);
			int _isServer = (int)LuaScriptMgr.GetNumber(L, 5);
			LuaDataUtil.InitGlobalCfg(_id, _base, _type, _devType, _isServer);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCutsceneCfg(IntPtr L)
	{
		try
		{
			// One string, _path at position 2, among six ints.
			LuaScriptMgr.CheckArgsCount(L, 7);
			int _eventId = (int)LuaScriptMgr.GetNumber(L, 1);
			string _path = LuaScriptMgr.GetLuaString(L, 2);
			int _bornId = (int)LuaScriptMgr.GetNumber(L, 3);
			int _posX = (int)LuaScriptMgr.GetNumber(L, 4);
			int _posY = (int)LuaScriptMgr.GetNumber(L, 5);
			int _advId = (int)LuaScriptMgr.GetNumber(L, 6);
			int _type = (int)LuaScriptMgr.GetNumber(L, 7);
			LuaDataUtil.InitCutsceneCfg(_eventId, _path, _bornId, _posX, _posY, _advId, _type);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCutsceneAsideCfg(IntPtr L)
	{
		try
		{
			// An int id, then twelve strings. Positions 5 to 12 form four pairs, each a line
			// followed by its portrait icon, from A to D. _showMonsterId comes last and is read as
			// a string.
			LuaScriptMgr.CheckArgsCount(L, 13);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _resName = LuaScriptMgr.GetLuaString(L, 2);
			string _bgMusic = LuaScriptMgr.GetLuaString(L, 3);
			string _backMusic = LuaScriptMgr.GetLuaString(L, 4);
			string _lineA = LuaScriptMgr.GetLuaString(L, 5);
			string _portIconA = LuaScriptMgr.GetLuaString(L, 6);
			string _lineB = LuaScriptMgr.GetLuaString(L, 7);
			string _portIconB = LuaScriptMgr.GetLuaString(L, 8);
			string _lineC = LuaScriptMgr.GetLuaString(L, 9);
			string _portIconC = LuaScriptMgr.GetLuaString(L, 10);
			string _lineD = LuaScriptMgr.GetLuaString(L, 11);
			string _portIconD = LuaScriptMgr.GetLuaString(L, 12);
			string _showMonsterId = LuaScriptMgr.GetLuaString(L, 13);
			LuaDataUtil.InitCutsceneAsideCfg(_id, _resName, _bgMusic, _backMusic, _lineA, _portIconA, _lineB, _portIconB, _lineC, _portIconC, _lineD, _portIconD, _showMonsterId);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCutsceneBossShowCfg(IntPtr L)
	{
		try
		{
			// An int id and four strings. _showMonsterId and _thenTime arrive as text, not
			// numbers.
			LuaScriptMgr.CheckArgsCount(L, 5);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _resName = LuaScriptMgr.GetLuaString(L, 2);
			string _bgMusic = LuaScriptMgr.GetLuaString(L, 3);
			string _showMonsterId = LuaScriptMgr.GetLuaString(L, 4);
			string _thenTime = LuaScriptMgr.GetLuaString(L, 5);
			LuaDataUtil.InitCutsceneBossShowCfg(_id, _resName, _bgMusic, _showMonsterId, _thenTime);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCatchMonster(IntPtr L)
	{
		try
		{
			// Three ints that link the first id, a counter id and a monster id.
			LuaScriptMgr.CheckArgsCount(L, 3);
			int _tratsId = (int)LuaScriptMgr.GetNumber(L, 1);
			int _counterId = (int)LuaScriptMgr.GetNumber(L, 2);
			int _sysMonsterId = (int)LuaScriptMgr.GetNumber(L, 3);
			LuaDataUtil.InitCatchMonster(_tratsId, _counterId, _sysMonsterId);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCameraFollowArameter(IntPtr L)
	{
		try
		{
			// 24 positions, mostly floats. Position 20 is read with GetBoolean and position 23 is
			// cast to int; every other position after _mapId keeps a fraction at float precision.
			LuaScriptMgr.CheckArgsCount(L, 24);
			int _mapId = (int)LuaScriptMgr.GetNumber(L, 1);
			float _defaultHeadFace = (float)LuaScriptMgr.GetNumber(L, 2);
			float _defaultCameraHeight = (float)LuaScriptMgr.GetNumber(L, 3);
			float _maxBornBBluntAngle = (float)LuaScriptMgr.GetNumber(L, 4);
			float _followPointDisTan = (float)LuaScriptMgr.GetNumber(L, 5);
			float _blurredSlerpValue = (float)LuaScriptMgr.GetNumber(L, 6);
			float _moveUpBBluntPointYOffset = (float)LuaScriptMgr.GetNumber(L, 7);
			float _lookAtHeight = (float)LuaScriptMgr.GetNumber(L, 8);
			float _cameraYawAngle = (float)LuaScriptMgr.GetNumber(L, 9);
			float _lineBlurredSlerpOffsetAngle = (float)LuaScriptMgr.GetNumber(L, 10);
			float _bBluntRayBurredDisTan = (float)LuaScriptMgr.GetNumber(L, 11);
			float _moveUpCorrectionRayDisY = (float)LuaScriptMgr.GetNumber(L, 12);
			float _collisionDepthTolerance = (float)LuaScriptMgr.GetNumber(L, 13);
			float _collisionPointCorrectionOffsetDis = (float)LuaScriptMgr.GetNumber(L, 14);
			float _collisionSphereRadius = (float)LuaScriptMgr.GetNumber(L, 15);
			float _collisionDetectionOffset = (float)LuaScriptMgr.GetNumber(L, 16);
			float _fcBoxLength = (float)LuaScriptMgr.GetNumber(L, 17);
			float _fcBoxWidth = (float)LuaScriptMgr.GetNumber(L, 18);
			float _collisionDetectionInterval = (float)LuaScriptMgr.GetNumber(L, 19);
			bool _isBrokeShield = LuaScriptMgr.GetBoolean(L, 20);
			float _angleA = (float)LuaScriptMgr.GetNumber(L, 21);
			float _angleB = (float)LuaScriptMgr.GetNumber(L, 22);
			int _shieldDelayTime = (int)LuaScriptMgr.GetNumber(L, 23);
			float _shieldDelayLoseDuration = (float)LuaScriptMgr.GetNumber(L, 24);
			LuaDataUtil.InitCameraFollowArameter(_mapId, _defaultHeadFace, _defaultCameraHeight, _maxBornBBluntAngle, _followPointDisTan, _blurredSlerpValue, _moveUpBBluntPointYOffset, _lookAtHeight, _cameraYawAngle, _lineBlurredSlerpOffsetAngle, _bBluntRayBurredDisTan, _moveUpCorrectionRayDisY, _collisionDepthTolerance, _collisionPointCorrectionOffsetDis, _collisionSphereRadius, _collisionDetectionOffset, _fcBoxLength, _fcBoxWidth, _collisionDetectionInterval, _isBrokeShield, _angleA, _angleB, _shieldDelayTime, _shieldDelayLoseDuration);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCountryTag(IntPtr L)
	{
		try
		{
			// Two ints: a tag id and a country.
			LuaScriptMgr.CheckArgsCount(L, 2);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			int _country = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaDataUtil.InitCountryTag(_id, _country);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDynamicTag(IntPtr L)
	{
		try
		{
			// Three ints. _isRestart is passed as an int, not a Lua boolean.
			LuaScriptMgr.CheckArgsCount(L, 3);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			int _country = (int)LuaScriptMgr.GetNumber(L, 2);
			int _isRestart = (int)LuaScriptMgr.GetNumber(L, 3);
			LuaDataUtil.InitDynamicTag(_id, _country, _isRestart);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMonsterVoice(IntPtr L)
	{
		try
		{
			// An int id and a sound string.
			LuaScriptMgr.CheckArgsCount(L, 2);
			int _id = (int)LuaScriptMgr.GetNumber(L, 1);
			string _sound = LuaScriptMgr.GetLuaString(L, 2);
			LuaDataUtil.InitMonsterVoice(_id, _sound);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitServerRegoinList(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			string platform = LuaScriptMgr.GetLuaString(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			// Position 3 is read with GetBoolean. Position 4 goes through GetArrayString, so the
			// script passes a table of strings there, not a single string.
			bool check = LuaScriptMgr.GetBoolean(L, 3);
			string[] ip_list = LuaScriptMgr.GetArrayString(L, 4);
			LuaDataUtil.InitServerRegoinList(platform, name, check, ip_list);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitServerList(IntPtr L)
	{
		try
		{
			// Ten positions: eight strings, a boolean at 9 and a string array at 10. The area and
			// server ids arrive as strings even when they look numeric.
			LuaScriptMgr.CheckArgsCount(L, 10);
			string platform = LuaScriptMgr.GetLuaString(L, 1);
			string area_id = LuaScriptMgr.GetLuaString(L, 2);
			string s_id = LuaScriptMgr.GetLuaString(L, 3);
			string s_name = LuaScriptMgr.GetLuaString(L, 4);
			string game_server_id = LuaScriptMgr.GetLuaString(L, 5);
			string server_addr = LuaScriptMgr.GetLuaString(L, 6);
			string version_file = LuaScriptMgr.GetLuaString(L, 7);
			string user_center_url = LuaScriptMgr.GetLuaString(L, 8);
			bool check = LuaScriptMgr.GetBoolean(L, 9);
			string[] center_list = LuaScriptMgr.GetArrayString(L, 10);
			LuaDataUtil.InitServerList(platform, area_id, s_id, s_name, game_server_id, server_addr, version_file, user_center_url, check, center_list);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCenterServerList(IntPtr L)
	{
		try
		{
			// The layout is identical to InitServerList; the two differ only in which LuaDataUtil
			// method receives the values.
			LuaScriptMgr.CheckArgsCount(L, 10);
			string platform = LuaScriptMgr.GetLuaString(L, 1);
			string area_id = LuaScriptMgr.GetLuaString(L, 2);
			string s_id = LuaScriptMgr.GetLuaString(L, 3);
			string s_name = LuaScriptMgr.GetLuaString(L, 4);
			string game_server_id = LuaScriptMgr.GetLuaString(L, 5);
			string server_addr = LuaScriptMgr.GetLuaString(L, 6);
			string version_file = LuaScriptMgr.GetLuaString(L, 7);
			string user_center_url = LuaScriptMgr.GetLuaString(L, 8);
			bool check = LuaScriptMgr.GetBoolean(L, 9);
			string[] center_list = LuaScriptMgr.GetArrayString(L, 10);

			// The arguments are forwarded in read order, exactly as in the InitServerList call.
			LuaDataUtil.InitCenterServerList(platform, area_id, s_id, s_name, game_server_id, server_addr, version_file, user_center_url, check, center_list);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}


}
