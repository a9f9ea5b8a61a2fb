/*
 * Client-side handlers for server messages about objects in view: movement and stops, leaving
 * sight, visibility and sneak, forbid states, camp, level-up, flying, transform, entrust, cruise,
 * skill errors and object audio. RegisterCmdHandler binds each static handler to its protocol code
 * with ProtocolHandle, so it must run before these messages can reach the handlers. Each handler
 * casts the incoming message to its concrete type and sorts the object id with the Global.IS*ID
 * checks. It then looks the object up in the matching manager on Game.Instance (PlayerMan, NPCMan,
 * DyObjectMan or SubObjMan) and calls into it. Many handlers then tell the Lua side through a
 * GameManager function on the shared LuaScriptMgr instance, passing the object id and sometimes
 * its position.
 */
using UnityEngine;
using EvteVex;

namespace GNET
{
	/// <summary>
	/// 对象基本信息相关协议
	/// </summary>
    class GSCmdObjectInfo
    {
        /// <summary>
        /// Handlers registered through RegisterGSLuaHandler take a BaseGNetData and return 1 on
        /// every path, including when the cast fails, unlike the object handlers below, which
        /// return 0 for a wrong message type.
        /// </summary>
        static public int OnCmdErrorMsg(BaseGNetData data)
        {
            ErrorMsg _msg = data as ErrorMsg;
            if (_msg == null)
            {
                return 1;
            }

            // Only error types 3 and 4 reach the host player as a cast-skill error; every other
            // type is accepted and ignored.
            if (_msg.type == 3 || _msg.type == 4)
            {
                HostPlayer _host_player = Game.Instance.GetHostPlayer();
                if (_host_player != null)
                {
                    _host_player.OnMsg_CastSkillError();
                }
            }

            return 1;
        }

        /// <summary>
        /// Every SkillErrorMsg is forwarded to the host player's cast-skill error handler, with no
        /// filtering by content; nothing happens when no host player exists yet.
        /// </summary>
        static public int OnCmdSkillErrorMsg(BaseGNetData data)
        {
            SkillErrorMsg _msg = data as SkillErrorMsg;
            if (_msg == null)
            {
                return 1;
            }
            HostPlayer _host_player = Game.Instance.GetHostPlayer();
            if (_host_player != null)
            {
                _host_player.OnMsg_CastSkillError();
            }

            return 1;
        }
        //服务器来点出去点
        static public int OnCmdNoSightList(BaseGNetData data)
        {
            NoSightList _msg = data as NoSightList;
            if (_msg == null)
            {
                return 1;
            }

            // A null id array is treated as an empty list, so the message is accepted and nothing
            // leaves view.
            ulong[] _no_sight_list = _msg.ids;
            if (_no_sight_list == null)
            {
                return 1;
            }

            // Each id is routed on its own, so one list can mix players, NPCs, matter and
            // sub-objects; the checks run in the fixed order player, NPC, matter, sub-object, and
            // the first match wins.
            for (int i = 0; i < _no_sight_list.Length; ++i)
            {
                ulong _obj_id = _no_sight_list[i];
                if (Global.ISPLAYERID(_obj_id))
                {
                    // The false flag is the same one passed for leaving sight, disappearing and
                    // leaving a cell; only OnCmdPlayerExit passes true.
                    Game.Instance.PlayerMan.ElsePlayerLeave(_obj_id, false);                        
                }
                else if (Global.ISNPCID(_obj_id))
                {
                    Game.Instance.NPCMan.NPCLeave(_obj_id);                        
                }
                else if (Global.ISMATTERID(_obj_id))
                {
                    Game.Instance.DyObjectMan.DyObjectLeave(_obj_id);
                }
                else if (Global.ISSUBOBJID(_obj_id))
                {
                    Game.Instance.SubObjMan.SubObjLeave(_obj_id);
                }
                else
                {
                    // An id that matches none of the four kinds is logged as an error and skipped,
                    // and the loop goes on with the next id.
                    LogMan.Logout(LogMan.Tag.Error, "OnCmdNoSightList Invalide Id : {0}", _obj_id);
                }
            }

            return 1;
        }

