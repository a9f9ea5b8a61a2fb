/*
 * Exposes a set of static C# handlers to Lua scripts by registering them as one library,
 * EvteVex.LuaUtil, on a given Lua state. Register builds the table that pairs each script-facing
 * name with its handler and passes it, with an empty field list, to LuaScriptMgr.RegisterLib. Two
 * handlers are defined here: _CreateLuaUtil, which scripts reach as New and which builds a fresh
 * LuaUtil, and GetClassType, which returns the value held in classType. Both follow the Lua C
 * function convention: they read arguments from the stack of L, push their results and return how
 * many they pushed.
 */
using System;
using UnityEngine;
using EvteVex;
using LuaInterface;
public partial class LuaUtilWrap
{
	/// <summary>
	/// Binds every handler listed below into the Lua state L under one library name. Scripts
	/// running on that state can call these functions only after this has run against it, so it
	/// belongs in the state's setup before any script touches EvteVex.LuaUtil.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name a script calls with the C# delegate that runs. The string, not
		// the method name, is what Lua sees, so the two can differ: the script name New runs
		// _CreateLuaUtil. Renaming a C# method leaves scripts working as long as its string stays
		// the same. Changing a string breaks every script that calls the old name, even when the
		// method is untouched.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetGameSessionUserId", GetGameSessionUserId),
			new LuaMethod("SetGameSessionUserName", SetGameSessionUserName),
			new LuaMethod("SetGameSessionPwd", SetGameSessionPwd),
			new LuaMethod("GetGameSessionReloginType", GetGameSessionReloginType),
			new LuaMethod("GameSessionReloginFailed", GameSessionReloginFailed),
			new LuaMethod("IsHasGameSession", IsHasGameSession),
			new LuaMethod("IsConnected", IsConnected),
			new LuaMethod("SetNoNeedSdkCheck", SetNoNeedSdkCheck),
			new LuaMethod("SetGameSessionIsRegister", SetGameSessionIsRegister),
			new LuaMethod("GameSessionStoreRpcMessage", GameSessionStoreRpcMessage),
			new LuaMethod("GetGameSessionOpen", GetGameSessionOpen),
			new LuaMethod("GameSessionReLogin", GameSessionReLogin),
			new LuaMethod("GetGameSessionDisconnect", GetGameSessionDisconnect),
			new LuaMethod("PrtclLogin_NotifySwitchHellaHandler", PrtclLogin_NotifySwitchHellaHandler),
			new LuaMethod("GetUserNamePassword", GetUserNamePassword),
			new LuaMethod("IsServerEventDataInit", IsServerEventDataInit),
			new LuaMethod("SetServerEventData", SetServerEventData),
			new LuaMethod("GetServerEventData", GetServerEventData),
			new LuaMethod("SetServerEventState", SetServerEventState),
			new LuaMethod("GetServerEventState", GetServerEventState),
			new LuaMethod("SetTalentData", SetTalentData),
			new LuaMethod("GetTalentData", GetTalentData),
			new LuaMethod("SetOperateData", SetOperateData),
			new LuaMethod("GetOperateData", GetOperateData),
			new LuaMethod("CheckAndUpdateData", CheckAndUpdateData),
			new LuaMethod("UpdateSeperateFilesWhenLogin", UpdateSeperateFilesWhenLogin),
			new LuaMethod("Game_StartGame", Game_StartGame),
			new LuaMethod("ResourceManCach", ResourceManCach),
			new LuaMethod("SaveConfigsToServer", SaveConfigsToServer),
			new LuaMethod("InitUICamera", InitUICamera),
			new LuaMethod("InitCreateRoleCamera", InitCreateRoleCamera),
			new LuaMethod("InitLoginCamera", InitLoginCamera),
			new LuaMethod("GetTabSelectTarget", GetTabSelectTarget),
			new LuaMethod("EventDelegate_AddOnSubmit", EventDelegate_AddOnSubmit),
			new LuaMethod("EventDelegate_AddOnChange", EventDelegate_AddOnChange),
			new LuaMethod("EventDelegate_AddToggleOnChange", EventDelegate_AddToggleOnChange),
			new LuaMethod("EventDelegate_AddSliderOnChange", EventDelegate_AddSliderOnChange),
			new LuaMethod("GetVersionLabel", GetVersionLabel),
			new LuaMethod("GetCoreVersion", GetCoreVersion),
			new LuaMethod("ShowConsole", ShowConsole),
			new LuaMethod("SetShowConsole", SetShowConsole),
			new LuaMethod("GetShowConsole", GetShowConsole),
			new LuaMethod("GetrealtimeSinceStartup", GetrealtimeSinceStartup),
			new LuaMethod("GetPlatform", GetPlatform),
			new LuaMethod("PackUtil_ParseContet", PackUtil_ParseContet),
			new LuaMethod("PopupList_AddCallBack", PopupList_AddCallBack),
			new LuaMethod("UpdateRenderQueue", UpdateRenderQueue),
			new LuaMethod("GetCurrentSceneId", GetCurrentSceneId),
			new LuaMethod("GetGameCameraPos", GetGameCameraPos),
			new LuaMethod("SetLoginCamera", SetLoginCamera),
			new LuaMethod("LoadAssetFromBundle", LoadAssetFromBundle),
			new LuaMethod("GetConfigInstance", GetConfigInstance),
			new LuaMethod("StartLogin", StartLogin),
			new LuaMethod("GetGameCamera", GetGameCamera),
			new LuaMethod("C2SSendDebugCmd", C2SSendDebugCmd),
			new LuaMethod("GetCommandLineUserNameArg", GetCommandLineUserNameArg),
			new LuaMethod("TransferStringCodec", TransferStringCodec),
			new LuaMethod("NewFirstShowPlayer", NewFirstShowPlayer),
			new LuaMethod("IsSkeletonReady", IsSkeletonReady),
			new LuaMethod("PlayerUpdate", PlayerUpdate),
			new LuaMethod("NpcUpdate", NpcUpdate),
			new LuaMethod("PlayerDispose", PlayerDispose),
			new LuaMethod("PlayerRootObject", PlayerRootObject),
			new LuaMethod("NewFristShowNPC", NewFristShowNPC),
			new LuaMethod("GetItemIcon", GetItemIcon),
			new LuaMethod("GetPublicIcon", GetPublicIcon),
			new LuaMethod("GetSkillIcon", GetSkillIcon),
			new LuaMethod("GetItemIconById", GetItemIconById),
			new LuaMethod("GetItemIconByIdAndSpriteName", GetItemIconByIdAndSpriteName),
			new LuaMethod("GetEquipIcon", GetEquipIcon),
			new LuaMethod("SetSpriteNameById", SetSpriteNameById),
			new LuaMethod("SetSpriteAltasAndIconBySpriteName", SetSpriteAltasAndIconBySpriteName),
			new LuaMethod("SetCardBigIconBySpriteName", SetCardBigIconBySpriteName),
			new LuaMethod("SetCardNormalIconBySpriteName", SetCardNormalIconBySpriteName),
			new LuaMethod("SetCardIconWithAtlasName", SetCardIconWithAtlasName),
			new LuaMethod("LoadUIAtlasInBundle", LoadUIAtlasInBundle),
			new LuaMethod("LoadAtlasAndSetSprite", LoadAtlasAndSetSprite),
			new LuaMethod("ApplyShortCut", ApplyShortCut),
			new LuaMethod("ApplyShortCutImediatelly", ApplyShortCutImediatelly),
			new LuaMethod("HostPlayer_ChangeNormalAttackSkill", HostPlayer_ChangeNormalAttackSkill),
			new LuaMethod("UpdatePlayerTeamInfo", UpdatePlayerTeamInfo),
			new LuaMethod("GetSkillLevel", GetSkillLevel),
			new LuaMethod("SetUIInputType", SetUIInputType),
			new LuaMethod("SetKingInfo", SetKingInfo),
			new LuaMethod("GetPlayerPos", GetPlayerPos),
			new LuaMethod("GetPlayerDirection", GetPlayerDirection),
			new LuaMethod("HostPlayer_CanTouchTarget", HostPlayer_CanTouchTarget),
			new LuaMethod("HostPlayer_CanTouchTargetById", HostPlayer_CanTouchTargetById),
			new LuaMethod("HostPlayer_TryMoveTo", HostPlayer_TryMoveTo),
			new LuaMethod("HostPlayer_PickUpMine", HostPlayer_PickUpMine),
			new LuaMethod("HostPlayer_GatherImediatelly", HostPlayer_GatherImediatelly),
			new LuaMethod("HostPlayer_StopAll", HostPlayer_StopAll),
			new LuaMethod("BeginCaptchNPC", BeginCaptchNPC),
			new LuaMethod("BeginCaptchNPC_Imediatelly", BeginCaptchNPC_Imediatelly),
			new LuaMethod("HostPlayer_TabSelectNPC", HostPlayer_TabSelectNPC),
			new LuaMethod("HostPlayer_InteractToNpc", HostPlayer_InteractToNpc),
			new LuaMethod("HostPlayer_StopFly", HostPlayer_StopFly),
			new LuaMethod("HostPlayer_IsFlying", HostPlayer_IsFlying),
			new LuaMethod("HostPlayer_StartLift", HostPlayer_StartLift),
			new LuaMethod("HostPlayer_StopLift", HostPlayer_StopLift),
			new LuaMethod("Helper_IsWorking", Helper_IsWorking),
			new LuaMethod("Game_StartHelper", Game_StartHelper),
			new LuaMethod("Game_StartHelperImediatelly", Game_StartHelperImediatelly),
			new LuaMethod("Game_StopHelper", Game_StopHelper),
			new LuaMethod("HPWorkTalking_SetTargetID", HPWorkTalking_SetTargetID),
			new LuaMethod("Host_BeginNPCServ", Host_BeginNPCServ),
			new LuaMethod("Host_EndNPCServ", Host_EndNPCServ),
			new LuaMethod("SetCountryDutyTitle", SetCountryDutyTitle),
			new LuaMethod("SetHeadTitle", SetHeadTitle),
			new LuaMethod("SetNormalHeadTitle", SetNormalHeadTitle),
			new LuaMethod("SetPlayerHp", SetPlayerHp),
			new LuaMethod("SetPlayerGuildHead", SetPlayerGuildHead),
			new LuaMethod("SetPlayerNameHead", SetPlayerNameHead),
			new LuaMethod("SetNpcNameHead", SetNpcNameHead),
			new LuaMethod("SetTaskHead", SetTaskHead),
			new LuaMethod("SetCountryWarTitle", SetCountryWarTitle),
			new LuaMethod("PlayGoldMineDupAnimation", PlayGoldMineDupAnimation),
			new LuaMethod("PlayerRideMount", PlayerRideMount),
			new LuaMethod("PlayerRideModelByTreeShipId", PlayerRideModelByTreeShipId),
			new LuaMethod("GetTalentSkillActived", GetTalentSkillActived),
			new LuaMethod("SetTalentSkillActived", SetTalentSkillActived),
			new LuaMethod("IsHidePanelTip", IsHidePanelTip),
			new LuaMethod("AddPanelRayCastScript", AddPanelRayCastScript),
			new LuaMethod("AddPanelRayCastScriptCallBack", AddPanelRayCastScriptCallBack),
			new LuaMethod("PausePanelRayCast", PausePanelRayCast),
			new LuaMethod("ContinuePanelRayCast", ContinuePanelRayCast),
			new LuaMethod("SetUIGridSort", SetUIGridSort),
			new LuaMethod("SetUIScrollViewMovement", SetUIScrollViewMovement),
			new LuaMethod("IsUIScrollViewBottom", IsUIScrollViewBottom),
			new LuaMethod("ChangeStateLearnSkill", ChangeStateLearnSkill),
			new LuaMethod("Lua_RemoveSkill", Lua_RemoveSkill),
			new LuaMethod("SequenceTrigger", SequenceTrigger),
			new LuaMethod("BeginTrustShip", BeginTrustShip),
			new LuaMethod("IsIninTrustShip", IsIninTrustShip),
			new LuaMethod("IsHostPlayerExemptCombat", IsHostPlayerExemptCombat),
			new LuaMethod("GetHostPlayerProtectEndTime", GetHostPlayerProtectEndTime),
			new LuaMethod("StopTrustShip", StopTrustShip),
			new LuaMethod("StarGodWeapon", StarGodWeapon),
			new LuaMethod("StopGodWeapon", StopGodWeapon),
			new LuaMethod("OnAllInitDLDataReady", OnAllInitDLDataReady),
			new LuaMethod("OnAllInitDataReady", OnAllInitDataReady),
			new LuaMethod("UpdateHostPlayerAllyCountry", UpdateHostPlayerAllyCountry),
			new LuaMethod("DecompressDirH", DecompressDirH),
			new LuaMethod("CreateWorldEventScopeOfPrompt", CreateWorldEventScopeOfPrompt),
			new LuaMethod("SetDyObjectGatherState", SetDyObjectGatherState),
			new LuaMethod("PlayDyObjectGatherFX", PlayDyObjectGatherFX),
			new LuaMethod("CreateLuaTable", CreateLuaTable),
			new LuaMethod("CreateLuaTableTest", CreateLuaTableTest),
			new LuaMethod("UpdateTaskParam", UpdateTaskParam),
			new LuaMethod("SubmitGameData", SubmitGameData),
			new LuaMethod("RequestMM", RequestMM),
			new LuaMethod("UpdateRoleInfo", UpdateRoleInfo),
			new LuaMethod("MonyMMInfo", MonyMMInfo),
			new LuaMethod("freeLogin", freeLogin),
			new LuaMethod("showCustom", showCustom),
			new LuaMethod("showFloatMenu", showFloatMenu),
			new LuaMethod("closeFloatMenu", closeFloatMenu),
			new LuaMethod("ChangeRoleLogin", ChangeRoleLogin),
			new LuaMethod("Login", Login),
			new LuaMethod("LogOut", LogOut),
			new LuaMethod("Quit", Quit),
			new LuaMethod("InitGameServerConfig", InitGameServerConfig),
			new LuaMethod("CreateFlowView", CreateFlowView),
			new LuaMethod("IsCanControlFlowView", IsCanControlFlowView),
			new LuaMethod("RemoveFlowView", RemoveFlowView),
			new LuaMethod("IsShowUserCenter", IsShowUserCenter),
			new LuaMethod("EnterUserCenter", EnterUserCenter),
			new LuaMethod("canOpenBBS", canOpenBBS),
			new LuaMethod("showBBS", showBBS),
			new LuaMethod("hasYSDKVPlayer", hasYSDKVPlayer),
			new LuaMethod("showYSDKVPlayer", showYSDKVPlayer),
			new LuaMethod("hasGameServerCostomService", hasGameServerCostomService),
			new LuaMethod("gameServerCostomService", gameServerCostomService),
			new LuaMethod("Other", Other),
			new LuaMethod("HasAntiAddictionQuery", HasAntiAddictionQuery),
			new LuaMethod("AntiAddictionQuery", AntiAddictionQuery),
			new LuaMethod("HasShare", HasShare),
			new LuaMethod("Share", Share),
			new LuaMethod("openGameGradeActivity", openGameGradeActivity),
			new LuaMethod("firstTimeExperience", firstTimeExperience),
			new LuaMethod("retention", retention),
			new LuaMethod("purchaseCompleteLog", purchaseCompleteLog),
			new LuaMethod("pushEnable", pushEnable),
			new LuaMethod("setPushIcon", setPushIcon),
			new LuaMethod("nightPushEnable", nightPushEnable),
			new LuaMethod("googleAchievementsUnlock", googleAchievementsUnlock),
			new LuaMethod("isUseGoogleAchievements", isUseGoogleAchievements),
			new LuaMethod("openGoogleAchievements", openGoogleAchievements),
			new LuaMethod("isUseNaverCafePlugSdk", isUseNaverCafePlugSdk),
			new LuaMethod("openNaverCafeApp", openNaverCafeApp),
			new LuaMethod("showNaverCafePlugWidget", showNaverCafePlugWidget),
			new LuaMethod("openHome", openHome),
			new LuaMethod("openBoard", openBoard),
			new LuaMethod("CallConsumePurchase", CallConsumePurchase),
			new LuaMethod("SwitchAccount", SwitchAccount),
			new LuaMethod("CheckCanLoginBySdk", CheckCanLoginBySdk),
			new LuaMethod("StartGuideMove", StartGuideMove),
			new LuaMethod("EndGuideMove", EndGuideMove),
			new LuaMethod("StartGuideWall", StartGuideWall),
			new LuaMethod("EndGuideWall", EndGuideWall),
			new LuaMethod("SetIsCountryWar", SetIsCountryWar),
			new LuaMethod("StartMoveTrigger", StartMoveTrigger),
			new LuaMethod("EndMoveTrigger", EndMoveTrigger),
			new LuaMethod("NpcArrowTrigger", NpcArrowTrigger),
			new LuaMethod("EndAutoPathing", EndAutoPathing),
			new LuaMethod("Play2DSoundFile", Play2DSoundFile),
			new LuaMethod("SendRideUnRide", SendRideUnRide),
			new LuaMethod("SendRideUnRideNew", SendRideUnRideNew),
			new LuaMethod("SetTreasureInfo", SetTreasureInfo),
			new LuaMethod("ClearHuntBox", ClearHuntBox),
			new LuaMethod("UpdateHuntBox", UpdateHuntBox),
			new LuaMethod("EnableUICamera", EnableUICamera),
			new LuaMethod("EnableUICameraNgui2", EnableUICameraNgui2),
			new LuaMethod("ResetUserInput", ResetUserInput),
			new LuaMethod("ResetAnchorCamera", ResetAnchorCamera),
			new LuaMethod("IsPlayingCutscene", IsPlayingCutscene),
			new LuaMethod("GetFBCountryWarNum", GetFBCountryWarNum),
			new LuaMethod("SetNpcSpeech", SetNpcSpeech),
			new LuaMethod("SetUITextureUV", SetUITextureUV),
			new LuaMethod("GCAsync", GCAsync),
			new LuaMethod("PlayOrPauseMusic", PlayOrPauseMusic),
			new LuaMethod("RestoreMusic", RestoreMusic),
			new LuaMethod("RestoreSound", RestoreSound),
			new LuaMethod("PlayOrPauseSound", PlayOrPauseSound),
			new LuaMethod("GetCastSkillSequence", GetCastSkillSequence),
			new LuaMethod("SetCastSkillSequenc", SetCastSkillSequenc),
			new LuaMethod("GetInforms", GetInforms),
			new LuaMethod("SetInforms", SetInforms),
			new LuaMethod("GetHuntTaskData", GetHuntTaskData),
			new LuaMethod("SetHuntTaskData", SetHuntTaskData),
			new LuaMethod("ClearHuntTaskData", ClearHuntTaskData),
			new LuaMethod("GetCLRObjectNum", GetCLRObjectNum),
			new LuaMethod("PrintDlgCLRObject", PrintDlgCLRObject),
			new LuaMethod("UpdateVoiceSpriteStatus", UpdateVoiceSpriteStatus),
			new LuaMethod("Vibrate", Vibrate),
			new LuaMethod("GetNetState", GetNetState),
			new LuaMethod("GetBatteryLevel", GetBatteryLevel),
			new LuaMethod("StringLegalCheck", StringLegalCheck),
			new LuaMethod("RecvTimeSync", RecvTimeSync),
			new LuaMethod("RegexIsMatch", RegexIsMatch),
			new LuaMethod("ShowStarCityOwner", ShowStarCityOwner),
			new LuaMethod("SetStarCityOwnerEquip", SetStarCityOwnerEquip),
			new LuaMethod("ShowCatureEffects", ShowCatureEffects),
			new LuaMethod("EndCatureEffects", EndCatureEffects),
			new LuaMethod("StartTurnTable", StartTurnTable),
			new LuaMethod("StopTurnTable", StopTurnTable),
			new LuaMethod("SetTurnTableAward", SetTurnTableAward),
			new LuaMethod("GetChannelName", GetChannelName),
			new LuaMethod("GetVerifyCode", GetVerifyCode),
			new LuaMethod("GetMetaValue", GetMetaValue),
			new LuaMethod("UploadLogFileToServer", UploadLogFileToServer),
			new LuaMethod("CaptureScreenTexture", CaptureScreenTexture),
			new LuaMethod("DisplayCapture", DisplayCapture),
			new LuaMethod("ShareCapture", ShareCapture),
			new LuaMethod("SetEvent", SetEvent),
			new LuaMethod("setEventWithHashMap", setEventWithHashMap),
			new LuaMethod("beginEvent", beginEvent),
			new LuaMethod("endEvent", endEvent),
			new LuaMethod("IsOverseaVersion", IsOverseaVersion),
			new LuaMethod("GetLanguageVersion", GetLanguageVersion),
			new LuaMethod("GetResLanguageVersion", GetResLanguageVersion),
			new LuaMethod("SaveLanguageConfig", SaveLanguageConfig),
			new LuaMethod("RestartApp", RestartApp),
			new LuaMethod("ChangeResolution", ChangeResolution),
			new LuaMethod("PlayerSetCustomHeadIcon", PlayerSetCustomHeadIcon),
			new LuaMethod("DeletePlayerCustomHeadIcon", DeletePlayerCustomHeadIcon),
			new LuaMethod("SavePlayerCustomHeadIcon", SavePlayerCustomHeadIcon),
			new LuaMethod("DisplayTemporaryHeadIcon", DisplayTemporaryHeadIcon),
			new LuaMethod("SetPlayerHeadIcon", SetPlayerHeadIcon),
			new LuaMethod("New", _CreateLuaUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields are exposed, so scripts get only the functions above. An empty array is passed
		// rather than null, so RegisterLib receives a real, zero-length list.
		LuaField[] fields = new LuaField[0];

		// This registers the methods as a library under the full name "EvteVex.LuaUtil", bound
		// to the LuaUtil type with object as its base. Scripts reach these functions through that
		// name. Changing the string or the type would detach existing scripts from the functions.
		LuaScriptMgr.RegisterLib(L, "EvteVex.LuaUtil", typeof(EvteVex.LuaUtil), regs, fields, typeof(object));
	}

