/*
 * Keeps login state in static fields and stores one user name and password per server, keyed by
 * the current server's IP and first port. SetTempUserNamePassword holds a pair that
 * SaveTempUserNamePassword later writes through SetSavedCurrentUserNamePassword and then clears.
 * It also checks credential format, maps server error codes to localized text, and compares client
 * and server versions before letting login go on.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EvteVex
{
	public class LoginUtil
	{
		private static string mTemplUserName;
		private static string mTemplPassword;
		private static string mSDKDeviceMsg;
		private static ServerData mSelectedServer;

		public static string SDKDeviceMsg
		{
			get
			{
				return mSDKDeviceMsg;
			}
			set
			{
				mSDKDeviceMsg = value;
			}
		}

		public static string[] GetSavedCurrentUserNamePassword()
		{
			// With no current server, the last used one is chosen, or the default when there is
			// none, so the lookup below has a server if any exists.
			if (string.IsNullOrEmpty(ServerSettingManager.GetCurrentServer().mID))
			{
				ServerData serverData = ServerSettingManager.GetLastServer();
				if (serverData == null)
				{
					serverData = ServerSettingManager.GetDefaultServer();
				}
				if (serverData != null)
				{
					ServerSettingManager.SetCurrentServer(serverData);
				}
			}
			// Both entries default to empty, so callers always get a two-element array even when
			// nothing was saved.
			string[] array = new string[2]
			{
				string.Empty,
				string.Empty
			};
			if (!string.IsNullOrEmpty(ServerSettingManager.GetCurrentServer().mID))
			{
				// Same key as SetSavedCurrentUserNamePassword writes: server IP plus its first
				// listed port.
				string[] keys = new string[2]
				{
					ServerSettingManager.GetCurrentServer().mIp,
					ServerSettingManager.GetCurrentServer().mPorts[0]
				};
				string[] playerPrefArrary = PlayerGameSetting.Instance.GetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.SERVER_USERNAME_PASSWORD, keys);
				if (playerPrefArrary != null && playerPrefArrary.Length >= 1)
				{
					// Empty stored values keep the empty defaults; a one-element result fills only
					// the user name.
					if (playerPrefArrary[0] != string.Empty)
					{
						array[0] = playerPrefArrary[0];
					}
					if (playerPrefArrary.Length >= 2 && playerPrefArrary[1] != string.Empty)
					{
						array[1] = playerPrefArrary[1];
					}
				}
			}
			if (LogMan.IS_SHOW_DEBUG)
			{
				LogMan.Logout(LogMan.Tag.Debug, "GetSavedCurrentUserNamePassword userName is {0}, password is {1}, serverIp is {2}, serverPort is {3}", array[0], "******", ServerSettingManager.GetCurrentServer().mIp, ServerSettingManager.GetCurrentServer().mPorts[0]);
			}
			return array;
		}

		public static void SetSavedCurrentUserNamePassword(string _userName, string _password)
		{
			string[] serverKeys = new string[2]
			{
				ServerSettingManager.GetCurrentServer().mIp,
				ServerSettingManager.GetCurrentServer().mPorts[0]
			};
			List<string> list = new List<string>();
			list.Add(_userName);
			list.Add(_password);
			if (LogMan.IS_SHOW_DEBUG)
			{
				LogMan.Logout(LogMan.Tag.Debug, "SetSavedCurrentUserNamePassword userName is {0}, password is {1}, serverIp is {2}, serverPort is {3}", _userName, "******", ServerSettingManager.GetCurrentServer().mIp, ServerSettingManager.GetCurrentServer().mPorts[0]);
			}
			PlayerGameSetting.Instance.SetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.SERVER_USERNAME_PASSWORD, serverKeys, list.ToArray());
		}

		public static void SetTempUserNamePassword(string _userName, string _password)
		{
			mTemplUserName = _userName;
			mTemplPassword = _password;
		}

		/// <summary>
		/// Writes only when both user name and password are non-empty, then clears the pair either
		/// way, so a second call saves nothing.
		/// </summary>
		public static void SaveTempUserNamePassword()
		{
			if (!string.IsNullOrEmpty(mTemplUserName) && !string.IsNullOrEmpty(mTemplPassword))
			{
				SetSavedCurrentUserNamePassword(mTemplUserName, mTemplPassword);
			}
			mTemplUserName = string.Empty;
			mTemplPassword = string.Empty;
		}

		/// <summary>
		/// Maps the four known server codes to localized strings; any other value, null included,
		/// is returned unchanged.
		/// </summary>
		public static string GetErrorDesc(string _error)
		{
			string result = _error;
			if (_error == "NoExist")
			{
				result = Bean<Locale>.Instance.GetBaseString("loginerror_NoExist");
			}
			else if (_error == "ArgErr")
			{
				result = Bean<Locale>.Instance.GetBaseString("loginerror_ArgErr");
			}
			else if (_error == "PasswdErr")
			{
				result = Bean<Locale>.Instance.GetBaseString("loginerror_PasswdErr");
			}
			else if (_error == "Exist")
			{
				result = Bean<Locale>.Instance.GetBaseString("loginerror_Exist");
			}
			return result;
		}

		/// <summary>
		/// Accepts 4 to 14 ASCII letters or digits; "abc" fails on length and "user_1" on the
		/// underscore. A null argument throws on Length.
		/// </summary>
		public static bool IsLegalUserName(string _userName)
		{
			if (_userName.Length < 4 || _userName.Length > 14)
			{
				return false;
			}
			Regex regex = new Regex("^[A-Za-z0-9]+$");
			if (!regex.IsMatch(_userName))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same rule as IsLegalUserName with a length of 6 to 16; "pass12" passes, "pass1" is too
		/// short.
		/// </summary>
		public static bool IsLegalPassword(string _password)
		{
			if (_password.Length < 6 || _password.Length > 16)
			{
				return false;
			}
			Regex regex = new Regex("^[A-Za-z0-9]+$");
			if (!regex.IsMatch(_password))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Calls goOn at once when version checking is off. Otherwise it tests app, template, data
		/// and extra versions in that order and stops at the first mismatch, showing a message box
		/// with versionBtnClicked, which calls Os.VersErrQuit, and goOn as callbacks. With no
		/// current dialog manager a mismatch calls neither.
		/// </summary>
		public static void CheckVersion(Action goOn)
		{
			bool versionCheck = AppConfig.debug.versionCheck;
			Action versionBtnClicked = delegate
			{
				Os.VersErrQuit();
			};
			if (!versionCheck)
			{
				goOn();
			}
			else if (!string.IsNullOrEmpty(Singleton<Game>.Instance.ServerAppVersion) && Singleton<Game>.Instance.ServerAppVersion != Bean<AppMananger>.Instance.ResVersion.VersionName)
			{
				if (Bean<UIManager>.Instance.CurUIDlgMan != null)
				{
					Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("loginversion_appversionwrong"), versionBtnClicked, goOn, 0, null);
				}
			}
			else if (Singleton<Game>.Instance.TmplVersion != DataContainer.Instance.TmplVersion)
			{
				if (Bean<UIManager>.Instance.CurUIDlgMan != null)
				{
					Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("loginversion_templateversionwrong"), versionBtnClicked, goOn, 0, null);
				}
			}
			else if (Singleton<Game>.Instance.ServerDataVersion != DataContainer.Instance.DataVersion)
			{
				if (Bean<UIManager>.Instance.CurUIDlgMan != null)
				{
					Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("loginversion_dataversionwrong"), versionBtnClicked, goOn, 0, null);
				}
			}
			else if (Singleton<Game>.Instance.ServerExtraVersion != DataContainer.Instance.ExtraVersion)
			{
				if (Bean<UIManager>.Instance.CurUIDlgMan != null)
				{
					Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("loginversion_extraversionwrong"), versionBtnClicked, goOn, 0, null);
				}
			}
			else
			{
				goOn();
			}
		}

		/// <summary>
		/// Static holder for the chosen server, separate from the current server kept by
		/// ServerSettingManager.
		/// </summary>
		public static ServerData SelectedServer
		{
			get
			{
				return mSelectedServer;
			}
			set
			{
				mSelectedServer = value;
			}
		}
	}
}
