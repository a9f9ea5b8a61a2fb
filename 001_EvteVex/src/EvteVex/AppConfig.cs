/*
 * Reads three XML boot files into the shared static settings held by AppConfig: boot switches,
 * debug switches and a table of update server URLs. Each Init loads its file and sets fields one
 * by one, so any exception, such as a missing element or a bad bool, is logged and leaves every
 * later field at its earlier value. ConfDebug and ConfUpdate build keys from
 * AppConfig.boot.update_channel, so boot.Init must run before them or they fall back to the
 * default "_rel". Every Init also reads AppConfig.path_context.os, so path_context must be set
 * first.
 */
using System;
using System.Xml.Linq;

namespace EvteVex
{
	public class ConfBoot
	{
		public bool update_res_query = true;
		public bool auto_update_res = false;
		public bool auto_update_res_addon = false;
		public bool force_update_res = false;
		public bool instant_log = true;
		public bool update_serverlist = false;
		public bool update_notice = false;
		public bool update_appconfig= false;
		public string update_channel = "_rel";

		/// <summary>
		/// Every element read with bool.Parse must be present and hold "true" or "false" in any
		/// letter case; otherwise the catch logs it and the override rules further down are
		/// skipped.
		/// </summary>
		public void Init() 
		{
			string file = AppConfig.path.GetBootConfFile("ConfBoot");
			try
			{
				XElement boot = XDocument.Load(file).Element("boot");
				
				update_res_query = bool.Parse(boot.Element("update_res_query").Value);

				auto_update_res = bool.Parse(boot.Element("auto_update_res").Value);
				auto_update_res_addon = bool.Parse(boot.Element("auto_update_res_addon").Value);
				force_update_res = bool.Parse(boot.Element("force_update_res").Value);
				instant_log = bool.Parse(boot.Element("instant_log").Value);
				update_serverlist = bool.Parse(boot.Element("update_serverlist").Value);
				update_notice = bool.Parse(boot.Element("update_notice").Value);
				update_appconfig = bool.Parse(boot.Element("update_appconfig").Value);
				// Looks up "update_channel_" plus the OS name first and falls back to the plain
				// "update_channel" element. If neither exists, the "_rel" default stays.
				string updateChannel = "update_channel_" + AppConfig.path_context.os;
				XElement val = boot.Element(updateChannel);
				if (val == null)
				{
					val = boot.Element("update_channel");
				}
				if(val != null)
				{
					update_channel = val.Value;
				}

				// Always false here, so in the rules below only PlatformInfo.NeedUpdate chooses
				// the second branch.
				bool debugProfile = false;
				LogMan.Logout(LogMan.Tag.Info, 
				              "ConfBoot update_res_query = {0} auto_update_res = {1} auto_update_res_addon = {5} AddonSplit = {6} force_update_res = {2} instant_log = {3} debugProfile = {4} debugSVNClient = {7}", 
				              update_res_query, auto_update_res, force_update_res, instant_log, debugProfile, auto_update_res_addon, ResourceAddonMan.AddonSplit, AppMananger.DebugSVNClient);

				LogMan.Logout(LogMan.Tag.Info, 
				              "ConfBoot update_serverlist = {0} update_notice = {1} update_appconfig = {2} PlatformInfo.NeedUpdate = {3} update_channel = {4}", 
				              update_serverlist, update_notice, update_appconfig, PlatformInfo.NeedUpdate, update_channel);

				// Applied after logging, so the logged values are the file values, not the final
				// ones. force_update_res turns every update on. Without it, a platform that does
				// not need updating turns them all off. A standalone build with DebugSVNClient
				// turns off everything except auto_update_res_addon.
				if(force_update_res)
				{
					auto_update_res = true;
					auto_update_res_addon = true;
					update_serverlist = true;
					update_notice = true;
					update_appconfig = true;
				}
				else if(!PlatformInfo.NeedUpdate || debugProfile)
				{
					auto_update_res = false;
					auto_update_res_addon = false;
					update_serverlist = false;
					update_notice = false;
					update_appconfig = false;
				}
				else if(Platform.Standalone == PlatformInfo.Platform
				        && AppMananger.DebugSVNClient)
				{
					auto_update_res = false;
					update_serverlist = false;
					update_notice = false;
					update_appconfig = false;
				}
			}
			catch (Exception e)
			{
				LogMan.Logout(LogMan.Tag.Error, "ConfBoot.Init : {0}", e.Message);
			}
		}
	}

	public class ConfDebug
	{
		public bool versionCheck = true;
		public bool showConsole = false;
		public bool force_aurora_login = false;
		public bool enableCutscene = true;
		public int forceLoadType = 0;
		public int trans_mapid = -1;
		public int trans_posx = 0;
		public int trans_posz = 0;
		public int bugly_level = 5;
		public string log_server_path;
		
