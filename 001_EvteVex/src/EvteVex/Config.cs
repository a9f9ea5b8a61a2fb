/*
 * Holds the client's settings blocks and converts them to and from the byte arrays kept on the
 * server and locally. SaveUserData writes a version short and the UnCompressedData block, then
 * appends the helper, event setting, event state, talent and hunt-task blocks, compressed together
 * through CompressionHelper. LoadUserSetting reads them back in exactly that order, so these two
 * methods and each block's own Save and Load must change together. GameSetting travels on its own
 * through SaveUserDataLocal and LoadLocalUserSetting. The Lua function GameManager.GameSettingInit
 * runs after a successful load, after empty input and after an exception.
 */
using UnityEngine;
using System;
using EvteVex;
using System.IO;

namespace EvteVex
{
	public class Config : Bean<Config>
    {
        /// <summary>
        /// Written first by SaveUserData. LoadUserSetting rejects any stored version greater than
        /// this one and accepts equal or smaller ones.
        /// </summary>
        private const short USER_DATA_VERSION = 1;

        private GAME_SETTING mGameSetting = new GAME_SETTING();
        private HELPER_SETTING mHelperSetting = new HELPER_SETTING();
        private EVENT_SETTING mEventSetting = new EVENT_SETTING();
        private EVENT_STATE mEventState = new EVENT_STATE();
        private TALENT_DATA mTalentData = new TALENT_DATA();
        private OPERATE_DATA_LOCAL mOperateData = new OPERATE_DATA_LOCAL();
        private HUNTTASK_DATA mHuntTaskData = new HUNTTASK_DATA();
        private UnCompressedData mUnCompData = new UnCompressedData();
        /// <summary>
        /// Static cache shared by every Config instance and filled lazily by DeviceLevel.
        /// </summary>
        private static DEVICE_LEVEL mDeviceLevel = 0;
        
        private bool mShowPos = false; //是否显示坐标
        private bool mShowId = false; //是否显示对象ID
        private float mVisibleRadius = 0;
	
        public static DEVICE_LEVEL DeviceLevel
        {
            get
            {
                // ConfigResolution is queried whenever the cache still holds NONE, so a NONE
                // result is fetched again on the next read.
                if (mDeviceLevel == DEVICE_LEVEL.NONE)
                {
                    mDeviceLevel = ConfigResolution.GetDeviceLevel();
                }

                return mDeviceLevel;
            }
        }

        public bool ShowPos
        {
            get { return mShowPos; }
            set { mShowPos = value; }
        }

        public bool ShowId
        {
            get { return mShowId; }
            set { mShowId = value; }
        }

        public float VisibleRadius
        {
            get { return mVisibleRadius; }
            set { mVisibleRadius = value; }
        }

        public GAME_SETTING GameSetting
        {
            get { return mGameSetting; }
        }

        public HELPER_SETTING HelperSetting
        {
            get { return mHelperSetting; }
        }

        public EVENT_SETTING EventSetting
        {
            get { return mEventSetting; }
        }

        public EVENT_STATE EventState
        {
            get { return mEventState; }
        }

        public TALENT_DATA TalentData
        {
            get { return mTalentData; }
        }

        public OPERATE_DATA_LOCAL OperateData
        {
            get { return mOperateData; }
        }

        public HUNTTASK_DATA HuntTaskData
        {
            get { return mHuntTaskData; }
        }

        public UnCompressedData UnCompData
        {
            get { return mUnCompData; }
        }

        public override void Init()
        {
            // Default visible radius, set before any user data is loaded.
            mVisibleRadius = 30f;
            DefaultUserSetting();
        }

        public void Clear()
        {

        }
        /// <summary>
        /// Returns the singleton's live pickup flags: index 0..3 matches mask bits 0x01..0x08 of
        /// HELPER_SETTING.AutoPickupQuality.
        /// </summary>
        public static bool[] GetIsPickupQuality(int mid)
        {
            return Bean<Config>.Instance.HelperSetting.autoPickupArray;
        }
        /// <summary>
        /// Resets only the uncompressed, helper and hunt-task blocks; event setting, event state,
        /// talent and game setting keep their values. HELPER_SETTING.Default sets pickup and
        /// decompose quality through their properties, which can call SaveConfigsToServer.
        /// </summary>
        public void DefaultUserSetting()
        {
            mUnCompData.Default();
            mHelperSetting.Default();
            mHuntTaskData.Default();
        }

        public void DefaultGameSetting()
        {
            mGameSetting.Default();
        }

