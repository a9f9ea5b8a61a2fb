/*
 * Handles two server protocols and a set of game-server commands for dynamic world objects.
 * PrtclMisc loads player config data from the server. On logout it clears the session's command
 * and delivery caches, informs the SDK, and then either disconnects to login or restarts login.
 * GSCmdDyObjectsInfo routes object enter, pick-up, gathering, battle-flag and instance-gate
 * commands to the Game singleton's object manager, the host player or other players. Each class
 * has a register method that binds its handlers to ids, so those methods must run before the
 * commands can be handled.
 */
using EvteVex;
using GNET.Common;
using proto;
namespace GNET
{
    class PrtclMisc
    {
        static public void RegisterPrtHandler()
        {
            ProtocolHandle.RegisterHandler(272, ConfigsDataHandler);
            ProtocolHandle.RegisterHandler(251, LogoutHandler);
        }

        /// <summary>
        /// proto.PlayerConfDataNtf 
        /// </summary>
        public static int ConfigsDataHandler(object msg)
        {
            // A wrong message type returns ERROR here, whereas the command handlers below return
            // SUCCESS in that case.
            PlayerConfDataNtf pro = msg as PlayerConfDataNtf;
            if (null == pro)
                return (int)PMSG_RES.ERROR;

            // Config data is always loaded, but the host player is notified only if it already
            // exists. Data that arrives before the host player is created is loaded without that
            // notification.
            Singleton<Game>.Instance.LoadConfigsFromServer(pro.data);

            // 所有PlayerConfig数据下载完毕
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                Singleton<Game>.Instance.GetHostPlayer().OnAllInitDLDataReady();
            }

            return (int)PMSG_RES.SUCCESS;
        }

