/*
 * Wraps a GCloud Voice engine for a Lua-driven game. Init fetches the engine and subscribes eight
 * private handlers to its completion events. Each handler forwards its results to a single Lua
 * function as an argument array tagged with a CALL_BACK_TYPE value. The public methods pass
 * straight through to the engine and return -1 when Init produced no engine, and SetAppInfo must
 * follow Init because it also runs the engine's own Init on success. Upload and download
 * completions add each file's length to a running total, and StartRecording deletes cached .wav
 * files once that total passes MAX_CACHE_SIZE.
 */
using gcloud_voice;
using System;
using UnityEngine;

using LuaInterface;

namespace EvteVex
{
    public class GVoiceManager : Bean<GVoiceManager>
    {
        /// <summary>
        /// Placed as the first element of every argument array sent to the Lua callback, so the one
        /// Lua function can tell which engine event fired; the elements after it differ for each
        /// tag.
        /// </summary>
        public enum CALL_BACK_TYPE
        {
            HANDLER_JOIN_ROOM,          //调用加入房间回掉
            HANDLER_QUIT_ROOM,          //调用退出房间回调
            HANDLER_MEMBER_VOICE,       //调用streamSpeak
            HANDLER_APPLY_MESSAGE_KEY,  //调用申请Key回调
            HANDLER_UPLOAD_RECORD_FILE, //调用上传回调
            HANDLER_DOWNLOAD_RECORD_FILE,//调用下载录音回调
            HANDLER_PLAYR_RECORD_FILE,  //调用播放录音回调
            HANDLER_SPEECH_TO_TEXT,     //调用语音转换文字回调
        }

        /// <summary>
        /// Stays null until Init runs and GetEngine returns an engine; every wrapper checks it
        /// first, returning -1, or for the Bind and UnBind methods only logging, while it is null.
        /// </summary>
        IGCloudVoice mGVoiceEngine = null;
        /// <summary>
        /// Single Lua receiver for all engine events, set through SetCallBackFunction; replacing it
        /// redirects every later event, and while it is null the handlers log a warning and drop
        /// the event.
        /// </summary>
        LuaFunction CallBackForLua;

        public void SetCallBackFunction(LuaFunction func) 
        {
            CallBackForLua = func;
        }

        /// <summary>
        /// The engine must be fetched before binding, because each Bind method returns without
        /// subscribing when mGVoiceEngine is null; a second call to Init adds all eight handlers
        /// again.
        /// </summary>
        public override void Init()
        {
            mGVoiceEngine = GCloudVoice.GetEngine();
            BindJoinRoomCompleteEvent(JoinRoomCompleteHandler);
            BindQuitRoomCompleteEvent(QuitRoomCompleteHandler);
            BindMemberVoiceEvent(MemberVoiceHandler);
            BindApplyMessageKeyCompleteEvent(ApplyMessageKeyCompleteHandler);
            BindUploadReccordFileCompleteEvent(UploadReccordFileCompletehandler);
            BindDownloadRecordFileCompleteEvent(DownloadRecordFileCompletehandler);
            BindPlayRecordFilCompleteEvent(PlayRecordFilCompletehandler);
            BindSpeechToTextCompleteEvent(SpeechToTextCompletehandler);
        }

        /// <summary>
        /// Removes the same eight handlers Init added; this matches them because delegates made
        /// from the same instance method on the same object compare equal.
        /// </summary>
        public void UnBindFunction() 
        {
            UnBindJoinRoomCompleteEvent(JoinRoomCompleteHandler);
            UnBindQuitRoomCompleteEvent(QuitRoomCompleteHandler);
            UnBindMemberVoiceEvent(MemberVoiceHandler);
            UnBindApplyMessageKeyCompleteEvent(ApplyMessageKeyCompleteHandler);
            UnBindUploadReccordFileCompleteEvent(UploadReccordFileCompletehandler);
            UnBindDownloadRecordFileCompleteEvent(DownloadRecordFileCompletehandler);
            UnBindPlayRecordFilCompleteEvent(PlayRecordFilCompletehandler);
            UnBindSpeechToTextCompleteEvent(SpeechToTextCompletehandler);
        }

        /// <summary>
        /// Returns the engine's status code, and only when SetAppInfo gives 0 does it go on to
        /// InitGVoiceEngine, whose code is returned instead; for example, 0 then 0 logs success and
        /// returns 0, while a nonzero SetAppInfo code is returned unchanged and the engine's Init
        /// never runs.
        /// </summary>
        public int SetAppInfo(string appID, string appKey, string openID)
        {
            if (mGVoiceEngine == null) return -1;
            int ret = mGVoiceEngine.SetAppInfo(appID, appKey, openID);
            if (ret == 0)
            {
                ret = InitGVoiceEngine();
                if (ret == 0)
                {
                    Debug.Log("Init GCloudVoice success");
                }
            }
            return ret;
        }