        /// <summary>
        /// Expects the layout produced by SaveUserData. Returns true only when every block loads.
        /// When a block returns false, the blocks read before it keep their new values, no defaults
        /// are applied and Lua init is skipped.
        /// </summary>
        public bool LoadUserSetting(byte[] datas)
        {
            // With no stored data, only the two event blocks are reset, Lua init still runs, and
            // false is returned.
            if (datas == null || datas.Length == 0)
            {
                if (mEventSetting != null)
                {
                    mEventSetting.Default();
                }
                if (mEventState != null)
                {
                    mEventState.Default();
                }
                LuaScriptMgr.Instance.CallLuaFunction("GameManager.GameSettingInit");
                return false;
            }

            try
            {
                //解压数据
                MemoryStream stream = new MemoryStream(datas);
                BinaryReader reader = new BinaryReader(stream);

                // A newer format is refused before any block is touched, and Lua init does not run
                // on this path.
                if (reader.ReadInt16() > USER_DATA_VERSION)
                {
                    return false;
                }

                if (!mUnCompData.Load(reader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadUserSetting, Failed to load unCompressedData");
                    return false;
                }

                //解压数据
                int tmpSize         = (int)(stream.Length - stream.Position);
                // Everything after the uncompressed block is taken as the compressed payload, and
                // no length is stored. The header is 8 bytes: the 2-byte version plus
                // UnCompressedData's 6. UnCompressedData.Load must therefore consume exactly what
                // its Save wrote.
                byte[] compData     = new byte[tmpSize];
                stream.Read(compData, 0, tmpSize);
                BinaryReader uncompReader    = new BinaryReader(new MemoryStream(CompressionHelper.DecompressBytes(compData)));
                // Blocks are read in the order SaveUserData wrote them, and each checks its own
                // version short first.
                if (!mHelperSetting.Load(uncompReader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadUserSetting, Failed to load helperSetting");
                    return false;
                }

                if (!mEventSetting.Load(uncompReader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadUserSetting, Failed to load eventSetting");
                    return false;
                }

                if (!mEventState.Load(uncompReader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadUserSetting, Failed to load eventState");
                    return false;
                }

                if (!mTalentData.Load(uncompReader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadUserSetting, Failed to load talentData");
                    return false;
                }

                if (!mHuntTaskData.Load(uncompReader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadUserSetting, Failed to load huntTaskData");
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                // Any exception, such as EndOfStreamException from a truncated buffer, restores
                // the DefaultUserSetting blocks, still runs Lua init and returns false.
                DefaultUserSetting();
	            LuaScriptMgr.Instance.CallLuaFunction("GameManager.GameSettingInit");
                LogMan.Logout(LogMan.Tag.Error, "LoadUserSetting Failed : {0}", ex.Message);
                return false;
            }

            LuaScriptMgr.Instance.CallLuaFunction("GameManager.GameSettingInit");
            return true;
        }

        /// <summary>
        /// Reads only the game-setting block written by SaveUserDataLocal. Null or empty input
        /// returns false without resetting anything.
        /// </summary>
        public bool LoadLocalUserSetting(byte[] datas)
        {
            if (datas == null || datas.Length == 0)
            {
                return false;
            }

            BinaryReader reader = new BinaryReader(new MemoryStream(datas));
            try
            {
                if (!mGameSetting.LoadLocal(reader))
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadLocalUserSetting, Failed to load gameSetting");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception resets the same blocks as DefaultUserSetting, a set that leaves
                // game setting out, and returns false.
                DefaultUserSetting();
                LogMan.Logout(LogMan.Tag.Error, "LoadLocalUserSetting Failed : " + ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Layout is [version short][UnCompressedData][compressed helper, event setting, event
        /// state, talent, hunt task]. For example, the 8-byte header plus a 40-byte compressed
        /// payload gives a 48-byte array. Any exception returns null, so callers must check for it.
        /// </summary>
        public byte[] SaveUserData()
        {
            try
            {
                //unCompressed
                MemoryStream unCompStream = new MemoryStream();
                BinaryWriter unCompWriter = new BinaryWriter(unCompStream);
                // A short constant, so exactly two bytes are written, matching ReadInt16 in
                // LoadUserSetting.
                unCompWriter.Write(USER_DATA_VERSION);
                mUnCompData.Save(unCompWriter);
                byte[] unCompBytes = unCompStream.ToArray();

                //compressed
                MemoryStream compStream = new MemoryStream();
                BinaryWriter compWriter = new BinaryWriter(compStream);
                mHelperSetting.Save(compWriter);
                mEventSetting.Save(compWriter);
                mEventState.Save(compWriter);
                mTalentData.Save(compWriter);
                mHuntTaskData.Save(compWriter);
                // The five blocks are compressed as one buffer, in the order LoadUserSetting reads
                // them.
                byte[] compBytes        = CompressionHelper.CompressBytes(compStream.ToArray());
                byte[] finalBytes       = new byte[unCompBytes.Length + compBytes.Length];
                Array.Copy(unCompBytes, 0, finalBytes, 0, unCompBytes.Length);
                Array.Copy(compBytes, 0, finalBytes, unCompBytes.Length, compBytes.Length);
                return finalBytes;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Serializes only game setting. Unlike SaveUserData it has no try/catch, so exceptions
        /// reach the caller.
        /// </summary>
        public byte[] SaveUserDataLocal()
        {
            MemoryStream stream     = new MemoryStream();
            BinaryWriter writer     = new BinaryWriter(stream);
            mGameSetting.SaveLocal(writer);
            return stream.ToArray();
        }

	}
}