        public static int LogoutHandler(object msg)
        {
            // Cache clearing and the SDK role logout happen before the message type is checked, so
            // they run even when msg is not a PlayerLogout.
            if (Bean<GameSession>.Instance != null)
            {
                if (Bean<GameSession>.Instance.CmdCache != null)
                {
                    Bean<GameSession>.Instance.CmdCache.RemoveAllCmds();
                }
                if (Bean<GameSession>.Instance.DlvCache != null)
                {
                    Bean<GameSession>.Instance.DlvCache.RemoveAllDlvs();
                }
                if (Bean<SDKMan>.Instance != null && Bean<SDKMan>.Instance.CheckCanLoginBySdk())
                {
                    Bean<SDKMan>.Instance.roleLogout();
                    Bean<SDKMan>.Instance.BuglySetUserId("roleLogout");
                }
            }

            PlayerLogout pro = msg as PlayerLogout;
            if (null == pro)
                return (int)PMSG_RES.ERROR;

            //游戏服务器断开连接
            //逻辑层没有发送主动登出协议，也没有相应的UI
            //直接回退到登陆界面
            LogMan.Logout(LogMan.Tag.Protocol, "Logout -- {0}", pro.logout_type);
            // logout_type 0 disconnects with a go-to-login action, and 1 restarts the login flow
            // without disconnecting here. Any other value is only logged.
            if (0 == pro.logout_type)
            {
                if (Bean<GameSession>.Instance != null)
                {
                    Bean<GameSession>.Instance.LinkBrokenAct = GameSession.LINK_BROKEN_ACT.ACT_GOTO_LOGIN;
                    Bean<GameSession>.Instance.Disconnect();
                }
            }
            else if (1 == pro.logout_type) // 通行证抢登
            {
                Singleton<Game>.Instance.StartLogin(true, false);
            }
            
            return (int)PMSG_RES.SUCCESS;
        }
    }

    class GSCmdDyObjectsInfo
    {
        #region Motherland - MatterEnter
        /// <summary>
        /// 物体从npc服务器返回的 进入游戏客户端
        /// </summary>
        public static int OnCmdMatterEnterCell(BaseGNetData data)
        {
            // Hands the object's show info to the object manager. If the manager does not exist
            // yet, the info is dropped.
            MatterShowInfo pro = data as MatterShowInfo;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

			 if(Singleton<Game>.Instance.DyObjectMan != null)
            {
                Singleton<Game>.Instance.DyObjectMan.DyObjectEnter( ref pro);
            }

            return (int) PMSG_RES.SUCCESS;
        }
        #endregion

        #region Motherland - MatterEnterList
        /// <summary>
        /// 物体从npc服务器返回的 进入游戏客户端
        /// </summary>
        public static int OnCmdMatterShowInfoList(BaseGNetData data)
        {
            MatterShowInfoAll pro = data as MatterShowInfoAll;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

            MatterShowInfo[] infos = pro.infos;

            if (infos == null)
                return (int)PMSG_RES.SUCCESS;
            if (Singleton<Game>.Instance.DyObjectMan != null)
            {
                // Each array element is passed by ref, so DyObjectEnter can replace the entry
                // inside pro.infos itself. A null array or a missing manager drops the whole list.
                for (int i = 0; i < infos.Length; i++)
                {
                    Singleton<Game>.Instance.DyObjectMan.DyObjectEnter( ref infos[i]);
                }
            }

            return (int)PMSG_RES.SUCCESS;
        }
        #endregion

        #region Motherland - MatterBePickedUp
        /// <summary>
        ///  物体被拾取
        /// </summary>
        public static int OnCmdMatterBePickedUp(BaseGNetData data)
        {
            MatterBePickup pro = data as MatterBePickup;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

            if (Singleton<Game>.Instance.DyObjectMan != null && Singleton<Game>.Instance.GetHostPlayer() != null)
            {
               // Only pick-ups by the host player play the collect effect. Once both the manager
               // and the host player exist, the object leaves the manager whoever picked it up.
               if (pro.id == (long)Singleton<Game>.Instance.GetHostPlayer().CID)//自动拾取
               {
                   EvteVex.DyObjDropItem dyobj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject((ulong)pro.matterid) as DyObjDropItem;

                   // IsPickUped is set before the effect starts, so a repeated pick-up message for
                   // the same drop item does not play it again. The item position is read now,
                   // before DyObjectLeave below removes the object.
                   if (dyobj != null && !dyobj.IsPickUped && dyobj.DyObjType == DYOBJ_TYPE.DROP_ITEM)
                   {
                       HostPlayer pFindOne = Singleton<Game>.Instance.GetHostPlayer();
                       dyobj.IsPickUped = true;

                       pFindOne.LoadGfxRoutine("fx_jinbixiqu", dyobj.RootTran.position, (UnityEngine.GameObject gfxObj) =>
                       {
                           // The callback receives the loaded effect object and activates it if
                           // needed. It gets an ItemDropEffectController, added if absent, that
                           // flies toward the host player's root object, aiming at half the model
                           // height.
                           if (gfxObj )
                           {
                               if (!gfxObj.activeSelf)
                               {
                                   gfxObj.SetActive(true);
                               }
                               var contr = gfxObj.GetComponent<ItemDropEffectController>();
                               if (!contr)
                               {
                                   contr = gfxObj.AddComponent<ItemDropEffectController>();
                               }
                               if (contr != null)
                               {
                                   contr.TargetObj = pFindOne.RootObject as UnityEngine.GameObject;
                                   contr.Speed = 4f;
                                   contr.SphereUpSpeed = 2f;
                                   contr.TargetoffY = pFindOne.ModeleHeight /2 ;
                               }
                           }
                       });
                   }
               }

               Singleton<Game>.Instance.DyObjectMan.DyObjectLeave((ulong)pro.matterid);
            }

            return (int)PMSG_RES.SUCCESS;
        }
        #endregion


        #region Motherland - GatherStart
        /// <summary>
        /// Motherland - GatherStart
        /// </summary>
        public static int OnCmdGatherStart(BaseGNetData data)
        {
            NotifyStartCollect pro = data as NotifyStartCollect;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

            // The host player handles the command when its CID matches playerid. Any other id is
            // looked up among other players, and unknown ids are ignored.
            if (Singleton<Game>.Instance.GetHostPlayer() != null && Singleton<Game>.Instance.GetHostPlayer().CID == (ulong)pro.playerid)
            {
                Singleton<Game>.Instance.GetHostPlayer().OnMsg_Gather_Start((ulong)pro.mineid);
            }
            else if (Singleton<Game>.Instance.PlayerMan != null)
            {
                ElsePlayer elseplayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer((ulong)pro.playerid);
                if (elseplayer != null)
                {
                    elseplayer.OnMsg_Gather_Start((ulong)pro.mineid);
                }
            }
            return (int)PMSG_RES.SUCCESS;
        }
        #endregion

        #region Motherland - GatherEnd
        /// <summary>
        /// Motherland - GatherEnd
        /// </summary>
        public static int OnCmdGatherEnd(BaseGNetData data)
        {
            NotifyEndCollect pro = data as NotifyEndCollect;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

            // Uses the same routing as OnCmdGatherStart: the host player on a CID match, otherwise
            // a known other player.
            if (Singleton<Game>.Instance.GetHostPlayer() != null && Singleton<Game>.Instance.GetHostPlayer().CID == (ulong)pro.playerid)
            {
                Singleton<Game>.Instance.GetHostPlayer().OnMsg_Gather_End();
            }
            else if (Singleton<Game>.Instance.PlayerMan != null)
            {
                ElsePlayer elseplayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer((ulong) pro.playerid );
                if (elseplayer != null)
                {
                    elseplayer.OnMsg_Gather_End();
                }
            }
            return (int)PMSG_RES.SUCCESS;
        }
        #endregion

        /// <summary>
        /// 据点城战 据点改变归属
        /// </summary>
        public static int OnCmdBattleFlagChangeCamp(BaseGNetData data)
        {
            BattleFlagChangeCampForAround pro = data as BattleFlagChangeCampForAround;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

            // Only objects flagged as battle flags that are also DyObjBattleFlag instances get the
            // change. The old and new camps are narrowed to byte.
            DynamicObject dyObj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject((ulong)pro.objectid);
            if (dyObj != null && dyObj.IsBattleFlag)
            {
                DyObjBattleFlag dyobjBattleFlag = dyObj as DyObjBattleFlag;
                if (dyobjBattleFlag != null )
                {
                    dyobjBattleFlag.BattleFlagChange((byte)pro.oldCamp, (byte)pro.newCamp);
                }
            }
            return (int)PMSG_RES.SUCCESS;
        }

        /// <summary>
        /// 自己副本门信息推送
        /// </summary>
        public static int OnCmdNotifySelfInstGateInfo(BaseGNetData data)
        {
            NotifySelfInstGateInfo pro = data as NotifySelfInstGateInfo;
            if (pro == null)
                return (int)PMSG_RES.SUCCESS;

            HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
            if (hp != null)
            {
                // The whole message goes to the host player's instance-gate manager, and nothing
                // happens before the host player exists.
                hp.InstGateMan.SetInstGateInfo(pro);
            }
            return (int)PMSG_RES.SUCCESS;
        }

        /// <summary>
        /// 自己隐藏副本完成通知
        /// </summary>
        public static int OnCmdNotifySelfFinishInstGate(BaseGNetData data)
        {
            // The payload is not read; the handler only calls FinishInstGate on the host player's
            // instance-gate manager.
            HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
            if (hp != null)
            {
                hp.InstGateMan.FinishInstGate();
            }

            return (int)PMSG_RES.SUCCESS;
        }

        /// <summary>
        /// Registers the eight command handlers through RegisterGSLuaHandler, keyed by their
        /// CsCmdIDDefine ids.
        /// </summary>
        static public void RegisterCmdHandler()
        {
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_MATTER_ENTER, OnCmdMatterEnterCell);
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_MATTER_SHOWINFO_LIST, OnCmdMatterShowInfoList);
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_MATTER_BE_PICKEDUP, OnCmdMatterBePickedUp);

            //gather about
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_PLAYER_NOTIFY_START_COLLECT, OnCmdGatherStart);
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_PLAYER_NOTIFY_STOP_COLLECT, OnCmdGatherEnd);

            //pk about
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_BATTLEFLAG_CHANGE_CAMP, OnCmdBattleFlagChangeCamp);
            //inst gate
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_NOTIFY_SLF_INST_GATE_INFO, OnCmdNotifySelfInstGateInfo);
            ProtocolHandle.RegisterGSLuaHandler((int)CsCmdIDDefine.CSCMD_NOTIFY_SLF_FINISH_INST_GATE, OnCmdNotifySelfFinishInstGate);

        }
    }
}