        public int SetServerInfo(string URL)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.SetServerInfo(URL);
        }

        /// <summary>
        /// DeleteOldVoiceFiles does not use this path; it scans the folder from
        /// Util.GetExternalGvoiceFolder.
        /// </summary>
        public string GetVoiceSavePath()
        {
            return Application.temporaryCachePath;
        }

        /// <summary>
        /// Also reached through SetAppInfo when that succeeds; returns the engine's Init code, or
        /// -1 without an engine.
        /// </summary>
        public int InitGVoiceEngine()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.Init();
        }

        public int SetMode(GCloudVoiceMode nMode)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.SetMode(nMode);
        }
        //poll
        public int Poll()
        {
            if (mGVoiceEngine != null) return mGVoiceEngine.Poll();
            return -1;
        }

        /*
         *功能	暂停语音服务
         */
        public int Pause()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.Pause();
        }

        /*
         * 功能	恢复语音服务
         */
        public int Resume()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.Resume();
        }

        /*加入队伍房间*/
        public int JoinTeamRoom(string roomName, int msTimeout)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.JoinTeamRoom(roomName, msTimeout);
        }

        /*加入国家频道*/
        public int JoinNationalRoom(string roomName, GCloudVoiceRole role, int msTimeout)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.JoinNationalRoom(roomName, role, msTimeout);
        }

        /*退出房间*/
        public int QuitRoom(string roomName, int msTimeout)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.QuitRoom(roomName, msTimeout);
        }

        /*打开麦克风 需要权限 android.permission.RECORD_AUDIO*/
        public int OpenMic()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.OpenMic();
        }

        /*关闭麦克风*/
        public int CloseMic()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.CloseMic();
        }

        /*打开扬声器*/
        public int OpenSpeaker()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.OpenSpeaker();
        }

        /*关闭扬声器*/
        public int CloseSpeaker()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.CloseSpeaker();
        }
        /*聊天*/
        /*申请使用sdk录音所需msgkey*/
        public int ApplyMessageKey(int msTimeout)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.ApplyMessageKey(msTimeout);
        }

        /*设置录音时长*/
        public int SetMaxMessageLength(int msTime)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            if (mGVoiceEngine != null) return mGVoiceEngine.SetMaxMessageLength(msTime);
            return -1;
        }

        /*开始录音 需要权限 android.permission.WRITE_EXTERNAL_STORAGE*/
        public int StartRecording(string filePath)
        {
            if ( mGVoiceEngine == null ) 
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            //如果录音长度大于4M则删除所有语音文件再开始录制
            if (mAllRecordLength > MAX_CACHE_SIZE) 
            {
                DeleteOldVoiceFiles();
            }
            return mGVoiceEngine.StartRecording(filePath);
        }

        /*停止录音*/
        public int StopRecording()
        {
            if ( mGVoiceEngine == null ) 
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.StopRecording();
        }

        /*上传录音文件*/
        public int UploadRecordedFile(string filePath, int msTimeout)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.UploadRecordedFile(filePath, msTimeout);
        }

        /*下载录音文件*/
        public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.DownloadRecordedFile(fileID, downloadFilePath, msTimeout);
        }

        /*播放录音文件*/
        public int PlayRecordedFile(string downloadFilePath)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.PlayRecordedFile(downloadFilePath);
        }

        /*停止录音文件播放*/
        public int StopPlayFile()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.StopPlayFile();
        }

        /*将已经下载下来的语音转换为文字*/
        public int SpeechToText(string fileID, int language = 0)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            // The timeout argument is fixed at 6000 here instead of coming from the caller, and
            // language defaults to 0.
            return mGVoiceEngine.SpeechToText(fileID, language, 6000);
        }

        /*屏蔽/开启某成员发言*/
        public int ForbidMemberVoice(int member, bool bEnable)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.ForbidMemberVoice(member, bEnable, "");
        }

        /*开始/停止日志记录*/
        public int EnableLog(bool enable)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.EnableLog(enable);
        }

        /*获取麦克风音量*/
        public int GetMicLevel()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.GetMicLevel();
        }

        /*获取扬声器音量*/
        public int GetSpeakerLevel()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.GetSpeakerLevel();
        }

        /*设置扬声器音量*/
        public int SetSpeakerVolume(int vol)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.SetSpeakerVolume(vol);
        }

        /*麦克风自动测试*/
        public int TestMic()
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.TestMic();
        }

        /*获取语音文件参数*/
        public int GetFileParam(string filepath, int[] bytes, float[] seconds)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.GetFileParam(filepath,bytes,seconds);
        }

        /// <summary>
        /// One-element output buffers shared by every GetRecordLength call; each call overwrites
        /// the previous values, and only seconds[0] is read.
        /// </summary>
        int[] bytes = new int[1];
        float[] seconds = new float[1];
        /// <summary>
        /// Returns whole seconds rounded up, so a 3.2 s file gives 4; a nonzero status from
        /// GetFileParam gives 0, and a missing engine gives -1.
        /// </summary>
        public int GetRecordLength(string filepath)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            int ret = mGVoiceEngine.GetFileParam(filepath, bytes, seconds);

            if (ret == 0)
            {
                if (seconds != null && seconds.Length > 0)
                {
                    return Mathf.CeilToInt(seconds[0]);
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }

        /*体验*/
        public int invoke(uint nCmd, uint nParam1, uint nParam2, uint[] pOutput)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return -1;
            }
            return mGVoiceEngine.invoke(nCmd, nParam1, nParam2, pOutput);
        }



        /// <summary>
        /// Each Bind method subscribes with += and each UnBind method removes with -=; without an
        /// engine both only log and return.
        /// </summary>
        public void BindApplyMessageKeyCompleteEvent(IGCloudVoice.ApplyMessageKeyCompleteHandler callBack)
        {
            if ( mGVoiceEngine == null )
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnApplyMessageKeyComplete += callBack;
        }

        public void BindUploadReccordFileCompleteEvent(IGCloudVoice.UploadReccordFileCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnUploadReccordFileComplete += callBack;
        }

        public void BindDownloadRecordFileCompleteEvent(IGCloudVoice.DownloadRecordFileCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnDownloadRecordFileComplete += callBack;
        }

        public void BindPlayRecordFilCompleteEvent(IGCloudVoice.PlayRecordFilCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnPlayRecordFilComplete += callBack;
        }

        public void BindSpeechToTextCompleteEvent(IGCloudVoice.SpeechToTextHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnSpeechToText += callBack;
        }

        public void BindJoinRoomCompleteEvent(IGCloudVoice.JoinRoomCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnJoinRoomComplete += callBack;
        }

        public void BindQuitRoomCompleteEvent(IGCloudVoice.QuitRoomCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnQuitRoomComplete += callBack;
        }

        public void BindMemberVoiceEvent(IGCloudVoice.MemberVoiceHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnMemberVoice += callBack;
        }

        public void UnBindApplyMessageKeyCompleteEvent(IGCloudVoice.ApplyMessageKeyCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnApplyMessageKeyComplete -= callBack;
        }

        public void UnBindUploadReccordFileCompleteEvent(IGCloudVoice.UploadReccordFileCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnUploadReccordFileComplete -= callBack;
        }

        public void UnBindDownloadRecordFileCompleteEvent(IGCloudVoice.DownloadRecordFileCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnDownloadRecordFileComplete -= callBack;
        }

        public void UnBindPlayRecordFilCompleteEvent(IGCloudVoice.PlayRecordFilCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnPlayRecordFilComplete -= callBack;
        }

        public void UnBindSpeechToTextCompleteEvent(IGCloudVoice.SpeechToTextHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnSpeechToText -= callBack;
        }

        public void UnBindJoinRoomCompleteEvent(IGCloudVoice.JoinRoomCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnJoinRoomComplete -= callBack;
        }

        public void UnBindQuitRoomCompleteEvent(IGCloudVoice.QuitRoomCompleteHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnQuitRoomComplete -= callBack;
        }

        public void UnBindMemberVoiceEvent(IGCloudVoice.MemberVoiceHandler callBack)
        {
            if (mGVoiceEngine == null)
            {
                Debug.Log("mGVoiceEngine Is Null Init");
                return;
            }
            mGVoiceEngine.OnMemberVoice -= callBack;
        }

        /// <summary>
        /// Every handler follows this pattern: build an args array with the CALL_BACK_TYPE tag
        /// first and the engine's values after it, then pass it to the Lua function; when there is
        /// no Lua function the event is logged as a warning and lost.
        /// </summary>
        private void JoinRoomCompleteHandler(IGCloudVoice.GCloudVoiceCompleteCode code, string roomName, int memberID)
        {
            if (CallBackForLua != null)
            {
                // Lua receives tag, completion code, room name and member ID in that order.
                object[] args = new object[4] { CALL_BACK_TYPE.HANDLER_JOIN_ROOM, code, roomName, memberID };
                CallBackForLua.Call(args);
            }
            else 
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void QuitRoomCompleteHandler(IGCloudVoice.GCloudVoiceCompleteCode code, string roomName, int memberID)
        {
            if (CallBackForLua != null)
            {
                object[] args = new object[4] { CALL_BACK_TYPE.HANDLER_QUIT_ROOM, code, roomName, memberID };
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void MemberVoiceHandler(int[] members, int count)
        {
            if (CallBackForLua != null)
            {
                // Both the engine-reported count and the array's own Length are sent, side by side
                // after the members array.
                object[] args = new object[4] { CALL_BACK_TYPE.HANDLER_MEMBER_VOICE, members, count, members.Length };
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void ApplyMessageKeyCompleteHandler(IGCloudVoice.GCloudVoiceCompleteCode code)
        {
            if (CallBackForLua != null)
            {
                // Lua gets only two values for this event: the tag and the completion code.
                object[] args = new object[2] { CALL_BACK_TYPE.HANDLER_APPLY_MESSAGE_KEY, code };
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void UploadReccordFileCompletehandler(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
        {
            if (CallBackForLua != null)
            {
                // Measuring the file here both adds its length to mAllRecordLength and supplies
                // the fifth argument; for example, a 9.1 s file is passed as 10 and adds 15.0 to
                // the total.
                int length = CaculateRecordLength(filepath);
                object[] args = new object[5] { CALL_BACK_TYPE.HANDLER_UPLOAD_RECORD_FILE, code, filepath, fileid , length};
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void DownloadRecordFileCompletehandler(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
        {
            if (CallBackForLua != null)
            {
                // Lua receives tag, completion code, local file path and file ID.
                object[] args = new object[4] { CALL_BACK_TYPE.HANDLER_DOWNLOAD_RECORD_FILE, code, filepath, fileid };
                // Called only for its effect on mAllRecordLength; the returned length is not put
                // into args, which already has its four elements.
                CaculateRecordLength(filepath);
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void PlayRecordFilCompletehandler(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath)
        {
            if (CallBackForLua != null)
            {
                object[] args = new object[3] { CALL_BACK_TYPE.HANDLER_PLAYR_RECORD_FILE, code, filepath };
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }

        private void SpeechToTextCompletehandler(IGCloudVoice.GCloudVoiceCompleteCode code, string fileID, string result)
        {
            //result是job指令返回的内容，相应的语音id对应的文本内容会在回调中返回
            if (CallBackForLua != null)
            {
                object[] args = new object[4] { CALL_BACK_TYPE.HANDLER_SPEECH_TO_TEXT, code, fileID, result };
                CallBackForLua.Call(args);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "CallBackForLua Is Null");
            }
        }
        /// <summary>
        /// Converts whole seconds into the units of mAllRecordLength; a 10-second file adds 10 *
        /// 1.5 = 15.0.
        /// </summary>
        const float bytesForSecond = 1.5f;
        /// <summary>
        /// 计算目标语音的长度
        /// </summary>
        private int CaculateRecordLength(string filepath)
        {
            // A length of 0, when the file parameters cannot be read, or -1, when there is no
            // engine, leaves the running total unchanged.
            int length = GetRecordLength(filepath);
            if (length > 0) 
            {
                mAllRecordLength += length * bytesForSecond;
            }
            return length;
        }
        /// <summary>
        /// Compared with mAllRecordLength in StartRecording; at 1.5 per second it is passed only
        /// after more than about 2667 seconds of transferred audio (4000 / 1.5).
        /// </summary>
        const float MAX_CACHE_SIZE = 4000.0f;
        /// <summary>
        /// Running total built up by CaculateRecordLength; it is reset only when a
        /// DeleteOldVoiceFiles pass finishes without an exception.
        /// </summary>
        float mAllRecordLength = 0.0f;
        /// <summary>
        /// 删除旧的语音文件
        /// </summary>
        public void DeleteOldVoiceFiles()
        {
            try
            {
                // Only files whose names end in .wav with that exact casing are deleted, and
                // subfolders are not searched. If GetFiles or any Delete throws, the rest of the
                // loop is skipped and mAllRecordLength keeps its value, so the next StartRecording
                // tries again.
                string[] fileNames = System.IO.Directory.GetFiles(Util.GetExternalGvoiceFolder());
                for (int i = 0; fileNames!=null && i < fileNames.Length; i++)
                {
                    if (fileNames[i].EndsWith(".wav"))
                    {
                        System.IO.File.Delete(fileNames[i]);
                    }
                }
                mAllRecordLength = 0;
            }
            catch (System.Exception exc)
            {
                Debug.Log(exc);
            }
        }
    }
}
