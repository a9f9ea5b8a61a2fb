/*
 * Enums for a voice chat service: session modes, result codes, speaker roles and voice-change
 * sound effects. Result codes are plain ints, and zero means success.
 */
namespace gcloud_voice
{
    public enum GCloudVoiceMode
    {
        RealTime = 0,
        Messages = 1,
        Translation = 2,
        RSTT = 3,
        HIGHQUALITY = 4
    }

    public enum GCloudVoiceErr
    {
        /// <summary>
        /// The other codes form blocks that start at 0x1001, 0x2001, 0x3001, 0x5001, 0x6001, 0x7001
        /// and 0x8001 and count up by one within a block; for example, 4103 is 0x1007, the seventh
        /// code of the first block.
        /// </summary>
        GCLOUD_VOICE_SUCC = 0,
        GCLOUD_VOICE_PARAM_NULL = 4097,
        GCLOUD_VOICE_NEED_SETAPPINFO = 4098,
        GCLOUD_VOICE_INIT_ERR = 4099,
        GCLOUD_VOICE_RECORDING_ERR = 4100,
        GCLOUD_VOICE_POLL_BUFF_ERR = 4101,
        GCLOUD_VOICE_MODE_STATE_ERR = 4102,
        GCLOUD_VOICE_PARAM_INVALID = 4103,
        GCLOUD_VOICE_OPENFILE_ERR = 4104,
        GCLOUD_VOICE_NEED_INIT = 4105,
        GCLOUD_VOICE_ENGINE_ERR = 4106,
        GCLOUD_VOICE_POLL_MSG_PARSE_ERR = 4107,
        GCLOUD_VOICE_POLL_MSG_NO = 4108,

        GCLOUD_VOICE_REALTIME_STATE_ERR = 8193,
        GCLOUD_VOICE_JOIN_ERR = 8194,
        GCLOUD_VOICE_QUIT_ROOMNAME_ERR = 8195,
        GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR = 8196,
        GCLOUD_VOICE_CREATE_ROOM_ERR = 8197,
        GCLOUD_VOICE_NO_ROOM = 8198,
        GCLOUD_VOICE_QUIT_ROOM_ERR = 8199,

        GCLOUD_VOICE_AUTHKEY_ERR = 12289,
        GCLOUD_VOICE_PATH_ACCESS_ERR = 12290,
        GCLOUD_VOICE_PERMISSION_MIC_ERR = 12291,
        GCLOUD_VOICE_NEED_AUTHKEY = 12292,
        GCLOUD_VOICE_UPLOAD_ERR = 12293,
        GCLOUD_VOICE_HTTP_BUSY = 12294,
        GCLOUD_VOICE_DOWNLOAD_ERR = 12295,
        GCLOUD_VOICE_SPEAKER_ERR = 12296,
        GCLOUD_VOICE_TVE_PLAYSOUND_ERR = 12297,
        GCLOUD_VOICE_AUTHING = 12298,
        GCLOUD_VOICE_LIMIT = 12299,

        GCLOUD_VOICE_INTERNAL_TVE_ERR = 20481,
        GCLOUD_VOICE_INTERNAL_VISIT_ERR = 20482,
        GCLOUD_VOICE_INTERNAL_USED = 20483,
        GCLOUD_VOICE_BADSERVER = 24577,

        GCLOUD_VOICE_STTING = 28673,

        GCLOUD_VOICE_CHANGE_ROLE = 32769,
        GCLOUD_VOICE_CHANGING_ROLE = 32770,
        GCLOUD_VOICE_NOT_IN_ROOM = 32771
    }

    public enum GCloudVoiceRole
    {
        /// <summary>
        /// Roles start at one, so zero is not a valid role.
        /// </summary>
        ANCHOR = 1,
        AUDIENCE = 2
    }

    public enum SoundEffects
    {
        /// <summary>
        /// Effects run from 0 to 9 with GVSE_NO_EFFECT last, so the default value zero selects
        /// church reverb rather than no effect.
        /// </summary>
        GVSE_REVB_CHURCH = 0,
        GVSE_REVB_THEATER = 1,
        GVSE_HELL = 2,
        GVSE_ROBOT_1 = 3,

        GVSE_MALE_TO_FEMALE = 4,
        GVSE_FEMALE_TO_MALE = 5,
        GVSE_DRUNK = 6,
        GVSE_PAPI_JIANG = 7,
        GVSE_SQUIRREL = 8,
        GVSE_NO_EFFECT = 9
    }
}