	/// <summary>
	/// Marks this method as a native callback of the LuaCSFunction shape. The Lua library can then
	/// call it through a function pointer. The same attribute sits on each handler in this class
	/// for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaUtil(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the argument count.
		// Only an argument-free call builds an object. For example, LuaUtil.New() passes 0 values
		// and succeeds. LuaUtil:New() passes the library table as a hidden first argument, so the
		// count is 1 and the call falls into the error branch.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			// A new LuaUtil is made for every successful call. Nothing here caches or reuses an
			// earlier instance, so two calls give two distinct objects.
			LuaUtil obj = new LuaUtil();
			// PushObject wraps the C# instance so the script holds a reference to it. The object
			// is left on the Lua stack as the call's result.
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the pushed LuaUtil, is the function's result.
			// This count must match what was pushed, or the script would see the wrong values.
			return 1;
		}
		else
		{
			// Raises a Lua error that names LuaUtil.New, so a script author sees which call got
			// bad arguments rather than a generic failure. Any argument count other than zero ends
			// up here, whatever the argument types are.
			LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.New");
			// Nothing was pushed on this path, so the reported result count is 0. This return
			// matters only if control comes back from luaL_error at all.
			return 0;
		}
	}

	/// <summary>
	/// Lets a script ask which C# type stands behind this library. The function ignores any
	/// arguments it is given, so calling it with either dot or colon syntax gives the same result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the value held in classType onto the stack as the single result. The function
		// does no check on that value before pushing it.
		LuaScriptMgr.Push(L, classType);
		// Exactly one value was pushed, so the function reports one result to the caller.
		return 1;
	}
}
