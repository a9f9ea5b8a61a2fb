/*
 * Decodes bullet display records from game-server messages and hands each one to
 * Game.Instance.SubObjMan through SubObjEnter. OnCmdBulletEnter reads one record at offset 0,
 * while OnCmdBulletShow reads count records back to back, advancing by the byte count each
 * FromBytes returns. Both return 0 for a wrong message type and 1 otherwise.
 */
using EvteVex;
using System;
using static GNET.S2C;

namespace GNET
{
    class GSCmdSubObjInfo
    {
        /**
        * 显示子物体效果信息
        */
        public static int OnCmdBulletEnter(Object gsMsg)
        {
            proto.S2CPROTO.BulletEnterCell S2CMsg = gsMsg as proto.S2CPROTO.BulletEnterCell;
            if (S2CMsg == null) return 0;

            BulletShowInfo info = new BulletShowInfo();
            info.FromBytes(S2CMsg.info, 0);

            // Without SubObjMan, the record is decoded and then dropped.
            if (Game.Instance.SubObjMan != null)
            {
                Game.Instance.SubObjMan.SubObjEnter(ref info);
            }

            return 1;
        }
        /**
         * 显示子物体效果信息（勿增加逻辑）
         */
        public static int OnCmdBulletShow(Object gsMsg)
        {
            proto.S2CPROTO.BulletShowInfoList S2CMsg = gsMsg as proto.S2CPROTO.BulletShowInfoList;
            if (S2CMsg == null) return 0;

            BulletShowInfo[] info = new BulletShowInfo[S2CMsg.count];

            int offset = 0;

            // Here decoding itself is skipped when SubObjMan is missing, which leaves the array
            // entries null.
            if (Game.Instance.SubObjMan != null)
            {
                for (int i = 0; i < S2CMsg.count; i++)
                {
                    info[i] = new BulletShowInfo();
                    offset += info[i].FromBytes(S2CMsg.info, offset);
                    Game.Instance.SubObjMan.SubObjEnter(ref info[i]);
                }
            }

            return 1;
        }
        /**
		* 注册命令处理函数
		*/
        public static void RegisterCmdHandler()
        {
            ProtocolHandle.RegisterGSHandler(390, new GSCmdHandle(OnCmdBulletEnter));
            ProtocolHandle.RegisterGSHandler(391, new GSCmdHandle(OnCmdBulletShow));
        }
    }
}
