/*
 * Holds the player's audio, graphics, camera, voice-chat and SDK preferences in one object. Most
 * property setters act only when the value changes: they store it, ask the Game singleton to
 * persist all settings, and raise OnSettingChanged so listeners can refresh. Changing quality, or
 * applying one of the three presets, also pushes fog, cull distances, resolution and the Unity
 * quality level to the engine through UpdateQuality. Save and Load write and read a fixed binary
 * layout: version, a flag bitmask, then the remaining scalar fields in one set order.
 */
using System;
using System.IO;
using EvteVex;
using UnityEngine;

namespace EvteVex
{
	public class GAME_SETTING
	{
		/// <summary>
		/// Save writes the literal 2, which equals this value, and Load accepts only a stored
		/// version of exactly 2.
		/// </summary>
		private const short VERSION = 2;

		/// <summary>
		/// Same key text that the CloseMusic setter passes to PlayerPrefs.SetInt.
		/// </summary>
		private const string CLOSE_MUSIC_KEY = "CloseMusic";

		private const string CLOSE_SOUND_KEY = "CloseSound";

		/// <summary>
		/// Raised after most setting changes and after presets or a load are applied. Setters check
		/// it for null first, so having no subscribers is fine.
		/// </summary>
		public Action OnSettingChanged;

		private bool closeMusic = false;

		private bool closeSound = false;

		public bool oldCloseSound = false;

		private byte musicVolume;

		private byte soundVolume;

		private bool hideTitle = false;

		private bool hideOtherGFX = false;

		private bool hideNPCGFX = false;

		private int otherGFXCount;

		private bool hideCameraHandlerGFX = false;

		private bool hideOtherShadow = false;

		private bool hideSelfShadow = false;

		private bool enableDecal = false;

		private bool enableImageEffect = false;

		private byte hideTheirOwnPlayer = 0;

		private bool autoGuildAudioChat = false;

		private bool autoTeamAudioChat = false;

		private bool autoWorldAudioChat = false;

		private bool autoCountryAudioChat = false;

		private bool autoGroupAudioChat = false;

		private bool autoNOAudioWIFI = false;

		private QUALITY quality;

		private bool mSystemAutoLowQuality = false;

		private int mPreferedWinResolution = 0;

		private short maxShowPlayer;

		private byte playerLOD = 0;

		private bool mLockCamera = false;

		private bool mInformation = false;

		private bool mShakeHint = false;

		private float mCameraDistance = 0f;

		private bool mIsOpenSDKUserCenter = false;

		public bool CloseMusic
		{
			get
			{
				return closeMusic;
			}
			set
			{
				// The flag is mirrored to PlayerPrefs as 0 or 1 on every set, even when the value
				// does not change.
				int value2 = 0;
				if (value)
				{
					value2 = 1;
				}
				PlayerPrefs.SetInt("CloseMusic", value2);
				if (closeMusic != value)
				{
					closeMusic = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					// Music plays when the flag is false and pauses when it is true, so the
					// argument is the negation.
					Singleton<MusicPlayer>.Instance.PauseOrPlayMusic(!closeMusic);
				}
			}
		}

		public bool CloseSound
		{
			get
			{
				return closeSound;
			}
			set
			{
				int value2 = 0;
				if (value)
				{
					value2 = 1;
				}
				PlayerPrefs.SetInt("CloseSound", value2);
				if (closeSound != value)
				{
					closeSound = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
				}
				// The UI sound volume is reapplied on every set, even without a change. Closed
				// gives 0. Open scales SoundVolume from 0–100 to 0–1, so 50 gives 0.5.
				if (closeSound)
				{
					NGUITools.soundVolume = 0f;
				}
				else
				{
					NGUITools.soundVolume = (float)SoundVolume / 100f;
				}
			}
		}

		/// <summary>
		/// Sets the field only: it does not write PlayerPrefs, persist the settings, change
		/// NGUITools volume or raise OnSettingChanged.
		/// </summary>
		public void SetCloseSound(bool isCloseSound)
		{
			closeSound = isCloseSound;
		}