        //对象移动
        static public int OnCmdObjectMove(object gsMsg)
        {
            // GS handlers take a plain object and return 0 when it is not the expected message
            // type, 1 once it has been handled, whether or not the object was found.
            proto.S2CPROTO.NormalMove _normal_move = gsMsg as proto.S2CPROTO.NormalMove;
            if (_normal_move == null)
            {
                return 0;
            }

            // Positions in this message are used as they come, with no scaling, unlike
            // OptimizeNormalMove, which divides by 50.
            def.VECTOR3 _vec = _normal_move.pos;
            Vector3 _target_pos = new Vector3(_vec.x, _vec.y, _vec.z);

            // The direction comes packed as a single byte and MathUtil.DecompressDirH expands it
            // into the Vector3 passed to MoveTo and to Lua.
            Vector3 _target_dir = MathUtil.DecompressDirH((byte)_normal_move.dir);

            //玩家
            if (Global.ISPLAYERID((ulong)_normal_move.id))
            {
                // Ids that are neither players nor NPCs, and players or NPCs not currently
                // tracked, change no C# object, but the Lua notification below still runs.
                ElsePlayer game_player = Game.Instance.PlayerMan != null ? Game.Instance.PlayerMan.GetElsePlayer((ulong)_normal_move.id) : null;
                if (game_player != null)
                {
                    game_player.MoveTo(_target_pos, (ushort)_normal_move.duration, (ushort)_normal_move.speed, _target_dir, (ushort)_normal_move.mode);
                }
            }
            else if (Global.ISNPCID((ulong)_normal_move.id))
            {
                NPC game_npc = Game.Instance.NPCMan != null ? Game.Instance.NPCMan.GetNPC((ulong)_normal_move.id) : null;
                if (game_npc != null)
                {
                    game_npc.MoveTo(_target_pos, (ushort)_normal_move.duration, (ushort)_normal_move.speed, _target_dir, (ushort)_normal_move.mode);
                }
            }

            // Lua hears about the move only while neither TimeMan.NeedOptFrameTick nor
            // PlayerMan.NeedObserve is set; otherwise the C# object still moves and Lua gets
            // nothing for this message.
            if (!TimeMan.NeedOptFrameTick && !Game.Instance.PlayerMan.NeedObserve)
            {
                // The seven numbers are id, position x, y, z and direction x, y, z, in that order;
                // the position comes straight from the message, which is the same as _target_pos
                // here because no scaling is applied.
                using (LuaNumArrItem luaNumArr = ObjectArrPool.Instance.GetLuaNumArr(new LuaNumArg(_normal_move.id), new LuaNumArg(_normal_move.pos.x), new LuaNumArg(_normal_move.pos.y), new LuaNumArg(_normal_move.pos.z), new LuaNumArg(_target_dir.x), new LuaNumArg(_target_dir.y), new LuaNumArg(_target_dir.z)))
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("GameManager.OnCmdObjectChangePosDir", true, luaNumArr.LuaNumArrRef);
                }
            }
            return 1;
        }

        public static int OnCmdObjectOptimizeMove(object gsMsg)
        {
            proto.S2CPROTO.OptimizeNormalMove _normal_move = gsMsg as proto.S2CPROTO.OptimizeNormalMove;
            if (_normal_move == null)
            {
                return 0;
            }

            // Positions in the optimized move arrive multiplied by 50; for example a wire x of
            // 1000 gives a world x of 1000 / 50 = 20.0.
            const float _convert_fac = 50.0f;

            def.VECTOR3 _vec = _normal_move.pos;
            Vector3 _target_pos = new Vector3(_vec.x / _convert_fac, _vec.y / _convert_fac, _vec.z / _convert_fac);

            // The message carries no direction, so it stays zero unless a tracked player supplies
            // its current one below.
            Vector3 _target_dir = Vector3.zero;

            //玩家
            if (Global.ISPLAYERID((ulong)_normal_move.id))
            {
                // Only players are handled here; an NPC id or an unknown player leaves the
                // direction zero and moves nothing.
                ElsePlayer game_player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_normal_move.id);
                if (game_player != null)
                {
                    _target_dir = game_player.GetDirection();
                    // The duration is passed as 0 because this message has none, and keeping the
                    // player's own direction means only its position changes.
                    game_player.MoveTo(_target_pos, 0, (ushort)_normal_move.speed, _target_dir, (ushort)_normal_move.mode);
                }
            }

