/*
 * Provides an in-game debug console: a typed line is split on spaces, its first word is matched
 * against keywords loaded at startup, and the matching action runs, such as sending a debug
 * command to the server, toggling config display flags, calling a Lua function or changing camera
 * and lighting settings. Init wires the close, send and command buttons, then reads dbgconsole.txt
 * from the local file path. It shows that file's help lines in a label and copies every line that
 * starts with "d_" into the static DbgCMD table, in file order. Each DEBUG_CMD value is an index
 * into that table, so a command's keyword is whichever "d_" line sits at that position in the
 * file. Sent text and some command output are appended to the TextList label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GNET;

namespace EvteVex
{
    public class DlgDbgConsole : DlgBase
    {
        public const string NAME = "ui_dbgconsole";

        /// <summary>
        /// Order matters here: the Nth "d_" line of dbgconsole.txt becomes the keyword for the Nth
        /// member, so inserting or reordering members shifts which keyword triggers which action.
        /// NUM is not a command; it sizes DbgCMD.
        /// </summary>
        public enum DEBUG_CMD
        {
            C2SCMD = 0,
            C2SLONGCMD,
            REVIVE,
            SHOWCLOAK,  //----------show cloak
            SHOWPPOS,   //----------show players' position
            SHOWMONSTERID,
            ZEUSCMD,
            MAPMOVE,
            VISUAL_CONSOLE,//---------- uguilite visual console
            HIDE_TITLE,
            SHOWID,
            OPEN_REGIONFUNC,
            GUIDE,           //---------强制引导完成
            SET_CAMERA_CLIP, //设置camera far clip
            PREVIEW_WEAPON,
            GET_AMBIENT,//获得当前Ambient Light的 Color
            SET_AMBIENT,//设置当前Ambient Light的Color
            SHOW_FONTSHADER, //显示字体shaderName
            SET_FONTCOLOR, //设置字体Color
            SHOW_LINE,
            SET_OBSERVER,
            TEST_TRUSTEESHIP,	//test trusteeship
            FORCE_HIDE,       //强制隐藏界面--测试录像
            RECHARGE,			//直接触发充值
			CHANGE_HELLA,		//强制修改成就当前地狱难度：参数arg1 = 0 1星 1 = 1星 2 = 2星 3 = 3星
            TASKISCANDELIVER,
            TASKISCANFIN,
			SETDIALOG,
            PLAY_CUTSCENE,
            LIST_TAGS,
            TESTPUSH,
            SHOW_CAMP,

            NUM,
        }

        /// <summary>
        /// Values are cast to ushort and sent as the command id by C2SCmd.
        /// </summary>
        public enum DEBUG_CMD_C2SCMD
        {
            LEARN_SKILL = 5002,

            GOTO_POS = 5003,

            GET_ITEM = 5004,

            LEVEL_UP = 5005,

            ADD_GOLD = 5006,
        }

        /// <summary>
        /// Values are cast to ushort and sent as the command id by ZeusCmd.
        /// </summary>
        public enum DEBUG_CMD_ZEUS_CMD
        {
            ENTER_INSTANCE = 0,

            ADD_MONEY,

            PVP_INSTANCE,
        }

		/// <summary>
		/// Static, so it is shared by every console instance and keeps keywords from an earlier
		/// load; a slot stays null when the file has fewer "d_" lines than commands, and a null
		/// slot never equals a typed word.
		/// </summary>
		public static string[] DbgCMD = new string[(int)DEBUG_CMD.NUM];

        /// <summary>
        /// Visibility to apply to the Command panel on the next OnCommand click; it starts true, so
        /// the first click shows the panel and later clicks alternate.
        /// </summary>
        private bool bShow = true;
        private UIInput mInput;
		private UILabel mlabel;

        /// <summary>
        /// Buttons are matched by GameObject name, so renaming BtnClose, BtnSend or Command_Button
        /// in the prefab leaves that button without a handler.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            foreach (var v in GetComponentsInChildren<UIButton>())
            {
                if (v.name == "BtnClose")
                {
                    UIEventListener.Get(v.gameObject).onClick = OnClose;
                }
                else if (v.name == "BtnSend")
                {
                    UIEventListener.Get(v.gameObject).onClick = OnSend;
                }
                else if (v.name=="Command_Button")
                {
                   UIEventListener.Get(v.gameObject).onClick = OnCommand;
                }
            }

            mInput = Util.GetComponentInChildren<UIInput>(gameObject);
			{
				GameObject _TextList = Util.FindChildBreadth(gameObject, "TextList");
				mlabel = Util.FindChildComponent<UILabel>(_TextList, "Label");
			}
			{
				UILabel _cmdlable = Util.FindChildComponent<UILabel>(gameObject, "Label_cmd");
				// The keyword table is filled here, so typed commands match nothing until Init has
				// run.
				UpdateCmdLabelText(_cmdlable);
			}
        }

        /// <summary>
        /// A line is shown in the help label only if it lacks a "[" and "]" pair and contains
        /// neither "//" nor "----"; separately, any line beginning with "d_" is trimmed and
        /// collected as a keyword, so one line can be both. If reading throws, the exception is
        /// printed and the label text and keyword table are left as they were.
        /// </summary>
        private void UpdateCmdLabelText(UILabel label)
        {
            string localPath = Util.GetLocalFilePath("dbgconsole.txt");
            try
            {
                List<string> strList = new List<string>();
				StreamReader streamReader = new StreamReader(localPath);
                string strLin;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string format = "{0}\n";
                while((strLin = streamReader.ReadLine()) != null)
                {
                    if (!(strLin.Contains("[") && strLin.Contains("]")))
                    {
                        if (!strLin.Contains("//") && !strLin.Contains("----"))
                        {
                            sb.Append(string.Format(format, strLin));
                        }
                    }

                    if(strLin.StartsWith("d_"))
                    {
                        strList.Add(strLin.Trim());
                    }
                }
                label.text = sb.ToString();
                sb.Remove(0, sb.Length);

                InitDbgCMDArray(strList);

                streamReader.Close();
                streamReader.Dispose();
            }
            catch (Exception e)
            {
                print(e);
            }
        }

        /// <summary>
        /// Copies keywords into DbgCMD by position: with 40 lines and 32 slots, the first 32 are
        /// kept and a warning reports 8 extra lines; the copy stops at the first overflow.
        /// </summary>
        void InitDbgCMDArray(List<string> strLIst)
        {
            int count = strLIst.Count;
            int length = (int)DEBUG_CMD.NUM;
            int i = 0;
            for(; i < count; ++i)
            {
                if(i < length)
                    DbgCMD[i] = strLIst[i];
                else
                {
                    //WARNING 数组长度不够 在这里进行提示 在调试模式下进行率提示 避免之后修改需要重新编译源码
                    LogMan.Logout(LogMan.Tag.Warning, "the Length Of DbgCMD Array Is No Enough{0}", count - length);
                    break;
                }
            }

            // When the file supplied fewer keywords than slots, remaining slots still holding a
            // keyword from an earlier load are reported as not written by this file; those stale
            // values are not cleared.
            if (i + 1 < length)
            {
                string format = "CMD {0} do no write into dbgconsole.";
                for(int j = i; j < length; ++j)
                {
                    if (DbgCMD[j] != null && DbgCMD[j].Length > 0)
                        LogMan.Logout(LogMan.Tag.Warning,format, DbgCMD[j]);
                }
            }
        }

        /// <summary>
        /// Runs the command before echoing it, so output a command appends to the label appears
        /// above the echoed input line; the input box is emptied afterwards.
        /// </summary>
        public void OnSend(GameObject obj)
        {
            if (mInput == null) return;
            OnDlgCmdConsole(mInput.value);
			mlabel.text = mlabel.text + "\n" + mInput.value;
            mInput.value = null;
        }

        public void OnCommand(GameObject obj)
        {
            // The child is looked up by name on every click.
            GameObject command = Util.FindChildBreadth(gameObject, "Command");
            if (command && command.activeSelf != bShow)
            {
                command.SetActive(bShow);
            }

            bShow = !bShow;
        }

        /// <summary>
        /// Accepts only 2 to 10 arguments; returns false without sending otherwise, and true once
        /// the command has been handed to C2S.
        /// </summary>
        public bool C2SCmd(DEBUG_CMD_C2SCMD cmd, int[] args)
        {
            if (args == null || args.Length < 2 || args.Length > 10)
                return false;
            C2S.SendDebugCmd((ushort)cmd, args);

            return true;
        }

        /// <summary>
        /// Same 2 to 10 argument check as C2SCmd, but sends through the Zeus debug channel.
        /// </summary>
        public bool ZeusCmd(DEBUG_CMD_ZEUS_CMD cmd, int[] args)
        {
            if (args == null || args.Length < 2 || args.Length > 10)
                return false;
            C2S.SendZeusDebugCmd((ushort)cmd, args);

            return true;
        }

        public void OnDlgCmdConsole(string cmd)
        {
            if (String.IsNullOrEmpty(cmd))
                return;

            // Nothing runs without a host player, including commands that do not use it.
            HostPlayer hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;
            // Splits on single spaces only. Each branch compares the first word with the keyword
            // at that command's index in DbgCMD, and the first match wins.
            string[] carray = cmd.Split(' ');
            int len = carray.Length;
            if (carray[0] == DbgCMD[(int)DEBUG_CMD.C2SCMD])
            {
                if (len < 2)
                    return;
                // Second word is the command id and the rest are int arguments; for example,
                // "<keyword> 5005 10" sends id 5005 (LEVEL_UP in DEBUG_CMD_C2SCMD) with arguments
                // [10], and "<keyword> 5005" sends an empty array.
                ushort cmdId = Convert.ToUInt16(carray[1]);
                int[] ia = new int[len - 2];
                for (int i = 0; i < ia.Length; ++i)
                    ia[i] = Convert.ToInt32(carray[i + 2]);
                C2S.SendDebugCmd(cmdId, ia);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.C2SLONGCMD])
            {
                if (len < 2)
                    return;
                // Same layout as the int variant, but arguments are parsed as 64-bit values.
                ushort cmdId = Convert.ToUInt16(carray[1]);
                long[] la = new long[len - 2];
                for (int i = 0; i < la.Length; ++i)
                    la[i] = Convert.ToInt64(carray[i + 2]);
                C2S.SendDebugCmd(cmdId, la);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.REVIVE])
            {
                if (hostPlayer.IsDead())
                    C2S.CmdRevive(PLAYER_REVIVE_TYPE.PLAYER_REVIVE_TYPE_NO_INPLACE);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SHOWCLOAK])
            {
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SHOWPPOS])
            {
                Bean<Config>.Instance.ShowPos = !Bean<Config>.Instance.ShowPos;
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SHOWMONSTERID])
            {
                Bean<Config>.Instance.ShowId = !Bean<Config>.Instance.ShowId;
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.ZEUSCMD])
            {
                if (len < 2)
                    return;
                ushort cmdId = Convert.ToUInt16(carray[1]);
                int[] ia = new int[len - 2];
                for (int i = 0; i < ia.Length; ++i)
                    ia[i] = Convert.ToInt32(carray[i + 2]);
                C2S.SendZeusDebugCmd(cmdId, ia);
				// Matches the id as raw text, so "8" triggers the Lua time hook but "08" does not,
				// even though both parse to the same id.
				if (carray[1] == "12")
				{
				} 
				else if (carray[1] == "8") //enterpk
				{
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("ElitepkManager.SetDebugTime");
				}
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.MAPMOVE])
            {
                // Expects four numbers after the keyword: the first is passed as TryMoveTo's first
                // argument, and the next three become the target x, y and z.
                int[] ia = new int[len - 1];
                for (int i = 0; i < ia.Length; ++i)
                    ia[i] = Convert.ToInt32(carray[i + 1]);
                hostPlayer.TryMoveTo(ia[0], new Vector3(ia[1], ia[2], ia[3]), false);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.VISUAL_CONSOLE])
            {
                Bean<OConsole>.Instance.Toggle();
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.HIDE_TITLE])
            {
                // Only sets the flag; nothing here turns it back off.
                Bean<Config>.Instance.GameSetting.HideTitle = true;
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SHOWID]) //show roleid
            {
                string contentStr = string.Format("CID: {0}", Singleton<Game>.Instance.GetHostPlayer().CID);
                object[] ParamList = { null, contentStr };
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", ParamList);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.OPEN_REGIONFUNC])
            {
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.GUIDE])
            {
                // Requires at least two numbers after the keyword; they are parsed into an array.
                if (len < 3)
                    return;
                int[] ia = new int[len - 1];
                for (int i = 0; i < ia.Length; ++i)
                    ia[i] = Convert.ToInt32(carray[i + 1]);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SET_CAMERA_CLIP])
            {
                if (len < 2)
                    return;
                int[] ia = new int[len - 1];
                for (int i = 0; i < ia.Length; ++i)
                    ia[i] = Convert.ToInt32(carray[i + 1]);
                // Only integer distances are accepted, since the value is parsed as int before
                // being cast to float.
                Camera.main.farClipPlane = (float)ia[0];
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.GET_AMBIENT])
            {
                Debug.Log("Ambient = " + RenderSettings.ambientLight);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SET_AMBIENT])
            {
                // One value sets a grey ambient colour: "0.5" gives (0.5, 0.5, 0.5, 1).
                float v = float.Parse(carray[1]);

                RenderSettings.ambientLight = new Color(v, v, v, 1f);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SHOW_FONTSHADER])
            {
                if (mlabel != null)
                    mlabel.text = mlabel.text + "\n" + String.Format("({0},{1},{2}):{3}", mlabel.color.r, mlabel.color.g, mlabel.color.b, mlabel.shader.name);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SET_FONTCOLOR])
            {
                if(mlabel != null)
                    mlabel.color = Color.red;
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SET_OBSERVER])
            {
                if (Singleton<Game>.Instance.PlayerMan != null)
                    C2S.CmdObservePlayer(Singleton<Game>.Instance.PlayerMan.ObservePlayers);
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.TEST_TRUSTEESHIP])
            {			//test trusteeship
                // Takes a 64-bit id followed by an int.
                LuaUtil.BeginTrustShip(UInt64.Parse(carray[1]), Int32.Parse(carray[2]));
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.FORCE_HIDE])
            {			
                ElsePlayer.ForceAllHide = !ElsePlayer.ForceAllHide;
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.RECHARGE])
            {
                if (carray.Length >= 2)
                {
                    object[] ParamList = { Int32.Parse(carray[1]) };
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.TestRecharge", ParamList);
                }
            }
			else if (carray[0] == DbgCMD[(int)DEBUG_CMD.CHANGE_HELLA])
			{		
				// Argument must fit in a byte; the enum comment above maps 0 to 3 to difficulty
				// stars.
				C2S.OnCmdSelfSwitchHella(Byte.Parse(carray[1]));
			}
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.TASKISCANDELIVER])
            {
                {
                    object[] ParamList = { Int32.Parse(carray[1]) };
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("DebugTaskIsCanDeliver", ParamList);
                }
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.TASKISCANFIN])
            {
                {
                    object[] ParamList = { Int32.Parse(carray[1]) };
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("DebugTaskIsCanFin", ParamList);
                }
            }
            else if(carray[0] == DbgCMD[(int)DEBUG_CMD.SETDIALOG])
            {
                // Second word is the dialog name passed to Lua; third word picks the mode: 0 shows
                // it without a button, 1 shows it with one, 2 un-hides it, 3 hides it. Values
                // below 0 fall to ShowDialog with a button, and values above 3 fall to SetHide
                // with false.
                int ranNum = Int32.Parse(carray[2]);

                bool haveButton = true;
                bool isHide = false;
                if(ranNum == 0)
                {
                    haveButton = false;
                }
                else if(ranNum == 1)
                {
                    haveButton = true;
                }

                if(ranNum == 2)
                {
                    isHide = false;
                }
                else if(ranNum == 3)
                {
                    isHide = true;
                }
				if(ranNum < 2)
				{
                    object[] ParamList = { null, carray[1],haveButton};
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowDialog", ParamList);
				}
				if(ranNum >= 2)
				{
                    object[] ParamList = { null, carray[1], isHide };
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.SetHide", ParamList);	
				}
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.PLAY_CUTSCENE])
            {
                // Second word is the cutscene number; true is passed as LoadCutScene's second
                // argument.
                int num = int.Parse(carray[1]);
                Singleton<Game>.Instance.CutsceneMan.LoadCutScene(num, true);
            }
			else if(carray[0] == DbgCMD[(int)DEBUG_CMD.LIST_TAGS])
			{
			}
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.TESTPUSH])
            {
                Bean<SDKMan>.Instance.CheckCanLoginBySdk();
            }
            else if (carray[0] == DbgCMD[(int)DEBUG_CMD.SHOW_CAMP])
            {
                // Appends the host player's Camp value to the console label.
                mlabel.text = mlabel.text + "\n" + Singleton<Game>.Instance.GetHostPlayer().Camp;
            }
        }

        public void OnClose(GameObject obj)
        {
            Show(false);
        }
    }

}
