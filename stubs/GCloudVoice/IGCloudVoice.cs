// Stand-in for the GCloudVoice voice SDK's C# face (gcloud_voice.IGCloudVoice), written from the
// client's callers: the members GVoiceManager and the Lua wraps call, the nested completion codes
// and the event delegate types.
namespace gcloud_voice
{
    public interface IGCloudVoice
    {
        enum GCloudVoiceCompleteCode
        {
            GV_ON_JOINROOM_SUCC = 1,
            GV_ON_JOINROOM_TIMEOUT,
            GV_ON_JOINROOM_SVR_ERR,
            GV_ON_JOINROOM_UNKNOWN,
            GV_ON_NET_ERR,
            GV_ON_QUITROOM_SUCC,
            GV_ON_MESSAGE_KEY_APPLIED_SUCC,
            GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT,
            GV_ON_MESSAGE_KEY_APPLIED_SVR_ERR,
            GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN,
            GV_ON_UPLOAD_RECORD_DONE,
            GV_ON_UPLOAD_RECORD_ERROR,
            GV_ON_DOWNLOAD_RECORD_DONE,
            GV_ON_DOWNLOAD_RECORD_ERROR,
            GV_ON_STT_SUCC,
            GV_ON_STT_TIMEOUT,
            GV_ON_STT_APIERR,
            GV_ON_RSTT_SUCC,
            GV_ON_RSTT_TIMEOUT,
            GV_ON_RSTT_APIERR,
            GV_ON_PLAYFILE_DONE,
            GV_ON_ROOM_OFFLINE,
            GV_ON_UNKNOWN,
            GV_ON_ROLE_SUCC,
            GV_ON_ROLE_TIMEOUT,
            GV_ON_ROLE_MAX_AHCHOR,
            GV_ON_ROLE_NO_CHANGE,
            GV_ON_ROLE_SVR_ERROR,
            GV_ON_RSTT_RETRY,
        }

        delegate void JoinRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        delegate void QuitRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        delegate void MemberVoiceHandler(int[] members, int count);
        delegate void ApplyMessageKeyCompleteHandler(GCloudVoiceCompleteCode code);
        delegate void UploadReccordFileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        delegate void DownloadRecordFileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        delegate void PlayRecordFilCompleteHandler(GCloudVoiceCompleteCode code, string filepath);
        delegate void SpeechToTextHandler(GCloudVoiceCompleteCode code, string fileID, string result);
        delegate void StreamSpeechToTextHandler(GCloudVoiceCompleteCode code, int error, string result, string voicePath);
        delegate void StatusUpdateHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        delegate void ChangeRoleCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID, int role);
        delegate void RoomMemberVoiceHandler(string roomName, int memberID, int status);

        event JoinRoomCompleteHandler OnJoinRoomComplete;
        event QuitRoomCompleteHandler OnQuitRoomComplete;
        event MemberVoiceHandler OnMemberVoice;
        event ApplyMessageKeyCompleteHandler OnApplyMessageKeyComplete;
        event UploadReccordFileCompleteHandler OnUploadReccordFileComplete;
        event DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
        event PlayRecordFilCompleteHandler OnPlayRecordFilComplete;
        event SpeechToTextHandler OnSpeechToText;

        int SetAppInfo(string appID, string appKey, string openID);
        int SetServerInfo(string URL);
        int Init();
        int SetMode(GCloudVoiceMode mode);
        int Poll();
        int Pause();
        int Resume();
        int JoinTeamRoom(string roomName, int msTimeout);
        int JoinTeamRoom(string roomName, string token, int timestamp, int msTimeout);
        int JoinRangeRoom(string roomName, int msTimeout);
        int JoinNationalRoom(string roomName, GCloudVoiceRole role, int msTimeout);
        int JoinNationalRoom(string roomName, string token, int timestamp, GCloudVoiceRole role, int msTimeout);
        int ChangeRole(GCloudVoiceRole role, string roomName);
        int JoinFMRoom(string roomName, int msTimeout);
        int QuitRoom(string roomName, int msTimeout);
        int OpenMic();
        int CloseMic();
        int OpenSpeaker();
        int CloseSpeaker();
        int EnableRoomMicrophone(string roomName, bool enable);
        int EnableRoomSpeaker(string roomName, bool enable);
        int EnableMultiRoom(bool enable);
        int UpdateCoordinate(string roomName, long x, long y, long z, long r);
        int ApplyMessageKey(int msTimeout);
        int ApplyMessageKey(string token, int timestamp, int msTimeout);
        int SetMaxMessageLength(int msTime);
        int StartRecording(string filePath);
        int StopRecording();
        int UploadRecordedFile(string filePath, int msTimeout);
        int UploadRecordedFile(string filePath, int msTimeout, bool permanent);
        int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout);
        int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout, bool permanent);
        int PlayRecordedFile(string downloadFilePath);
        int StopPlayFile();
        int SpeechToText(string fileID, int language, int msTimeout);
        int SpeechToText(string fileID, string token, int timestamp, int language, int msTimeout);
        int ForbidMemberVoice(int member, bool enable, string roomName);
        int EnableLog(bool enable);
        int GetMicLevel();
        int GetMicLevel(bool fadeOut);
        int IsSpeaking();
        int GetSpeakerLevel();
        int SetSpeakerVolume(int vol);
        int TestMic();
        int GetFileParam(string filepath, int[] bytes, float[] seconds);
        int invoke(uint nCmd, uint nParam1, uint nParam2, uint[] pOutput);
        System.IntPtr GetExtensionPluginContext();
        int EnableSpeakerOn(bool enable);
        int SetMicVolume(int vol);
        int SetVoiceEffects(SoundEffects mode);
        int EnableReverb(bool enable);
        int SetReverbMode(int mode);
        int GetVoiceIdentify();
        int SetBGMPath(string path);
        int StartBGMPlay();
        int StopBGMPlay();
        int PauseBGMPlay();
        int ResumeBGMPlay();
        int SetBGMVol(int vol);
        int GetBGMPlayState();
        int EnableNativeBGMPlay(bool enable);
        int SetBitRate(int bitrate);
        int GetHwState();
        int SetDataFree(bool enable);
    }
}