		public byte MusicVolume
		{
			get
			{
				return musicVolume;
			}
			set
			{
				// Music volume is stored, saved and announced here, but unlike SoundVolume it is
				// not pushed to any player in this setter.
				if (musicVolume != value)
				{
					musicVolume = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public byte SoundVolume
		{
			get
			{
				return soundVolume;
			}
			set
			{
				if (soundVolume != value)
				{
					soundVolume = value;
					// Applied at once on the 0–100 scale, so 80 gives 0.8. This happens even while
					// CloseSound is true, and the CloseSound setter is what forces 0.
					NGUITools.soundVolume = (float)value / 100f;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool HideTitle
		{
			get
			{
				return hideTitle;
			}
			set
			{
				if (hideTitle != value)
				{
					hideTitle = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool HideOtherGFX
		{
			get
			{
				// During cut-scene mode this reads false whatever was stored. The stored field,
				// and so what Save writes, keeps the user's choice.
				return hideOtherGFX && !Singleton<Game>.Instance.IsCutSceneMode;
			}
			set
			{
				if (hideOtherGFX != value)
				{
					hideOtherGFX = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool HideNPCGFX
		{
			get
			{
				return hideNPCGFX && !Singleton<Game>.Instance.IsCutSceneMode;
			}
			set
			{
				if (hideNPCGFX != value)
				{
					hideNPCGFX = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public int OtherGFXCount
		{
			get
			{
				// In cut-scene mode this returns a fixed 1000000 in place of the stored count. The
				// stored count itself is left untouched.
				if (Singleton<Game>.Instance.IsCutSceneMode)
				{
					return 1000000;
				}
				return otherGFXCount;
			}
			set
			{
				if (otherGFXCount != value)
				{
					otherGFXCount = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool HideCameraSelfGFx
		{
			get
			{
				return hideCameraHandlerGFX;
			}
			set
			{
				if (hideCameraHandlerGFX != value)
				{
					hideCameraHandlerGFX = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool HideOtherShadow
		{
			get
			{
				return hideOtherShadow;
			}
			set
			{
				if (hideOtherShadow != value)
				{
					hideOtherShadow = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool HideSelfShadow
		{
			get
			{
				return hideSelfShadow;
			}
			set
			{
				if (hideSelfShadow != value)
				{
					hideSelfShadow = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool EnableDecal
		{
			get
			{
				return enableDecal;
			}
			set
			{
				if (enableDecal != value)
				{
					enableDecal = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool EnableImageEffect
		{
			get
			{
				return enableImageEffect;
			}
			set
			{
				if (enableImageEffect != value)
				{
					enableImageEffect = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public byte HideTheirOwnPlayer
		{
			get
			{
				return hideTheirOwnPlayer;
			}
			set
			{
				if (hideTheirOwnPlayer != value)
				{
					hideTheirOwnPlayer = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool AutoGuildAudioChat
		{
			get
			{
				return autoGuildAudioChat;
			}
			set
			{
				if (autoGuildAudioChat != value)
				{
					autoGuildAudioChat = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool AutoTeamAudioChat
		{
			get
			{
				return autoTeamAudioChat;
			}
			set
			{
				if (autoTeamAudioChat != value)
				{
					autoTeamAudioChat = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool AutoWorldAudioChat
		{
			get
			{
				return autoWorldAudioChat;
			}
			set
			{
				if (autoWorldAudioChat != value)
				{
					autoWorldAudioChat = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool AutoCountryAudioChat
		{
			get
			{
				return autoCountryAudioChat;
			}
			set
			{
				if (autoCountryAudioChat != value)
				{
					autoCountryAudioChat = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool AutoGroupAudioChat
		{
			get
			{
				return autoGroupAudioChat;
			}
			set
			{
				if (autoGroupAudioChat != value)
				{
					autoGroupAudioChat = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool AutoNOAudioWIFI
		{
			get
			{
				return autoNOAudioWIFI;
			}
			set
			{
				if (autoNOAudioWIFI != value)
				{
					autoNOAudioWIFI = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public QUALITY Quality
		{
			get
			{
				return quality;
			}
			set
			{
				if (quality != value)
				{
					quality = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					// Runs after saving and passes true, so the resolution is also recomputed for
					// the new quality.
					UpdateQuality(true);
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool SystemAutoLowQuality
		{
			get
			{
				return mSystemAutoLowQuality;
			}
			set
			{
				// The auto-quality flag is stored without saving or raising OnSettingChanged, so
				// it reaches storage only with the next save from elsewhere.
				if (mSystemAutoLowQuality != value)
				{
					mSystemAutoLowQuality = value;
				}
			}
		}

		public int PreferedWinResolution
		{
			get
			{
				return mPreferedWinResolution;
			}
			set
			{
				// There is no change check: every assignment reapplies the window resolution and
				// raises OnSettingChanged.
				mPreferedWinResolution = value;
				ConfigResolution.WinSetResolution(mPreferedWinResolution);
				if (OnSettingChanged != null)
				{
					OnSettingChanged();
				}
			}
		}

		/// <summary>
		/// Asks Lua for a recommended tier. Lua numbers come back boxed as double, hence the
		/// double→int→byte→enum chain: 1.0 becomes (QUALITY)1. A null or empty result falls back to
		/// HIGH.
		/// </summary>
		private QUALITY GetRecommendQuality()
		{
			object[] array = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GetRecommendQuality", new object[0]);
			if (array != null && array.Length != 0)
			{
				return (QUALITY)(byte)(int)(double)array[0];
			}
			return QUALITY.HIGH;
		}

		public void UpdateFogDistance()
		{
			// HIGH takes the fog range from the Game singleton. MIDDLE and LOW use fixed ranges
			// (30–140 and 30–70). Any other value leaves RenderSettings as it is.
			switch (quality)
			{
			case QUALITY.HIGH:
				RenderSettings.fogStartDistance = Singleton<Game>.Instance.fogStartDistance;
				RenderSettings.fogEndDistance = Singleton<Game>.Instance.fogEndDistance;
				break;
			case QUALITY.MIDDLE:
				RenderSettings.fogStartDistance = 30f;
				RenderSettings.fogEndDistance = 140f;
				break;
			case QUALITY.LOW:
				RenderSettings.fogStartDistance = 30f;
				RenderSettings.fogEndDistance = 70f;
				break;
			default:
				return;
			}
		}

		private void UpdateCullDist()
		{
			// 80 is the fallback when quality is none of the three tiers.
			float num = 80f;
			if (quality == QUALITY.HIGH)
			{
				num = 100f;
			}
			else if (quality == QUALITY.MIDDLE)
			{
				num = 80f;
			}
			else if (quality == QUALITY.LOW)
			{
				num = 60f;
			}
			// Without a game camera and main camera nothing is applied. Fog set earlier in
			// UpdateQuality still takes effect.
			if (!(Singleton<Game>.Instance.GameCamera != null) || !(Singleton<Game>.Instance.GameCamera.MainCamera != null))
			{
				return;
			}
			Camera mainCamera = Singleton<Game>.Instance.GameCamera.MainCamera;
			mainCamera.farClipPlane = 2000f;
			// In Unity, a per-layer cull distance of 0 means that layer uses farClipPlane (2000
			// here). Only the seven listed layer indices get the tier distance, e.g. 60 on LOW.
			float[] array = new float[32];
			array[11] = num;
			array[12] = num;
			array[13] = num;
			array[14] = num;
			array[15] = num;
			array[16] = num;
			array[26] = num;
			float[] layerCullDistances = array;
			mainCamera.layerCullDistances = layerCullDistances;
		}

		private void UpdateAntiAlias()
		{
			// Low-level devices and two specific platforms always get anti-aliasing off, whatever
			// quality is.
			if (DEVICE_LEVEL.LOW == Config.DeviceLevel || Platform.KuaiBo == PlatformInfo.Platform || Platform.QQDownload == PlatformInfo.Platform)
			{
				QualitySettings.antiAliasing = 0;
				return;
			}
			switch (quality)
			{
			case QUALITY.HIGH:
				QualitySettings.antiAliasing = 4;
				break;
			case QUALITY.MIDDLE:
				QualitySettings.antiAliasing = 2;
				break;
			case QUALITY.LOW:
				QualitySettings.antiAliasing = 0;
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// The single place where quality is pushed to the engine: resolution (optional), fog, cull
		/// distances, then the Unity quality level.
		/// </summary>
		private void UpdateQuality(bool updateResolution)
		{
			if (updateResolution)
			{
				ConfigResolution.UpdateResolution(quality);
			}
			UpdateFogDistance();
			UpdateCullDist();
			// MIDDLE is the fallback level for a quality value outside the three tiers.
			GardaTra.QUALITY_LEVEL qUALITY_LEVEL = GardaTra.QUALITY_LEVEL.MIDDLE;
			switch (quality)
			{
			case QUALITY.HIGH:
				qUALITY_LEVEL = GardaTra.QUALITY_LEVEL.HIGH;
				break;
			case QUALITY.MIDDLE:
				qUALITY_LEVEL = GardaTra.QUALITY_LEVEL.MIDDLE;
				break;
			case QUALITY.LOW:
				qUALITY_LEVEL = GardaTra.QUALITY_LEVEL.LOW;
				break;
			}
			int qualityLevel = QualitySettings.GetQualityLevel();
			// The level is changed only when it differs. The false argument tells Unity not to
			// apply its expensive changes, such as anti-aliasing, during the switch.
			if ((int)qUALITY_LEVEL != qualityLevel)
			{
				QualitySettings.SetQualityLevel((int)qUALITY_LEVEL, false);
			}
			QualitySettings.vSyncCount = 0;
		}

		/// <summary>
		/// Writes fields directly, not through the setters, so the whole preset costs one save and
		/// one OnSettingChanged in place of one per field. The save happens before UpdateQuality
		/// runs.
		/// </summary>
		public void SetDefaultHigh(bool systemAutoLow = false, bool updateResolution = true)
		{
			// The parameter defaults to false, so a plain call also clears the auto-quality flag.
			mSystemAutoLowQuality = systemAutoLow;
			quality = QUALITY.HIGH;
			hideTitle = false;
			hideOtherGFX = false;
			hideNPCGFX = false;
			hideCameraHandlerGFX = false;
			hideOtherShadow = false;
			hideSelfShadow = false;
			enableDecal = true;
			enableImageEffect = true;
			// Player count and effect count come from the constant config, not from code.
			maxShowPlayer = DataContainer.Instance.getConstCfg().MaxShowPlayerHigh;
			playerLOD = 2;
			otherGFXCount = DataContainer.Instance.getConstCfg().MaxGFXCountHigh;
			Singleton<Game>.Instance.SaveGameSettingToLocal();
			UpdateQuality(updateResolution);
			if (OnSettingChanged != null)
			{
				OnSettingChanged();
			}
		}

		/// <summary>
		/// Same as the high preset except for the MIDDLE tier, config values and LOD 1, with
		/// camera-holder effects and other players' shadows hidden.
		/// </summary>
		public void SetDefaultMedium(bool systemAutoLow = false, bool updateResolution = true)
		{
			mSystemAutoLowQuality = systemAutoLow;
			quality = QUALITY.MIDDLE;
			hideTitle = false;
			hideOtherGFX = false;
			hideNPCGFX = false;
			hideCameraHandlerGFX = true;
			hideOtherShadow = true;
			hideSelfShadow = false;
			enableDecal = true;
			enableImageEffect = true;
			maxShowPlayer = DataContainer.Instance.getConstCfg().MaxShowPlayerMid;
			playerLOD = 1;
			otherGFXCount = DataContainer.Instance.getConstCfg().MaxGFXCountMid;
			Singleton<Game>.Instance.SaveGameSettingToLocal();
			UpdateQuality(updateResolution);
			if (OnSettingChanged != null)
			{
				OnSettingChanged();
			}
		}

		/// <summary>
		/// The lowest preset hides other and NPC effects, turns off decals and image effects, and
		/// uses LOD 0. hideSelfShadow is not assigned here, so it keeps its previous value.
		/// </summary>
		public void SetDefaultLow(bool systemAutoLow = false, bool updateResolution = true)
		{
			mSystemAutoLowQuality = systemAutoLow;
			quality = QUALITY.LOW;
			hideTitle = false;
			hideOtherGFX = true;
			hideNPCGFX = true;
			hideCameraHandlerGFX = true;
			hideOtherShadow = true;
			enableDecal = false;
			enableImageEffect = false;
			maxShowPlayer = DataContainer.Instance.getConstCfg().MaxShowPlayerLow;
			playerLOD = 0;
			otherGFXCount = DataContainer.Instance.getConstCfg().MaxGFXCountLow;
			Singleton<Game>.Instance.SaveGameSettingToLocal();
			UpdateQuality(updateResolution);
			if (OnSettingChanged != null)
			{
				OnSettingChanged();
			}
		}

		public short MaxShowPlayer
		{
			get
			{
				return maxShowPlayer;
			}
			set
			{
				if (maxShowPlayer != value)
				{
					maxShowPlayer = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public byte PlayerLOD
		{
			get
			{
				return playerLOD;
			}
			set
			{
				if (playerLOD != value)
				{
					playerLOD = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool LockCamera
		{
			get
			{
				return mLockCamera;
			}
			set
			{
				if (mLockCamera != value)
				{
					mLockCamera = value;
					if (mLockCamera)
					{
						if (Singleton<Game>.Instance.GameCamera != null)
						{
							Singleton<Game>.Instance.GameCamera.RetLockCamera();
						}
					}
					else if (Singleton<Game>.Instance.GameCamera != null)
					{
						Singleton<Game>.Instance.GameCamera.RetCamera();
					}
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public bool Information
		{
			get
			{
				return mInformation;
			}
			set
			{
				if (mInformation != value)
				{
					mInformation = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					Bean<SDKMan>.Instance.OnSettingsChangeForPush();
				}
			}
		}

		public bool ShakeHint
		{
			get
			{
				return mShakeHint;
			}
			set
			{
				if (mShakeHint != value)
				{
					mShakeHint = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (OnSettingChanged != null)
					{
						OnSettingChanged();
					}
				}
			}
		}

		public float CameraDistance
		{
			get
			{
				return mCameraDistance;
			}
			set
			{
				if (mCameraDistance != value)
				{
					mCameraDistance = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
				}
				Singleton<Game>.Instance.GameCamera.SetCameraDistance(mCameraDistance);
			}
		}

		public bool isOpenSDKUserCenter
		{
			get
			{
				return mIsOpenSDKUserCenter;
			}
			set
			{
				if (mIsOpenSDKUserCenter != value)
				{
					mIsOpenSDKUserCenter = value;
					Singleton<Game>.Instance.SaveGameSettingToLocal();
					if (mIsOpenSDKUserCenter)
					{
						string openid = "";
						string serverid = "";
						ServerData currentServer = ServerSettingManager.GetCurrentServer();
						Player hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
						if (currentServer != null && hostPlayer != null)
						{
							openid = hostPlayer.CID.ToString();
							serverid = currentServer.mServerID;
						}
						Bean<SDKMan>.Instance.CreateFlowView(openid, serverid);
					}
					else
					{
						Bean<SDKMan>.Instance.RemoveFlowView();
					}
				}
			}
		}

		/// <summary>
		/// Resets to first-run values, then applies the preset for the tier Lua recommends. That
		/// preset call also saves and raises OnSettingChanged.
		/// </summary>
		public void Default()
		{
			closeSound = false;
			if (closeSound)
			{
				NGUITools.soundVolume = 0f;
			}
			else
			{
				NGUITools.soundVolume = 1f;
			}
			musicVolume = 50;
			soundVolume = 50;
			closeMusic = false;
			mInformation = true;
			mShakeHint = true;
			mSystemAutoLowQuality = false;
			autoGuildAudioChat = false;
			autoWorldAudioChat = false;
			autoTeamAudioChat = false;
			autoCountryAudioChat = false;
			autoGroupAudioChat = false;
			autoNOAudioWIFI = true;
			// Assigned through the property, not the field. If the value was true, this removes
			// the SDK view and saves before the rest of the reset runs.
			isOpenSDKUserCenter = false;
			// Camera follow entry 1 supplies the default distance. If it is missing, the current
			// distance is kept.
			CameraFollowArameter cameraFollowArameterById = DataContainer.Instance.getCameraFollowArameterById(1);
			if (cameraFollowArameterById != null)
			{
				mCameraDistance = cameraFollowArameterById.defautdistance;
			}
			hideTheirOwnPlayer = 0;
			// The preset call below assigns quality again. Any value other than HIGH or MIDDLE
			// leads to the low preset.
			quality = GetRecommendQuality();
			if (quality == QUALITY.HIGH)
			{
				SetDefaultHigh();
			}
			else if (quality == QUALITY.MIDDLE)
			{
				SetDefaultMedium();
			}
			else
			{
				SetDefaultLow();
			}
		}

		/// <summary>
		/// Returns false only for a null writer. Load must read every field back in exactly this
		/// order and with the same widths, or all later values are misread.
		/// </summary>
		public bool Save(BinaryWriter writer)
		{
			if (writer == null)
			{
				return false;
			}
			writer.Write((short)2);
			// Each bool takes one bit. For example, hideNPCGFX plus closeSound alone gives 0x1 |
			// 0x80 = 0x81. Load tests the same masks, so a bit must never be reused for another
			// flag.
			uint num = 0u;
			if (hideNPCGFX)
			{
				num |= 1u;
			}
			if (hideOtherGFX)
			{
				num |= 2u;
			}
			if (hideTitle)
			{
				num |= 4u;
			}
			if (hideCameraHandlerGFX)
			{
				num |= 8u;
			}
			if (mLockCamera)
			{
				num |= 0x10u;
			}
			if (hideOtherShadow)
			{
				num |= 0x20u;
			}
			if (hideSelfShadow)
			{
				num |= 0x40u;
			}
			if (closeSound)
			{
				num |= 0x80u;
			}
			if (closeMusic)
			{
				num |= 0x100u;
			}
			if (enableDecal)
			{
				num |= 0x200u;
			}
			if (mInformation)
			{
				num |= 0x400u;
			}
			if (mSystemAutoLowQuality)
			{
				num |= 0x800u;
			}
			if (autoGuildAudioChat)
			{
				num |= 0x1000u;
			}
			if (autoTeamAudioChat)
			{
				num |= 0x2000u;
			}
			if (autoWorldAudioChat)
			{
				num |= 0x4000u;
			}
			if (autoCountryAudioChat)
			{
				num |= 0x8000u;
			}
			if (autoGroupAudioChat)
			{
				num |= 0x10000u;
			}
			if (autoNOAudioWIFI)
			{
				num |= 0x20000u;
			}
			if (mShakeHint)
			{
				num |= 0x40000u;
			}
			if (enableImageEffect)
			{
				num |= 0x80000u;
			}
			// Reads the property, which returns the stored field.
			if (isOpenSDKUserCenter)
			{
				num |= 0x100000u;
			}
			writer.Write(num);
			writer.Write(hideTheirOwnPlayer);
			// Quality is stored in one byte, so its enum values must fit in 0–255.
			writer.Write((byte)quality);
			writer.Write(maxShowPlayer);
			writer.Write(musicVolume);
			writer.Write(soundVolume);
			// Written as a 4-byte float. Load clamps it to the camera's allowed range on the way
			// back.
			writer.Write(mCameraDistance);
			writer.Write(playerLOD);
			writer.Write(otherGFXCount);
			return true;
		}

		public bool Load(BinaryReader reader)
		{
			// Only version 2 is accepted. For any other version this returns false after consuming
			// the 2-byte version, and every field keeps its current value.
			short num = reader.ReadInt16();
			if (num > 2)
			{
				return false;
			}
			if (num <= 1)
			{
				return false;
			}
			uint num2 = reader.ReadUInt32();
			// Each flag comes from the same bit Save set for it. The order of these lines does not
			// matter, but the masks must match Save's.
			hideTitle = ((num2 & 4) != 0);
			hideOtherGFX = ((num2 & 2) != 0);
			hideNPCGFX = ((num2 & 1) != 0);
			hideCameraHandlerGFX = ((num2 & 8) != 0);
			mLockCamera = ((num2 & 0x10) != 0);
			hideOtherShadow = ((num2 & 0x20) != 0);
			hideSelfShadow = ((num2 & 0x40) != 0);
			closeSound = ((num2 & 0x80) != 0);
			closeMusic = ((num2 & 0x100) != 0);
			enableDecal = ((num2 & 0x200) != 0);
			mInformation = ((num2 & 0x400) != 0);
			mSystemAutoLowQuality = ((num2 & 0x800) != 0);
			autoGuildAudioChat = ((num2 & 0x1000) != 0);
			autoTeamAudioChat = ((num2 & 0x2000) != 0);
			autoWorldAudioChat = ((num2 & 0x4000) != 0);
			autoCountryAudioChat = ((num2 & 0x8000) != 0);
			autoGroupAudioChat = ((num2 & 0x10000) != 0);
			autoNOAudioWIFI = ((num2 & 0x20000) != 0);
			mShakeHint = ((num2 & 0x40000) != 0);
			enableImageEffect = ((num2 & 0x80000) != 0);
			// The field is set directly, so loading does not create or remove the SDK view.
			mIsOpenSDKUserCenter = ((num2 & 0x100000) != 0);
			hideTheirOwnPlayer = reader.ReadByte();
			quality = (QUALITY)reader.ReadByte();
			maxShowPlayer = reader.ReadInt16();
			musicVolume = reader.ReadByte();
			soundVolume = reader.ReadByte();
			CameraFollowArameter cameraFollowArameterById = DataContainer.Instance.getCameraFollowArameterById(1);
			// Camera follow entry 1 must exist here: its min and max bound the stored distance, so
			// a value saved outside the range is pulled back into it.
			mCameraDistance = Mathf.Clamp(reader.ReadSingle(), cameraFollowArameterById.minDistance, cameraFollowArameterById.maxDistance);
			playerLOD = reader.ReadByte();
			otherGFXCount = reader.ReadInt32();
			// Reapplies UI sound volume from the loaded values, as the CloseSound setter does.
			if (closeSound)
			{
				NGUITools.soundVolume = 0f;
			}
			else
			{
				NGUITools.soundVolume = (float)soundVolume / 100f;
			}
			// With auto-quality on, the loaded graphics fields are replaced by the preset for
			// Lua's recommended tier. The preset is called with defaults, which clears the auto
			// flag and saves at once.
			if (mSystemAutoLowQuality)
			{
				quality = GetRecommendQuality();
				if (quality == QUALITY.HIGH)
				{
					SetDefaultHigh();
				}
				else if (quality == QUALITY.MIDDLE)
				{
					SetDefaultMedium();
				}
				else
				{
					SetDefaultLow();
				}
			}
			else
			{
				// Otherwise the loaded quality is applied as-is, including resolution, and
				// listeners are told once.
				UpdateQuality(true);
				if (OnSettingChanged != null)
				{
					OnSettingChanged();
				}
			}
			return true;
		}

		/// <summary>
		/// Sets the title flag without saving or raising OnSettingChanged, so it reaches storage
		/// only with a later save.
		/// </summary>
		public void ClientHideTitle(bool _hide)
		{
			hideTitle = _hide;
		}

		/// <summary>
		/// Uses the same format as Save, so local storage and any other Save/Load use share one
		/// layout.
		/// </summary>
		public bool SaveLocal(BinaryWriter writer)
		{
			return Save(writer);
		}

		public bool LoadLocal(BinaryReader reader)
		{
			return Load(reader);
		}
	}
}