            if (!TimeMan.NeedOptFrameTick && !Game.Instance.PlayerMan.NeedObserve)
            {
                // This passes the world position values, after the division by the
                // convert factor above.
                using (LuaNumArrItem luaNumArr = ObjectArrPool.Instance.GetLuaNumArr(new LuaNumArg(_normal_move.id), new LuaNumArg(_target_pos.x), new LuaNumArg(_target_pos.y), new LuaNumArg(_target_pos.z), new LuaNumArg(_target_dir.x), new LuaNumArg(_target_dir.y), new LuaNumArg(_target_dir.z)))
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("GameManager.OnCmdObjectChangePosDir", true, luaNumArr.LuaNumArrRef);
                }
            }
            return 1;
        }

        //对象停止移动
        static public int OnCmdObjectStopMove(object gsMsg)
        {
            // The stop message nests id, position, speed, duration and mode inside info, with only
            // the direction outside it.
            proto.S2CPROTO.ObjectStopMove _obj_stop_move = gsMsg as proto.S2CPROTO.ObjectStopMove;
            if (_obj_stop_move == null)
            {
                return 0;
            }

            def.VECTOR3 _vec = _obj_stop_move.info.pos;
            Vector3 _target_pos = new Vector3(_vec.x, _vec.y, _vec.z);

            Vector3 _target_dir = MathUtil.DecompressDirH((byte)_obj_stop_move.dir);

            //玩家ID
            if (Global.ISPLAYERID((ulong)_obj_stop_move.info.id))
            {
                //是自己
                HostPlayer _host_player = Game.Instance.GetHostPlayer();
                // When the id is the host player itself, the position is applied through
                // FlashMoveTo with the force flag set instead of an interpolated MoveTo, and the
                // decoded direction is not used on that path.
                if (_host_player != null && _host_player.CID == (ulong)_obj_stop_move.info.id)
                {
                    //停步即卡(玩家)，强制执行
                    _host_player.FlashMoveTo(_target_pos, (ushort)_obj_stop_move.info.speed, true, (MOVE_MODE)_obj_stop_move.info.mode);
                }
                else
                {
                    // Other players and NPCs receive an ordinary MoveTo to the stop position with
                    // the message's duration and speed, so they glide to the final point rather
                    // than jump.
                    ElsePlayer game_player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_obj_stop_move.info.id);
                    if (game_player != null)
                    {
                        game_player.MoveTo(_target_pos, (ushort)_obj_stop_move.info.duration, (ushort)_obj_stop_move.info.speed, _target_dir, (byte)_obj_stop_move.info.mode);
                    }
                }
            }
            else if (Global.ISNPCID((ulong)_obj_stop_move.info.id))
            {
                NPC game_npc = Game.Instance.NPCMan.GetNPC((ulong)_obj_stop_move.info.id);
                if (game_npc != null)
                {
                    game_npc.MoveTo(_target_pos, (ushort)_obj_stop_move.info.duration, (ushort)_obj_stop_move.info.speed, _target_dir, (byte)_obj_stop_move.info.mode);
                }
            }

            // The same Lua gate and argument layout as OnCmdObjectMove apply, so the Lua side
            // receives moves and stops through one function.
            if (!TimeMan.NeedOptFrameTick && !Game.Instance.PlayerMan.NeedObserve)
            {
                // This passes the converted Vector3 position, which holds the same numbers as the
                // wire position.
                using (LuaNumArrItem luaNumArr = ObjectArrPool.Instance.GetLuaNumArr(new LuaNumArg(_obj_stop_move.info.id), new LuaNumArg(_target_pos.x), new LuaNumArg(_target_pos.y), new LuaNumArg(_target_pos.z), new LuaNumArg(_target_dir.x), new LuaNumArg(_target_dir.y), new LuaNumArg(_target_dir.z)))
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("GameManager.OnCmdObjectChangePosDir", true, luaNumArr.LuaNumArrRef);
                }
            }

            return 1;
        }

        //对真气形态放入
        static public int OnCmdObjectStartFly(object gsMsg)
        {
            // Flying looks the player up with GetPlayer and no id-kind check, so any id that
            // PlayerMan resolves, the host included, starts flying; other ids are ignored.
            proto.S2CPROTO.NotifyStartFly _msg = gsMsg as proto.S2CPROTO.NotifyStartFly;
            if (_msg == null)
            {
                return 0;
            }

            Player _target_player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
            if (_target_player != null)
            {
                _target_player.StartFly();
            }
            return 1;
        }

        //对象结束真气形态
        static public int OnCmdObjectStopFly(object gsMsg)
        {
            proto.S2CPROTO.NotifyStopFly _msg = gsMsg as proto.S2CPROTO.NotifyStopFly;
            if (_msg == null)
            {
                return 0;
            }

            // The stop counterpart uses the same lookup, so a start and stop for one id reach the
            // same Player object.
            Player _target_player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
            if (_target_player != null)
            {
                _target_player.StopFly();
            }
            return 1;
        }
        //离开视野消失
        static public int OnCmdObjectDisappear(object gsMsg)
        {
            proto.S2CPROTO.ObjDisappear _obj_disa = gsMsg as proto.S2CPROTO.ObjDisappear;
            if (_obj_disa == null)
            {
                return 0;
            }

            // Removal is routed by id kind exactly as in OnCmdNoSightList, except that an
            // unrecognized id is not logged here.
            if (Global.ISPLAYERID((ulong)_obj_disa.id))
            {
                Game.Instance.PlayerMan.ElsePlayerLeave((ulong)_obj_disa.id, false);
            }
            else if (Global.ISNPCID((ulong)_obj_disa.id))
            {
                Game.Instance.NPCMan.NPCLeave((ulong)_obj_disa.id);
            }
            else if (Global.ISMATTERID((ulong)_obj_disa.id))
            {
                Game.Instance.DyObjectMan.DyObjectLeave((ulong)_obj_disa.id);
            }
            else if (Global.ISSUBOBJID((ulong)_obj_disa.id))
            {
                Game.Instance.SubObjMan.SubObjLeave((ulong)_obj_disa.id);
            }

            // Lua is told of the disappearance for every id, including ones that matched no kind
            // or were not being tracked.
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdObjectDisappear", _obj_disa.id);

            return 1;
        }

        //离开地图块
        static public int OnCmdObjectLeaveCell(object gsMsg)
        {
            proto.S2CPROTO.LeaveCell _leave = gsMsg as proto.S2CPROTO.LeaveCell;
            if (_leave == null)
            {
                return 0;
            }

            // Leaving a map cell removes the object exactly as a disappearance does; only the Lua
            // function that is notified differs.
            if (Global.ISPLAYERID((ulong)_leave.id))
            {
                Game.Instance.PlayerMan.ElsePlayerLeave((ulong)_leave.id, false);
            }
            else if (Global.ISNPCID((ulong)_leave.id))
            {
                Game.Instance.NPCMan.NPCLeave((ulong)_leave.id);
            }
            else if (Global.ISMATTERID((ulong)_leave.id))
            {
                Game.Instance.DyObjectMan.DyObjectLeave((ulong)_leave.id);
            }
            else if (Global.ISSUBOBJID((ulong)_leave.id))
            {
                Game.Instance.SubObjMan.SubObjLeave((ulong)_leave.id);
            }

            // As with disappearance, Lua is notified whether or not a local object was removed.
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdObjectLeaveCell", _leave.id);

            return 1;
        }

        //对象buff特效变化
        static public int OnCmdObjectBuffState(object gsMsg)
        {
            proto.S2CPROTO.RefreshGfxState _msg = gsMsg as proto.S2CPROTO.RefreshGfxState;
            if (_msg == null)
            {
                return 0;
            }

            // Buff effect state is applied only to players and NPCs; state for other id kinds is
            // dropped.
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // The state is passed through as a ulong without decoding here; the player or
                    // NPC interprets its bits.
                    _player.SetBuffGfxState((ulong)_msg.state);
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    _npc.SetBuffGfxState((ulong)_msg.state);
                }
            }

            return 1;
        }

        //升级
        static public int OnCmdLevelUp(object gsMsg)
        {
            proto.S2CPROTO.NotifyLevelUp _msg = gsMsg as proto.S2CPROTO.NotifyLevelUp;
            if (_msg == null)
            {
                return 0;
            }

            // Level-up is handled only for player ids, and the host player is told apart from
            // other players by comparing its CID with the message id.
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                HostPlayer _host_player = Game.Instance.GetHostPlayer();
                if (_host_player != null && _host_player.CID == (ulong)_msg.id)
                {
                    _host_player.LevelUp();
                }
                else
                {
                    ElsePlayer _player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_msg.id);
                    if (_player != null)
                    {
                        _player.LevelUp();
                    }
                }
            }

            // Lua is notified for every level-up message, also for non-player ids that changed
            // nothing on the C# side.
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdLevelUp", _msg.id);

            return 1;
        }

        //从透明状态变成实体
        static public int OnCmdObjectInvalid(object gsMsg)
        {
            proto.S2CPROTO.ObjInvalid _msg = gsMsg as proto.S2CPROTO.ObjInvalid;
            if (_msg == null)
            {
                return 0;
            }

            // _ret records whether anything was actually removed and decides below whether Lua is
            // told.
            bool _ret = false;
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                ElsePlayer _player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_msg.id);
                // A sneaking player or NPC is kept, so an invalidation that arrives while it is
                // sneaking leaves it in the scene and Lua is not notified.
                if (_player != null && !_player.IsSneak)
                {
                    Game.Instance.PlayerMan.ElsePlayerLeave((ulong)_msg.id, false);
                    _ret = true;
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null && !_npc.IsSneak)
                {
                    Game.Instance.NPCMan.NPCLeave((ulong)_msg.id);
                    _ret = true;
                }
            }
            else if (Global.ISMATTERID((ulong)_msg.id))
            {
                // Matter and sub-objects have no sneak check and are removed every time, and _ret
                // is set even if the manager was not tracking the id.
                Game.Instance.DyObjectMan.DyObjectLeave((ulong)_msg.id);
                _ret = true;
            }
            else if (Global.ISSUBOBJID((ulong)_msg.id))
            {
                Game.Instance.SubObjMan.SubObjLeave((ulong)_msg.id);
                _ret = true;
            }

            // Example: an NPC id for a tracked NPC that is not sneaking removes it and calls Lua;
            // the same id while the NPC is sneaking does neither.
            if(_ret)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdObjectInvalid", _msg.id);
            }

            return 1;
        }

        //玩家从游戏退出
        static public int OnCmdPlayerExit(object gsMsg)
        {
            proto.S2CPROTO.PlayerLeaveGame _msg = gsMsg as proto.S2CPROTO.PlayerLeaveGame;
            if (_msg == null)
            {
                return 0;
            }

            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                // This is the only removal in the file that passes true to ElsePlayerLeave,
                // marking a departure from the game rather than from view.
                Game.Instance.PlayerMan.ElsePlayerLeave((ulong)_msg.id, true);
            }

            // Lua hears of the exit for every message, including non-player ids that removed
            // nothing.
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdPlayerExit", _msg.id);

            return 1;
        }

        //外观信息
        static public int OnCmdDummyPlayerInfo(BaseGNetData data)
        {
            NotifyDummyPlayerInfo _msg = data as NotifyDummyPlayerInfo;
            if (_msg == null)
            {
                return 1;
            }

            if (Global.ISNPCID((ulong)_msg.id))
            {
                // Appearance info applies only to NPCs whose object is an NPCPlayer; a plain NPC
                // under the same id fails the as cast and is skipped silently.
                NPCPlayer _dummy_player = Game.Instance.NPCMan.GetNPC((ulong)_msg.id) as NPCPlayer;
                if (_dummy_player != null)
                {
                    _dummy_player.OnMsg_DummyPlayerInfo(_msg);
                }
            }

            return 1;
        }

        //禁制
        static public int OnCmdObjectNotifyForbid(object gsMsg)
        {
            proto.S2CPROTO.ObjNotifyForbid _msg = gsMsg as proto.S2CPROTO.ObjNotifyForbid;
            if (_msg == null)
            {
                return 0;
            }

            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                ElsePlayer _other_player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_msg.id);
                if (_other_player != null)
                {
                    // Forbid carries a position along with the forbid value; both are handed to
                    // the player or NPC, which decides how to apply them.
                    _other_player.OnMsg_Notify_Forbid(new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z), (int)_msg.forbid);
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    _npc.OnMsg_Notify_Forbid(new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z), (int)_msg.forbid);
                }
            }

            // Unlike the move handlers, this Lua position update has no NeedOptFrameTick or
            // NeedObserve gate, and it passes four numbers, id and x, y, z, with no direction.
            using (LuaNumArrItem luaNumArr = ObjectArrPool.Instance.GetLuaNumArr(new LuaNumArg(_msg.id), new LuaNumArg(_msg.pos.x), new LuaNumArg(_msg.pos.y), new LuaNumArg(_msg.pos.z)))
            {
                EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("GameManager.OnCmdObjectChangePos", true, luaNumArr.LuaNumArrRef);
            }
            return 1;
        }
        static public int OnCmdObjectNotifyTimeForbid(object gsMsg)
        {
            proto.S2CPROTO.ObjNotifyTimeForbid _msg = gsMsg as proto.S2CPROTO.ObjNotifyTimeForbid;
            if (_msg == null)
            {
                return 0;
            }

            // The position is converted once and shared by the player and NPC branches.
            Vector3 _target_pos = new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z);
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                ElsePlayer _other_player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_msg.id);
                if (_other_player != null)
                {
                    // The timed variant adds the message duration, passed through unchanged, to
                    // the same position and forbid value.
                    _other_player.OnMsg_Notify_TimeForbid(_target_pos, (int)_msg.forbid, _msg.duration);
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    _npc.OnMsg_Notify_TimeForbid(_target_pos, (int)_msg.forbid, _msg.duration);
                }
            }

            // Lua receives the same four-number position update as for a plain forbid, again sent
            // for every id.
            using (LuaNumArrItem luaNumArr = ObjectArrPool.Instance.GetLuaNumArr(new LuaNumArg(_msg.id), new LuaNumArg(_msg.pos.x), new LuaNumArg(_msg.pos.y), new LuaNumArg(_msg.pos.z)))
            {
                EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("GameManager.OnCmdObjectChangePos", true, luaNumArr.LuaNumArrRef);
            }

            return 1;
        }
        static public int OnCmdObjectDispelForbid(object gsMsg)
        {
            proto.S2CPROTO.ObjDispelForbid _msg = gsMsg as proto.S2CPROTO.ObjDispelForbid;
            if (_msg == null)
            {
                return 0;
            }

            // Dispelling a forbid sends only the forbid value to the object and does not notify
            // Lua.
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                ElsePlayer _other_player = Game.Instance.PlayerMan.GetElsePlayer((ulong)_msg.id);
                if (_other_player != null)
                {
                    _other_player.OnMsg_Dispel_Forbid((int)_msg.forbid);
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    _npc.OnMsg_Dispel_Forbid((int)_msg.forbid);
                }
            }

            return 1;
        }

        //转阵营
        static public int OnCmdNotifyChangeCamp(object gsMsg)
        {
            proto.S2CPROTO.NotifyChangeCamp _msg = gsMsg as proto.S2CPROTO.NotifyChangeCamp;
            if (_msg == null)
            {
                return 0;
            }

            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // Players take the new camp through the Camp property, while NPCs go through
                    // SetNPCCamp; other id kinds are not updated.
                    _player.Camp = (ulong)_msg.camp;
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    _npc.SetNPCCamp((ulong)_msg.camp);
                }
            }

	        // Lua receives the id and the new camp together in one object array, sent for every
	        // id.
	        object[] args = new object[2]{_msg.id,_msg.camp};
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdNotifyChangeCamp", args);

            return 1;
        }

        static public int OnCmdPlayObjectAudio(object gsMsg)
        {
            proto.S2CPROTO.PlayObjectAudio _msg = gsMsg as proto.S2CPROTO.PlayObjectAudio;
            // The audio id is looked up in the monster voice table; a missing entry gives null,
            // and nothing plays.
            var voiceCfg = DataContainer.Instance.getMonsterVoiceById(_msg.audioid);
            // When debug output is on, the lookup is logged, showing the file name or null.
            if (LogMan.IS_SHOW_DEBUG)
                LogMan.Logout(LogMan.Tag.Log, "PlayObjectAudio,cmd.audioid = {0}, voiceCfg = {1}", _msg.audioid, voiceCfg != null ? voiceCfg.voice_file_name : "null");
            if (voiceCfg != null)
            {
                string _file_name = voiceCfg.voice_file_name;

                // An entry with a null or empty file name also plays nothing.
                if (!string.IsNullOrEmpty(_file_name))
                {
                    // The sound is played through Play2DSoundFile with the arguments 0f, true and
                    // false, so it is not placed at the object's position.
                    Bean<SoundPlayer>.Instance.Play2DSoundFile(_file_name, 0f, true, false);
                }
            }

            return 1;
        }

        //隐身显形
        static public int OnCmdPlayerSneak(object gsMsg)
        {
            proto.S2CPROTO.NotifySneak _msg = gsMsg as proto.S2CPROTO.NotifySneak;
            if (_msg == null)
            {
                return 0;
            }

            //消除目标
            HostPlayer _host_player = Game.Instance.GetHostPlayer();
            // The host drops its selected target when that target turns invisible, checked before
            // id routing so it applies to any id kind; becoming visible again never reselects it.
            if (_msg.invisible && _host_player != null && (long)_host_player.SelTargetID == _msg.id)
            {
                _host_player.SelTargetID = 0;
            }

            // Set and clear of the sneak flag are followed by the sneak-change callback in both
            // branches, so the object reacts to the flag's new value.
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    if (_msg.invisible)
                    {
                        _player.SetState(AO_STATE.AO_STATE_SNEAK);
                    }
                    else
                    {
                        _player.ClearState(AO_STATE.AO_STATE_SNEAK);
                    }

                    _player.OnPlayerSneakStateChange();
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    if (_msg.invisible)
                    {
                        _npc.SetState(AO_STATE.AO_STATE_SNEAK);
                    }
                    else
                    {
                        _npc.ClearState(AO_STATE.AO_STATE_SNEAK);
                    }

                    _npc.OnNpcSneakStateChange();
                }
            }

            return 1;
        }

        //玩家变身
        static public int OnCmdPlayerDoTransform(BaseGNetData data)
        {
            NotifyDoTransform _msg = data as NotifyDoTransform;
            if (_msg == null)
            {
                return 1;
            }

            Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
            if (_player != null)
            {
                // A transform id of 0 means turning back to the normal form; any other value is
                // the form to take, with no id-kind check before the GetPlayer lookup.
                if (_msg.transId == 0)
                {
                    _player.TransformBack(EApperanceChangeReason.EACR_TRANSFORM);
                }
                else
                {
                    _player.TransformCharacter(_msg.transId, false, EApperanceChangeReason.EACR_TRANSFORM);
                }
            }


            return 1;
        }

        //托管
        static public int OnCmdStartEntrust(object gsMsg)
        {
            proto.S2CPROTO.StartEntrust _msg = gsMsg as proto.S2CPROTO.StartEntrust;
            if (_msg == null)
            {
                return 0;
            }

            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // The entrust flag is set before the begin call, so BeginTrustShip and
                    // OnHostPlayerStateChange already see the player as entrusted.
                    _player.SetState(AO_STATE.AO_STATE_ENTRUST);

                    // The host player begins its own trust-ship handling and then fires its
                    // state-change notification; any other player only receives StartEntrust with
                    // the entrust id.
                    if (_player.IsHostPlayer())
                    {
                        (_player as HostPlayer).BeginTrustShip(_msg.entrustid);
                        (_player as HostPlayer).OnHostPlayerStateChange();
                    }
                    else
                    {
                        (_player as ElsePlayer).StartEntrust(_msg.entrustid);
                    }
                }
            }

            return 1;
        }

        static public int OnCmdStopEntrust(object gsMsg)
        {
            proto.S2CPROTO.StopEntrust _msg = gsMsg as proto.S2CPROTO.StopEntrust;
            if (_msg == null)
            {
                return 0;
            }

            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // Stopping clears the flag first, in the reverse order to starting, so the
                    // host's state-change notification sees the flag already gone.
                    _player.ClearState(AO_STATE.AO_STATE_ENTRUST);

                    if (_player.IsHostPlayer())
                    {
                        HostPlayer _host_player = _player as HostPlayer;
                        _host_player.StopTrustShip();
                        _host_player.OnHostPlayerStateChange();
                    }
                    else
                    {
                        (_player as ElsePlayer).StopEntrust();
                    }
                }
            }

            return 1;
        }

        //禁止被索敌
        static public int OnCmdForbidBeChosen(object gsMsg)
        {
            proto.S2CPROTO.ObjNotifyForbidBeChosen _msg = gsMsg as proto.S2CPROTO.ObjNotifyForbidBeChosen;
            if (_msg == null)
            {
                return 0;
            }

            HostPlayer _host_player = Game.Instance.GetHostPlayer();
            // When the host's current target becomes unselectable, the selection is cleared first,
            // the same rule as for invisibility in OnCmdPlayerSneak.
            if (_msg.value && _host_player != null && (long)_host_player.SelTargetID == _msg.id )
            {
                _host_player.SelTargetID = 0;
            }

            // Unlike sneaking, this only sets or clears AO_STATE_FORBID_BE_CHOSEN; no change
            // callback runs afterwards.
            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    if (_msg.value)
                    {
                        _player.SetState(AO_STATE.AO_STATE_FORBID_BE_CHOSEN);
                    }
                    else
                    {
                        _player.ClearState(AO_STATE.AO_STATE_FORBID_BE_CHOSEN);
                    }
                }
            }
            else if (Global.ISNPCID((ulong)_msg.id))
            {
                NPC _npc = Game.Instance.NPCMan.GetNPC((ulong)_msg.id);
                if (_npc != null)
                {
                    if (_msg.value)
                    {
                        _npc.SetState(AO_STATE.AO_STATE_FORBID_BE_CHOSEN);
                    }
                    else
                    {
                        _npc.ClearState(AO_STATE.AO_STATE_FORBID_BE_CHOSEN);
                    }
                }
            }

            return 1;
        }

        //玩家状态保护
        static public int OnCmdPlayerProtectInfo(object gsMsg)
        {
            proto.S2CPROTO.PlayerProtectStateInfo _msg = gsMsg as proto.S2CPROTO.PlayerProtectStateInfo;
            if (_msg == null)
            {
                return 0;
            }

            if (Global.ISPLAYERID((ulong)_msg.id))
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // The end time is stored as sent; the player object decides how it is compared
                    // with the current time.
                    _player.ProtectedEndTime = _msg.protectEndTime;
                }
            }
            
            return 1;
        }

        //巡航
        static public int OnNotifyCruiseStart(object gsMsg)
        {
            proto.S2CPROTO.NotifyCruiseStart _msg = gsMsg as proto.S2CPROTO.NotifyCruiseStart;
            if (_msg == null)
            {
                return 0;
            }

            // The cruise handlers check PlayerMan for null before the lookup, so cruise messages
            // that arrive before PlayerMan exists are ignored.
            if (Game.Instance.PlayerMan != null)
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // Host and other players expose separate OnMsg_Notify_CruiseStart methods, so
                    // the player is cast to its concrete type based on IsHostPlayer.
                    if (_player.IsHostPlayer())
                    {
                        (_player as HostPlayer).OnMsg_Notify_CruiseStart(new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z));
                    }
                    else
                    {
                        (_player as ElsePlayer).OnMsg_Notify_CruiseStart(new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z));
                    }
                }
            }

            return 1;
        }

        static public int OnNotifyCruisePos(object gsMsg)
        {
            proto.S2CPROTO.NotifyCruisePos _msg = gsMsg as proto.S2CPROTO.NotifyCruisePos;
            if (_msg == null)
            {
                return 0;
            }

            if (Game.Instance.PlayerMan != null)
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // The duration arrives in milliseconds and is turned into seconds by float
                    // division, for example 1500 becomes 1.5f; the false flag is the same on both
                    // branches.
                    if (_player.IsHostPlayer())
                    {
                        (_player as HostPlayer).OnMsg_Notify_CruisePos(new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z), _msg.duration / 1000.0f, false);
                    }
                    else
                    {
                        (_player as ElsePlayer).OnMsg_Notify_CruisePos(new Vector3(_msg.pos.x, _msg.pos.y, _msg.pos.z), _msg.duration / 1000.0f, false);
                    }
                }
            }
            return 1;
        }

        static public int OnNotifyCruiseEnd(object gsMsg)
        {
            proto.S2CPROTO.NotifyCruiseEnd _msg = gsMsg as proto.S2CPROTO.NotifyCruiseEnd;
            if (_msg == null)
            {
                return 0;
            }

            if (Game.Instance.PlayerMan != null)
            {
                Player _player = Game.Instance.PlayerMan.GetPlayer((ulong)_msg.id);
                if (_player != null)
                {
                    // Ending a cruise carries no data beyond the id and goes to the host or
                    // other-player handler the same way as start and position.
                    if (_player.IsHostPlayer())
                    {
                        (_player as HostPlayer).OnMsg_Notify_CruiseEnd();
                    }
                    else
                    {
                        (_player as ElsePlayer).OnMsg_Notify_CruiseEnd();
                    }
                }
            }
            return 1;
        }

        static public void RegisterCmdHandler()
        {
            // Handlers that take BaseGNetData are registered through RegisterGSLuaHandler, and
            // handlers that take a plain object through RegisterGSHandler.
            ProtocolHandle.RegisterGSLuaHandler((int)PROTOCOL_TYPE_DEF.PROTOCOL_ERR_MSG, OnCmdErrorMsg);
            ProtocolHandle.RegisterGSLuaHandler((int)PROTOCOL_TYPE_DEF.PROTOCOL_SKILLERROR, OnCmdSkillErrorMsg);
            ProtocolHandle.RegisterGSLuaHandler((int)PROTOCOL_TYPE_DEF.PROTOCOL_NOSIGHTLIST, OnCmdNoSightList);

            // Each key is the Code of the message type the handler casts to, so a message under
            // the wrong code would fail the cast and return 0.
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NormalMove.Code, OnCmdObjectMove);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.OptimizeNormalMove.Code, OnCmdObjectOptimizeMove);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjectStopMove.Code, OnCmdObjectStopMove);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjDisappear.Code, OnCmdObjectDisappear);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.LeaveCell.Code, OnCmdObjectLeaveCell);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.RefreshGfxState.Code, OnCmdObjectBuffState);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyLevelUp.Code, OnCmdLevelUp);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjInvalid.Code, OnCmdObjectInvalid);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.PlayerLeaveGame.Code, OnCmdPlayerExit);
            // Dummy player info is keyed by a PROTOCOL_TYPE_DEF value, like the three error and
            // sight-list handlers above.
            ProtocolHandle.RegisterGSLuaHandler((int)PROTOCOL_TYPE_DEF.PROTOCOL_DUMMY_PLAYER_INFO, OnCmdDummyPlayerInfo);

            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjNotifyForbid.Code, OnCmdObjectNotifyForbid);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjNotifyTimeForbid.Code, OnCmdObjectNotifyTimeForbid);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjDispelForbid.Code, OnCmdObjectDispelForbid);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyChangeCamp.Code, OnCmdNotifyChangeCamp);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.PlayObjectAudio.Code, OnCmdPlayObjectAudio);

            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyStartFly.Code, OnCmdObjectStartFly);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyStopFly.Code, OnCmdObjectStopFly);

            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifySneak.Code, OnCmdPlayerSneak);

            // The transform handler is keyed by the proto Code but registered through the Lua
            // path, because it takes a BaseGNetData and casts it to NotifyDoTransform.
            ProtocolHandle.RegisterGSLuaHandler((int)proto.S2CPROTO.NotifyDoTransform.Code, OnCmdPlayerDoTransform);

            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.StartEntrust.Code, OnCmdStartEntrust);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.StopEntrust.Code, OnCmdStopEntrust);

            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.ObjNotifyForbidBeChosen.Code, OnCmdForbidBeChosen);
            
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.PlayerProtectStateInfo.Code, OnCmdPlayerProtectInfo);

            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyCruiseStart.Code, OnNotifyCruiseStart);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyCruisePos.Code, OnNotifyCruisePos);
            ProtocolHandle.RegisterGSHandler((int)proto.S2CPROTO.NotifyCruiseEnd.Code, OnNotifyCruiseEnd);
        }
    }            
}