		/// <summary>
		/// Both showConsole and force_aurora_login try a key made of the name, the OS and the
		/// update channel, then the bare name, and keep their defaults if neither exists.
		/// </summary>
		public void Init() 
		{
			string file = AppConfig.path.GetBootConfFile("ConfDebug");
			try
			{
				XElement debug = XDocument.Load(file).Element("boot");
				string showConItemName = "showConsole_" + AppConfig.path_context.os + AppConfig.boot.update_channel;
				XElement val = debug.Element(showConItemName);
				
				if(val == null)
				{
					val = debug.Element("showConsole");
				}
				if(val != null)
				{
					showConsole = bool.Parse(val.Value);
				}

				string loginItemName = "force_aurora_login_" + AppConfig.path_context.os + AppConfig.boot.update_channel;
				val = debug.Element(loginItemName);
				
				if (val == null)
				{
					val = debug.Element("force_aurora_login");
				}
				if (val != null)
				{
					force_aurora_login = bool.Parse(val.Value);
				}
				
				log_server_path = debug.Element("log_server_path").Value.ToString();
				versionCheck = bool.Parse(debug.Element("versionCheck").Value);
				enableCutscene = bool.Parse(debug.Element("enableCutscene").Value);
				string loadTypeItemName = "forceLoadType_" + AppConfig.path_context.os;
				val = debug.Element(loadTypeItemName);
				if(val != null)
				{
					forceLoadType = int.Parse(val.Value);
				}
				// Only values 0 to 3 are passed on as a BundleLoader.LOAD_TYPE. The default 0 is
				// also passed on when no forceLoadType element for this OS exists; a negative
				// value or one above 3 leaves the loader untouched.
				if(forceLoadType >= 0 && forceLoadType <= 3)
				{
					Bean<BundleLoader>.Instance.ForceLoadType = (BundleLoader.LOAD_TYPE) forceLoadType;
				}
				// These elements are required; a missing one throws, so the values after it keep
				// their defaults and the summary log is not written.
				bugly_level = int.Parse(debug.Element("bugly_level").Value);
				trans_mapid = int.Parse(debug.Element("trans_mapid").Value);
				trans_posx = int.Parse(debug.Element("trans_posx").Value);
				trans_posz = int.Parse(debug.Element("trans_posz").Value);

				LogMan.Logout(LogMan.Tag.Info, 
				              "bundleId: {0}, force_aurora_login: {1}, loginItemName: {2}, showConsole: {3}, consoleItemName: {4}, forceLoadType: {5}, loadTypeItemName: {6}", 
				              UnityEngine.Application.bundleIdentifier, force_aurora_login, loginItemName, 
				              showConsole, showConItemName, forceLoadType, loadTypeItemName);
			}
			catch (Exception e)
			{
				LogMan.Logout(LogMan.Tag.Error, "ConfDebug.Init : {0}", e.Message);
			}
		}
	}

	public class ConfUpdate
	{
		/// <summary>
		/// Looks up the server for the current OS and channel, for example the OS name followed by
		/// "_rel". Returns an empty string when there is no such entry.
		/// </summary>
		public string ResourceServerUrl {
			get {
				string key = AppConfig.path_context.os + AppConfig.boot.update_channel;
				if(url.ContainsKey(key))
				{
					return url[key];
				}
				else
				{
					return string.Empty;
				}
			}
		}
		
		/// <summary>
		/// Uses the same key with "_addon" added, so the addon server is a separate entry in the
		/// same URL table.
		/// </summary>
		public string ResourceAddonServerUrl {
			get {
				string key = AppConfig.path_context.os + AppConfig.boot.update_channel + "_addon";
				if(url.ContainsKey(key))
				{
					return url[key];
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Adds "download/" straight onto the base URL with no separator, so the stored URL has to
		/// end with one.
		/// </summary>
		public string ResourceServerDownloadUrl {
			get {
				if(ResourceServerUrl != string.Empty)
				{
					return ResourceServerUrl + "download/";
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Filled by Init. Each key is the local name of a child element of &lt;url&gt;, and each
		/// value is that element's text.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> url = new System.Collections.Generic.Dictionary<string, string>();
		
		public void Init()
		{
			string file = AppConfig.path.GetBootConfFile("ConfUpdate");
			try
			{
				// Cleared first so that calling Init again does not keep stale entries. A
				// duplicate element name makes Add throw, which stops the loop and keeps only the
				// entries read before it.
				this.url.Clear();
				
				XElement update = XDocument.Load(file).Element("update");
				XElement url = update.Element("url");
				var items = url.Elements();
				
				foreach (XElement item in items)
				{
					this.url.Add(item.Name.LocalName, item.Value);
				}
			}
			catch (Exception e)
			{
				LogMan.Logout(LogMan.Tag.Error, "ConfUpdate.Init : {0}", e.Message);
			}
		}
	}

	public class AppConfig
	{
		/// <summary>
		/// Process-wide singletons; each Init call fills its instance in place.
		/// </summary>
		public static ConfBoot boot = new ConfBoot();
		public static ConfPath path = new ConfPath();
		public static ConfDebug debug = new ConfDebug();
		public static ConfUpdate update = new ConfUpdate();

		public static ConfPathContext path_context;
	}
}
