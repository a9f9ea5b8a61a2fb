/*
 * Works out where each kind of game asset sits on disk: it keeps path templates, fills them in
 * once, and then checks candidate places in a fixed order. The constructor stores templates with
 * placeholders such as {external_folder}, {init_data_folder}, {os}, {res_lang} and
 * {music_extension}. InitFolderPath must run before the getters are used, because it replaces
 * those placeholders through StringUtil.Format with AppConfig.path_context and then reads the
 * Android in-package asset list. Most Get methods join a folder, a name and a suffix through one
 * shared StringBuilder and return the first candidate that exists, usually trying the language
 * folder in the external area, then its language-free root, then the copy shipped with the app.
 * Scene and prefab lookups also report where the file came from, and they split names into base
 * and add-on resources using the lists filled by InitAPPFileList and InitBaseResFileList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Ionic.Zip;
using UnityEngine;

namespace EvteVex
{
	/// <summary>
	/// XmlType gives this type the XML name "path" when XmlSerializer handles it.
	/// </summary>
	[Serializable]
	[XmlType("path")]
	public class ConfPath
	{
		/// <summary>
		/// Tells callers of GetSceneFile and GetPrefabFile where an asset was found. BASE_NONE
		/// means a base resource had no file in any place that was checked. ADDON_NONE means an
		/// add-on resource was not found, or add-on loading has not finished; in that case the out
		/// path is empty.
		/// </summary>
		public enum PATH_TYPE
		{
			BASE_NONE,
			ADDON_NONE,
			/// <summary>
			/// The copy shipped with the application. On Android this is decided from the package
			/// listing, not by checking that the file exists.
			/// </summary>
			INIT_APP,
			/// <summary>
			/// Found under the external folder, either in the language folder or in its root.
			/// </summary>
			EXTERNAL,
			EXTERNAL_ADDON,
			EXTERNAL_ADDON_DOWNLOAD,
		}

	    /// <summary>
	    /// Asset bundle suffix. It is appended to scene and prefab names, and it is stripped from
	    /// lines of the package and base-resource lists to get their keys.
	    /// </summary>
	    private const string ASSETS_SUFFIX = ".unity3d";

	    private const string DATA_SUFFIX = ".data";

	    private const string XML_SUFFIX = ".xml";

	    /// <summary>
	    /// .depends marks the dependency file of a single scene or prefab. .dm marks the merged
	    /// dependency files kept under depend_out.
	    /// </summary>
	    private const string DEPEND_SUFFIX = ".depends";

	    private const string DEPEND_MERGE_SUFFIX = ".dm";

	    private const string LUA_SUFFIX = ".lua";

        private const string MP4_SUFFIX = ".mp4";

	    /// <summary>
	    /// These four locale templates contain {res_lang}. ResetConfPath writes them back to their
	    /// unresolved form.
	    /// </summary>
	    private string external_locale_file;

        private string init_data_locale_file;

	    private string Init_uilocale_folder;

        private string external_uilocale_folder;

	    /// <summary>
	    /// Each root_ field is the same path without the {res_lang} level. The lookups try it after
	    /// the language folder.
	    /// </summary>
	    private string root_external_locale_file;

	    private string root_init_data_locale_file;

	    private string root_external_uilocale_folder;

        /// <summary>
        /// Keeps a positional {0}, which GetExternalLogFile fills with the log index.
        /// </summary>
        private string external_log_file;

        private string external_log_folder;

        private string external_gvoice_folder;

        private string init_mp4_folder;

        private string external_mp4_folder;

	    private string external_music_file;

	    private string root_external_music_file;

	    private string init_data_music_file;

	    private string root_init_data_music_file;

	    private string external_sound_file;

	    private string root_external_sound_file;

	    private string init_data_sound_file;

	    private string root_init_data_sound_file;

	    private string external_data_folder;

	    private string init_data_data_folder;

	    private string external_lua_folder;

	    private string init_data_lua_folder;

	    private string external_data_file;

	    private string init_data_data_file;

	    private string external_client_config_file;

	    private string init_data_client_config_file;

	    private string external_lua_file;

	    private string init_data_lua_file;

	    private string external_scene_file;

	    private string root_external_scene_file;

	    private string external_addon_scene_file;

	    private string root_external_addon_scene_file;

	    private string external_addon_download_scene_file;

	    private string init_data_scene_file;

	    private string root_init_data_scene_file;

	    /// <summary>
	    /// Relative paths start at {os} and have no base folder. GetRelativeSceneFile and
	    /// GetRelativePrefabFile return them without checking that the file exists.
	    /// </summary>
	    private string relative_scene_file;

	    private string external_scene_depend_file;

	    private string root_external_scene_depend_file;

	    private string init_data_scene_depend_file;

	    private string root_init_data_scene_depend_file;

	    private string external_prefab_file;

	    private string root_external_prefab_file;

	    private string external_addon_prefab_file;

	    private string root_external_addon_prefab_file;

	    private string external_addon_download_prefab_file;

	    private string init_data_prefab_file;

	    private string root_init_data_prefab_file;

	    private string relative_prefab_file;

	    private string external_prefab_depend_file;

	    private string root_external_prefab_depend_file;

	    private string init_data_prefab_depend_file;

	    private string root_init_data_prefab_depend_file;

	    /// <summary>
	    /// Boot config folders. GetBootConfFile appends the name plus .xml to these.
	    /// </summary>
	    private string external_boot_conf_file;

	    private string init_boot_conf_file;

	    private string external_depend_merge_file;

	    private string root_external_depend_merge_file;

	    private string init_depend_merge_file;

	    private string root_init_depend_merge_file;

	    private string global_font_file;

	    private string root_global_font_file;

	    private string init_data_global_font_file;

	    private string root_init_data_global_font_file;

        private string init_progress_music_folder;

        private string external_progress_music_folder;

		/// <summary>
		/// A plain composite format string with the folder at {0} and the name at {1}. Only
		/// FormatXMLFile uses it, and InitFolderPath does not change it.
		/// </summary>
		private string xmlFile;

	    /// <summary>
	    /// The four global asset arrays are parallel. Index i in each one names the same bundle, in
	    /// this order: external language folder, external root, init-data language folder,
	    /// init-data root. GetGlobalAssetFiles depends on that alignment.
	    /// </summary>
	    private string[] global_asset_files;

	    private string[] root_global_asset_files;

	    private string[] init_data_global_asset_files;

	    private string[] root_init_data_global_asset_files;

        /// <summary>
        /// Audio extensions for each platform, keyed by platform name. The constructor fills in
        /// StandaloneWindows, Android and iOS.
        /// </summary>
        public Dictionary<string, ConfOs> os;

	    /// <summary>
	    /// Update folders for the main download area and the add-on download area. Both are
	    /// returned as resolved by InitFolderPath.
	    /// </summary>
	    private string external_update_folder;

        private string external_addon_update_folder;

	    private string external_version_file;

        private string external_addon_version_file;

        private string init_data_version_file;

		private string external_baseRes_file;

		/// <summary>
		/// Bundle names found in the Android package listing, filled by InitAPPFileList. The
		/// Android branch of GetSceneFile and GetPrefabFile checks this set instead of calling
		/// File.Exists.
		/// </summary>
		private Dictionary<string, bool> mDicResInApk = new Dictionary<string, bool>();

        /// <summary>
        /// Bundle names listed in the base_res file. When add-on splitting is on, IsBaseRes tests
        /// whether a name is in this set.
        /// </summary>
        private Dictionary<string, bool> mDicBaseResInAPP = new Dictionary<string, bool>();

        /// <summary>
        /// Shared by both Parse overloads. Each call clears it first and returns a new string built
        /// from it.
        /// </summary>
        private StringBuilder sb = new StringBuilder(64);

	    /// <summary>
	    /// Builds the platform audio table and stores every path as an unresolved template. Nothing
	    /// here reads the disk or AppConfig, so every getter returns a raw template until
	    /// InitFolderPath runs.
	    /// </summary>
	    public ConfPath()
        {
	        Dictionary<string, ConfOs> os = new Dictionary<string, ConfOs>();
	        // Windows uses ogg, while Android and iOS use mp3. The bare form matches the music_
	        // and sound_ folder names built from {music_extension} and {sound_extension}. The
	        // dotted form is the ending of a file name.
	        ConfOs os2 = new ConfOs
	        {
	            music_extension = "ogg", 
                music_file_extension = ".ogg",
	            sound_extension = "ogg", 
                sound_file_extension = ".ogg"
	        };
	        // Dictionary.Add throws if a key repeats, so each platform key may be added only once.
	        os.Add("StandaloneWindows", os2);
	        os2 = new ConfOs
	        {
	            music_extension = "mp3", 
                music_file_extension = ".mp3", 
	            sound_extension = "mp3", 
	            sound_file_extension = ".mp3"
	        };
	        os.Add("Android", os2);
	        os2 = new ConfOs
	        {
	            music_extension = "mp3", 
	            music_file_extension = ".mp3", 
	            sound_extension = "mp3", 
	            sound_file_extension = ".mp3"
	        };
	        os.Add("iOS", os2);
	        this.os = os;
	        xmlFile = "{0}/{1}.xml";
		    external_update_folder = "{external_folder}/update/";
            external_addon_update_folder = "{external_addon_folder}/update/";
		    // The three font candidates are stored in the order GetGlobalFontFile checks them:
		    // external language folder, external root, then init-data language folder. The
		    // init-data root is also built and resolved.
		    global_font_file = "{external_folder}/{os}/bootscene/{res_lang}/global_font.unity3d";
		    root_global_font_file = "{external_folder}/{os}/bootscene/global_font.unity3d";
		    init_data_global_font_file = "{init_data_folder}/{os}/bootscene/{res_lang}/global_font.unity3d";
		    root_init_data_global_font_file = "{init_data_folder}/{os}/bootscene/global_font.unity3d";
		    // In the editor, the external shader bundle always comes from the StandaloneWindows
		    // folder, whatever {os} resolves to. The other three bundles follow {os}. The
		    // init-data arrays have no editor case.
		    if (PlatformInfo.IsEditor)
		    {
			    global_asset_files = new []
                {
			        "{external_folder}/StandaloneWindows/bootscene/{res_lang}/global_shader.unity3d", 
				    "{external_folder}/{os}/bootscene/{res_lang}/global_animator.unity3d", 
				    "{external_folder}/{os}/bootscene/{res_lang}/global_uires.unity3d", 
				    "{external_folder}/{os}/bootscene/{res_lang}/global_sceneres.unity3d"
			    };
			    root_global_asset_files = new []
                {
				    "{external_folder}/StandaloneWindows/bootscene/global_shader.unity3d", 
				    "{external_folder}/{os}/bootscene/global_animator.unity3d", 
				    "{external_folder}/{os}/bootscene/global_uires.unity3d", 
				    "{external_folder}/{os}/bootscene/global_sceneres.unity3d"
			    };
		    }
		    else
		    {
			    global_asset_files = new []
			    {
				    "{external_folder}/{os}/bootscene/{res_lang}/global_shader.unity3d", 
				    "{external_folder}/{os}/bootscene/{res_lang}/global_animator.unity3d", 
				    "{external_folder}/{os}/bootscene/{res_lang}/global_uires.unity3d", 
				    "{external_folder}/{os}/bootscene/{res_lang}/global_sceneres.unity3d"
			    };
			    root_global_asset_files = new []
			    {
				    "{external_folder}/{os}/bootscene/global_shader.unity3d", 
				    "{external_folder}/{os}/bootscene/global_animator.unity3d", 
				    "{external_folder}/{os}/bootscene/global_uires.unity3d", 
				    "{external_folder}/{os}/bootscene/global_sceneres.unity3d"
			    };
		    }
		    // The init-data arrays are the same on every platform and keep the same bundle order
		    // as the external arrays.
		    init_data_global_asset_files = new []
		    {
			    "{init_data_folder}/{os}/bootscene/{res_lang}/global_shader.unity3d", 
			    "{init_data_folder}/{os}/bootscene/{res_lang}/global_animator.unity3d", 
			    "{init_data_folder}/{os}/bootscene/{res_lang}/global_uires.unity3d", 
			    "{init_data_folder}/{os}/bootscene/{res_lang}/global_sceneres.unity3d"
		    };
		    root_init_data_global_asset_files = new []
		    {
			    "{init_data_folder}/{os}/bootscene/global_shader.unity3d", 
			    "{init_data_folder}/{os}/bootscene/global_animator.unity3d", 
			    "{init_data_folder}/{os}/bootscene/global_uires.unity3d", 
			    "{init_data_folder}/{os}/bootscene/global_sceneres.unity3d"
		    };
		    external_log_folder = "{external_folder}/log/";
            external_gvoice_folder = "{external_folder}/gvoice/";
            init_mp4_folder = "{init_data_folder}/mp4/";
            external_mp4_folder = "{external_folder}/mp4/";
            // {0} is left as a positional slot for the log index.
            external_log_file = "{external_folder}/log/log_{0}.txt";
            external_data_folder = "{external_folder}/data/";
		    init_data_data_folder = "{init_data_folder}/data/";
		    external_lua_folder = "{external_folder}/{os}/lua/";
		    init_data_lua_folder = "{init_data_folder}/{os}/lua/";
            Init_uilocale_folder = "{init_data_folder}/locale/{res_lang}/uilocale/";
            external_uilocale_folder = "{external_folder}/locale/{res_lang}/uilocale/";
            root_external_uilocale_folder = "{external_folder}/locale/uilocale/";
		    // Same template as external_data_folder. GetDataFile joins names onto this copy.
		    external_data_file = "{external_folder}/data/";
		    init_data_data_file = "{init_data_folder}/data/";
            external_locale_file = "{external_folder}/locale/{res_lang}/";
            init_data_locale_file = "{init_data_folder}/locale/{res_lang}/";
		    root_external_locale_file = "{external_folder}/locale/";
		    root_init_data_locale_file = "{init_data_folder}/locale/";
		    // Music folders are named by extension, so an ogg build and an mp3 build read
		    // different folders.
		    external_music_file = "{external_folder}/music_{music_extension}/{res_lang}/";
		    root_external_music_file = "{external_folder}/music_{music_extension}/";
		    init_data_music_file = "{init_data_folder}/music_{music_extension}/{res_lang}/";
		    root_init_data_music_file = "{init_data_folder}/music_{music_extension}/";
		    external_sound_file = "{external_folder}/sound_{sound_extension}/{res_lang}/";
		    root_external_sound_file = "{external_folder}/sound_{sound_extension}/";
		    init_data_sound_file = "{init_data_folder}/sound_{sound_extension}/{res_lang}/";
		    root_init_data_sound_file = "{init_data_folder}/sound_{sound_extension}/";
		    external_client_config_file = "{external_folder}/clientconf/";
		    init_data_client_config_file = "{init_data_folder}/clientconf/";
		    external_lua_file = "{external_folder}/{os}/lua/";
		    init_data_lua_file = "{init_data_folder}/{os}/lua/";
		    external_scene_file = "{external_folder}/{os}/scene/{res_lang}/";
		    root_external_scene_file = "{external_folder}/{os}/scene/";
		    external_addon_scene_file = "{external_addon_folder}/{os}/scene/{res_lang}/";
		    root_external_addon_scene_file = "{external_addon_folder}/{os}/scene/";
		    // Download paths sit under download/ in the add-on folder. They have only a language
		    // level, with no root variant.
		    external_addon_download_scene_file = "{external_addon_folder}/download/{os}/scene/{res_lang}/";
		    init_data_scene_file = "{init_data_folder}/{os}/scene/{res_lang}/";
		    root_init_data_scene_file = "{init_data_folder}/{os}/scene/";
		    relative_scene_file = "{os}/scene/{res_lang}/";
		    // Dependency paths use the same folders as the scene bundles. Only the .depends suffix
		    // makes them different.
		    external_scene_depend_file = "{external_folder}/{os}/scene/{res_lang}/";
		    root_external_scene_depend_file = "{external_folder}/{os}/scene/";
		    init_data_scene_depend_file = "{init_data_folder}/{os}/scene/{res_lang}/";
		    root_init_data_scene_depend_file = "{init_data_folder}/{os}/scene/";
		    external_prefab_file = "{external_folder}/{os}/prefab/{res_lang}/";
		    root_external_prefab_file = "{external_folder}/{os}/prefab/";
		    external_addon_prefab_file = "{external_addon_folder}/{os}/prefab/{res_lang}/";
		    root_external_addon_prefab_file = "{external_addon_folder}/{os}/prefab/";
		    external_addon_download_prefab_file = "{external_addon_folder}/download/{os}/prefab/{res_lang}/";
		    init_data_prefab_file = "{init_data_folder}/{os}/prefab/{res_lang}/";
		    root_init_data_prefab_file = "{init_data_folder}/{os}/prefab/";
		    relative_prefab_file = "{os}/prefab/{res_lang}/";
		    external_prefab_depend_file = "{external_folder}/{os}/prefab/{res_lang}/";
		    root_external_prefab_depend_file = "{external_folder}/{os}/prefab/";
		    init_data_prefab_depend_file = "{init_data_folder}/{os}/prefab/{res_lang}/";
		    root_init_data_prefab_depend_file = "{init_data_folder}/{os}/prefab/";
		    
		    // Version paths are full file paths, not folders, so no name is appended to them.
		    external_version_file = "{external_folder}/version";
            external_addon_version_file = "{external_addon_folder}/version";
            init_data_version_file = "{init_data_folder}/version";
            
            // The base resource list that InitBaseResFileList reads line by line.
            external_baseRes_file = "{external_folder}/bootconfig/base_res";
		    init_boot_conf_file = "{init_data_folder}/bootconfig/";
		    external_boot_conf_file = "{external_folder}/bootconfig/";
		    // The depend_out folders hold the merged .dm dependency files that GetDependMergeFile
		    // looks up.
		    external_depend_merge_file = "{external_folder}/{os}/depend_out/{res_lang}/";
		    root_external_depend_merge_file = "{external_folder}/{os}/depend_out/";
		    init_depend_merge_file = "{init_data_folder}/{os}/depend_out/{res_lang}/";
		    root_init_depend_merge_file = "{init_data_folder}/{os}/depend_out/";
            init_progress_music_folder = "{init_data_folder}/progressmusic/";
            external_progress_music_folder = "{external_folder}/progressmusic/";
        }

        /// <summary>
        /// 把路径重置为默认路径(在切换语言后调用)
        /// </summary>
        public void ResetConfPath()
        {
            // Only these four are restored, and they hold raw placeholders again until they are
            // formatted. Scene, prefab, music, sound and the other {res_lang} paths keep the
            // language they were resolved with.
            Init_uilocale_folder = "{init_data_folder}/locale/{res_lang}/uilocale/";
            external_uilocale_folder = "{external_folder}/locale/{res_lang}/uilocale/";
            external_locale_file = "{external_folder}/locale/{res_lang}/";
            init_data_locale_file = "{init_data_folder}/locale/{res_lang}/";
        }

        /// <summary>
        /// 收到读取文件夹路径回复后进行路径的组合
        /// </summary>
        public void InitFolderPath()
        {
            // The only positional argument is the literal text "{0}". GetExternalLogFile later
            // formats the resolved log path with an index, so the {0} in the log template has to
            // come through this step as a slot.
            object[] args = { "{0}" };
            global_font_file = StringUtil.Format(global_font_file,AppConfig.path_context, args);
            root_global_font_file =StringUtil.Format(root_global_font_file, AppConfig.path_context, args);
            init_data_global_font_file = StringUtil.Format(init_data_global_font_file, AppConfig.path_context, args);
            root_init_data_global_font_file = StringUtil.Format(root_init_data_global_font_file, AppConfig.path_context, args);
		    // The loop takes its length from global_asset_files and uses it for all four arrays.
		    // The constructor builds each of them with four entries.
		    int num = global_asset_files.Length;
		    for (int i = 0; i < num; i++)
		    {
			    global_asset_files[i] = StringUtil.Format(global_asset_files[i], AppConfig.path_context, args);
			    root_global_asset_files[i] = StringUtil.Format(root_global_asset_files[i], AppConfig.path_context, args);
			    init_data_global_asset_files[i] = StringUtil.Format(init_data_global_asset_files[i], AppConfig.path_context, args);
			    root_init_data_global_asset_files[i] = StringUtil.Format(root_init_data_global_asset_files[i], AppConfig.path_context, args);
		    }
		    // Each field is overwritten with its resolved form, so the templates are gone once
		    // this call finishes.
		    external_update_folder = StringUtil.Format(external_update_folder, AppConfig.path_context, args);
            external_addon_update_folder = StringUtil.Format(external_addon_update_folder, AppConfig.path_context, args);
            external_log_folder = StringUtil.Format(external_log_folder, AppConfig.path_context, args);
            external_gvoice_folder = StringUtil.Format(external_gvoice_folder, AppConfig.path_context, args);
            init_mp4_folder = StringUtil.Format(init_mp4_folder, AppConfig.path_context, args);
            external_mp4_folder = StringUtil.Format(external_mp4_folder, AppConfig.path_context, args);
            external_log_file = StringUtil.Format(external_log_file, AppConfig.path_context, args);
            external_data_folder = StringUtil.Format(external_data_folder, AppConfig.path_context, args);
            init_data_data_folder = StringUtil.Format(init_data_data_folder, AppConfig.path_context, args);
            external_lua_folder = StringUtil.Format(external_lua_folder, AppConfig.path_context, args);
            init_data_lua_folder = StringUtil.Format(init_data_lua_folder, AppConfig.path_context, args);
            Init_uilocale_folder = StringUtil.Format(Init_uilocale_folder, AppConfig.path_context, args);
            external_uilocale_folder = StringUtil.Format(external_uilocale_folder, AppConfig.path_context, args);
            root_external_uilocale_folder = StringUtil.Format(root_external_uilocale_folder, AppConfig.path_context, args);
            external_data_file = StringUtil.Format(external_data_file, AppConfig.path_context, args);
            init_data_data_file = StringUtil.Format(init_data_data_file, AppConfig.path_context, args);
            external_locale_file = StringUtil.Format(external_locale_file, AppConfig.path_context, args);
            init_data_locale_file = StringUtil.Format(init_data_locale_file, AppConfig.path_context, args);
            root_external_locale_file = StringUtil.Format(root_external_locale_file, AppConfig.path_context, args);
            root_init_data_locale_file = StringUtil.Format(root_init_data_locale_file, AppConfig.path_context, args);
            external_music_file = StringUtil.Format(external_music_file, AppConfig.path_context, args);
            root_external_music_file = StringUtil.Format(root_external_music_file, AppConfig.path_context, args);
            init_data_music_file = StringUtil.Format(init_data_music_file, AppConfig.path_context, args);
            root_init_data_music_file = StringUtil.Format(root_init_data_music_file, AppConfig.path_context, args);
            init_progress_music_folder = StringUtil.Format(init_progress_music_folder, AppConfig.path_context, args);
            external_progress_music_folder = StringUtil.Format(external_progress_music_folder, AppConfig.path_context, args);
            external_sound_file = StringUtil.Format(external_sound_file, AppConfig.path_context, args);
            root_external_sound_file = StringUtil.Format(root_external_sound_file, AppConfig.path_context, args);
            init_data_sound_file = StringUtil.Format(init_data_sound_file, AppConfig.path_context, args);
            root_init_data_sound_file = StringUtil.Format(root_init_data_sound_file, AppConfig.path_context, args);
            external_client_config_file = StringUtil.Format(external_client_config_file, AppConfig.path_context, args);
            init_data_client_config_file = StringUtil.Format(init_data_client_config_file, AppConfig.path_context, args);
            external_lua_file = StringUtil.Format(external_lua_file, AppConfig.path_context, args);
            init_data_lua_file = StringUtil.Format(init_data_lua_file, AppConfig.path_context, args);
            external_scene_file = StringUtil.Format(external_scene_file, AppConfig.path_context, args);
            root_external_scene_file = StringUtil.Format(root_external_scene_file, AppConfig.path_context, args);
            external_addon_scene_file = StringUtil.Format(external_addon_scene_file, AppConfig.path_context, args);
            root_external_addon_scene_file = StringUtil.Format(root_external_addon_scene_file, AppConfig.path_context, args);
            external_addon_download_scene_file = StringUtil.Format(external_addon_download_scene_file, AppConfig.path_context, args);
            init_data_scene_file = StringUtil.Format(init_data_scene_file, AppConfig.path_context, args);
            root_init_data_scene_file = StringUtil.Format(root_init_data_scene_file, AppConfig.path_context, args);
            relative_scene_file = StringUtil.Format(relative_scene_file, AppConfig.path_context, args);
            external_scene_depend_file = StringUtil.Format(external_scene_depend_file, AppConfig.path_context, args);
            root_external_scene_depend_file = StringUtil.Format(root_external_scene_depend_file, AppConfig.path_context, args);
            init_data_scene_depend_file = StringUtil.Format(init_data_scene_depend_file, AppConfig.path_context, args);
            root_init_data_scene_depend_file = StringUtil.Format(root_init_data_scene_depend_file, AppConfig.path_context, args);
            external_prefab_file = StringUtil.Format(external_prefab_file, AppConfig.path_context, args);
            root_external_prefab_file = StringUtil.Format(root_external_prefab_file, AppConfig.path_context, args);
            external_addon_prefab_file = StringUtil.Format(external_addon_prefab_file, AppConfig.path_context, args);
            root_external_addon_prefab_file = StringUtil.Format(root_external_addon_prefab_file, AppConfig.path_context, args);
            external_addon_download_prefab_file = StringUtil.Format(external_addon_download_prefab_file, AppConfig.path_context, args);
            init_data_prefab_file = StringUtil.Format(init_data_prefab_file, AppConfig.path_context, args);
            root_init_data_prefab_file = StringUtil.Format(root_init_data_prefab_file, AppConfig.path_context, args);
            relative_prefab_file = StringUtil.Format(relative_prefab_file, AppConfig.path_context, args);
            external_prefab_depend_file = StringUtil.Format(external_prefab_depend_file, AppConfig.path_context, args);
            root_external_prefab_depend_file = StringUtil.Format(root_external_prefab_depend_file, AppConfig.path_context, args);
            init_data_prefab_depend_file = StringUtil.Format(init_data_prefab_depend_file, AppConfig.path_context, args);
            root_init_data_prefab_depend_file = StringUtil.Format(root_init_data_prefab_depend_file, AppConfig.path_context, args);
		    external_version_file = StringUtil.Format(external_version_file, AppConfig.path_context, args);
            external_addon_version_file = StringUtil.Format(external_addon_version_file, AppConfig.path_context, args);
            init_data_version_file = StringUtil.Format(init_data_version_file, AppConfig.path_context, args);
            external_baseRes_file = StringUtil.Format(external_baseRes_file, AppConfig.path_context, args);
            init_boot_conf_file = StringUtil.Format(init_boot_conf_file, AppConfig.path_context, args);
            external_boot_conf_file = StringUtil.Format(external_boot_conf_file, AppConfig.path_context, args);
            external_depend_merge_file = StringUtil.Format(external_depend_merge_file, AppConfig.path_context, args);
            root_external_depend_merge_file = StringUtil.Format(root_external_depend_merge_file, AppConfig.path_context, args);
            init_depend_merge_file = StringUtil.Format(init_depend_merge_file, AppConfig.path_context, args);
            root_init_depend_merge_file = StringUtil.Format(root_init_depend_merge_file, AppConfig.path_context, args);
            // The Android package listing is read last, after all paths are resolved. On other
            // platforms that method returns at once.
            InitAPPFileList();
        }

        /// <summary>
        /// 初始化内置资源列表
        /// </summary>
        private bool InitAPPFileList()
        {
            // Only an Android build outside the editor reads the package listing. Otherwise
            // mDicResInApk keeps its earlier contents, which start empty, so the Android lookup
            // branch finds nothing in it.
            if (PlatformInfo.Platform != Platform.ANDROID || PlatformInfo.IsEditor)
            {
                return false;
            }
            // Clearing first makes a repeated call rebuild the set instead of adding to it.
            mDicResInApk.Clear();
            // Reads a file named content from the assets folder inside the package through a
            // jar:file URL. Files packed in the package cannot be reached with File APIs.
            using (WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/content"))
            {
                // Spins on isDone, so this call blocks the calling thread until the listing has
                // loaded or failed.
                while (!www.isDone)
                {
                }
                // On a read error the set stays empty and false is returned. Lookups then treat no
                // base bundle as shipped in the package.
                if (www.error != null)
                {
                    LogMan.Logout(LogMan.Tag.Error, "GetApkFileList : www error. {0} {1}", new object[] { www.url, www.error });
                    return false;
                }
                StringReader stringReader = new StringReader(www.text);
                while (true)
                {
                    string text = stringReader.ReadLine();
                    if (text == null)
                    {
                        break;
                    }
                    // Only lines that mention Android and end in .unity3d count. Example:
                    // Android/scene/en/city01.unity3d loses its suffix to become
                    // Android/scene/en/city01, and it is stored under the key city01.
                    if (text.Contains("Android") && text.EndsWith(ASSETS_SUFFIX))
                    {
                        text = text.Substring(0, text.Length - ASSETS_SUFFIX.Length);
                        string key;
                        // A line with no slash is used whole as the key.
                        if (text.LastIndexOf('/') >= 0)
                        {
                            key = text.Substring(text.LastIndexOf('/') + 1);
                        }
                        else
                        {
                            key = text;
                        }
                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "InitAPPFileList : {0}", new object[] { key });
                        }
                        // Keys are bare bundle names, so the same name in two folders becomes a
                        // single entry. A repeated line just sets the value to true again.
                        mDicResInApk[key] = true;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fills mDicBaseResInAPP from the resolved base_res path, so it has to run after
        /// InitFolderPath. With add-on splitting off it does nothing and returns false, and
        /// IsBaseRes then counts every name as base.
        /// </summary>
        public bool InitBaseResFileList()
	    {
            if (!ResourceAddonMan.AddonSplit)
            {
                return false;
            }
            mDicBaseResInAPP.Clear();
		    // The StreamReader constructor throws if the file is missing, and nothing here catches
		    // that.
		    using (StreamReader streamReader = new StreamReader(ExternalBaseResFile))
		    {
			    while (true)
			    {
				    string text = streamReader.ReadLine();
				    if (text == null)
				    {
					    break;
				    }
				    // Same key rule as the package listing, but without the Android filter. For
				    // example, prefab/ui/bag.unity3d gives the key bag. Lines without the .unity3d
				    // suffix are skipped.
				    if (text.EndsWith(ASSETS_SUFFIX))
				    {
					    text = text.Substring(0, text.Length - ASSETS_SUFFIX.Length);
					    string key;
					    if (text.LastIndexOf('/') >= 0)
					    {
						    key = text.Substring(text.LastIndexOf('/') + 1);
					    }
					    else
					    {
						    key = text;
					    }
                        if (ResourceAddonMan.DebugAddon)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "[Addon]InitBaseResFileList : {0}", new object[] { key });
                        }
                        mDicBaseResInAPP[key] = true;
				    }
			    }
		    }
		    return true;
	    }

		/// <summary>
		/// Example: folder conf and name items give conf/items.xml. Unlike Parse, it always
		/// formats, so an empty name gives conf/.xml.
		/// </summary>
		public string FormatXMLFile(string folder, string name)
		{
			return string.Format(xmlFile, folder, name);
		}

        /// <summary>
        /// Like every getter in this class, this returns the raw template until InitFolderPath has
        /// run.
        /// </summary>
        public string ExternalVersionFile
	    {
		    get
		    {
			    return external_version_file;
		    }
	    }

        public string ExternalAddonVersionFile
        {
            get
            {
                return external_addon_version_file;
            }
        }

        public string InitDataVersionFile
	    {
		    get
		    {
			    return init_data_version_file;
		    }
	    }

        /// <summary>
        /// InitBaseResFileList opens this path.
        /// </summary>
        public string ExternalBaseResFile
	    {
		    get
		    {
			    return external_baseRes_file;
		    }
	    }
        
        /// <summary>
        /// The int index binds to the params overload of Parse. AppendFormat then writes it into
        /// the {0} of the resolved template, so index 3 gives a path ending in log/log_3.txt.
        /// </summary>
        public string GetExternalLogFile(int index)
        {
            return Parse(external_log_file, index);
        }

        public string ExternalLogFolder
        {
            get
            {
                return external_log_folder;
            }
        }

        public string ExternalGvoiceFolder
        {
            get
            {
                return external_gvoice_folder;
            }
        }

        public string ExternalMP4Folder
        {
            get
            {
                return external_mp4_folder;
            }
        }

        public string InitMP4Folder
        {
            get
            {
                return init_mp4_folder;
            }
        }

        /// <summary>
        /// Holds the same resolved value as the folder GetDataFile checks first.
        /// </summary>
        public string ExternalDataFolders
	    {
		    get
		    {
			    return external_data_folder;
		    }
	    }

        /// <summary>
        /// Returns the bootconfig folder in the init-data area. GetBootConfFile falls back to this
        /// folder.
        /// </summary>
        public string InitDataBootFolders
	    {
		    get
		    {
			    return init_boot_conf_file;
		    }
	    }

        public string ExternalBootFolders
	    {
		    get
		    {
			    return external_boot_conf_file;
		    }
	    }

        public string InitDataDataFolders
	    {
		    get
		    {
			    return init_data_data_folder;
		    }
	    }

        public string InitDataLuaFolders
	    {
		    get
		    {
			    return init_data_lua_folder;
		    }
	    }

        public string ExternalLuaFolders
	    {
		    get
		    {
			    return external_lua_folder;
		    }
	    }

        public string ExternalUILocaleFolders
	    {
		    get
		    {
			    return external_uilocale_folder;
		    }
	    }

        public string InitUILocaleFolder
	    {
		    get
		    {
			    return Init_uilocale_folder;
		    }
	    }

	    public string UpdateFolder
	    {
		    get
		    {
			    return external_update_folder;
		    }
	    }

        public string UpdateFolder_Addon
        {
            get
            {
                return external_addon_update_folder;
            }
        }
        /// <summary>
        /// Checks the external language folder, then the external root. If neither has the file, it
        /// returns the init-data language path without checking it, so the result may not exist.
        /// The init-data root is never tried here.
        /// </summary>
        public string GetMusicFile(string name)
        {
            string temp = Parse(external_music_file, name, AppConfig.path_context.music_file_extension);
            if (!File.Exists(temp))
            {
                temp = Parse(root_external_music_file, name, AppConfig.path_context.music_file_extension);
                if (!File.Exists(temp))
                {
                    temp = Parse(init_data_music_file, name, AppConfig.path_context.music_file_extension);
                }
            }
            return temp;
        }
        /// <summary>
        /// Only two places are checked, external then init data, with no language level.
        /// </summary>
        public string GetProgressMusicFile(string name)
        {
            string temp = Parse(external_progress_music_folder, name, AppConfig.path_context.music_file_extension);
            if (!File.Exists(temp))
            {
                temp = Parse(init_progress_music_folder, name, AppConfig.path_context.music_file_extension);
            }
            return temp;
        }
        /// <summary>
        /// 是否是内置资源
        /// </summary>
        public bool IsBaseRes(string name)
        {
            // With splitting off, every name counts as base. With it on, only names read by
            // InitBaseResFileList count, so before that call every name is treated as an add-on.
            if (!ResourceAddonMan.AddonSplit)
            {
                return true;
            }
            return mDicBaseResInAPP.ContainsKey(name);
        }
        /// <summary>
        /// Base names are searched in the external language folder, the external root and then the
        /// shipped copy. Add-on names are searched only in the add-on folders, and only after the
        /// add-on manager has finished. Example: with splitting on and city01 not in base_res, a
        /// call made before the add-on manager finishes returns ADDON_NONE with an empty path.
        /// </summary>
        public ConfPath.PATH_TYPE GetSceneFile(string name, out string path)
        {
            if (IsBaseRes(name))
            {
                path = Parse(external_scene_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    return ConfPath.PATH_TYPE.EXTERNAL;
                }
                path = Parse(root_external_scene_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    return ConfPath.PATH_TYPE.EXTERNAL;
                }
                // Windows and iOS can check the shipped files directly, first in the language
                // folder and then in its root.
                if (PlatformInfo.Platform == Platform.WINDOWS || PlatformInfo.Platform == Platform.IOS)
                {
                    path = Parse(init_data_scene_file, name, ASSETS_SUFFIX);
                    if (File.Exists(path))
                    {
                        return ConfPath.PATH_TYPE.INIT_APP;
                    }
                    path = Parse(root_init_data_scene_file, name, ASSETS_SUFFIX);
                    if (File.Exists(path))
                    {
                        return ConfPath.PATH_TYPE.INIT_APP;
                    }
                }
                else if (PlatformInfo.Platform == Platform.ANDROID && this.mDicResInApk.ContainsKey(name))
                {
                    // On Android the shipped files are inside the package, so membership in
                    // mDicResInApk is used in place of File.Exists. The language path is returned,
                    // with no root fallback.
                    path = Parse(init_data_scene_file, name, ASSETS_SUFFIX);
                    return ConfPath.PATH_TYPE.INIT_APP;
                }
                // On BASE_NONE, path still holds the last candidate that was tried; it is not
                // emptied.
                return ConfPath.PATH_TYPE.BASE_NONE;
            }
            // Add-on paths are checked only once the add-on manager reports IsFinished. Before
            // that, any non-base name falls straight to ADDON_NONE.
            if (Bean<ResourceAddonMan>.Instance.IsFinished)
            {
                path = Parse(external_addon_scene_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    if (ResourceAddonMan.DebugAddon)
                    {
                        LogMan.Logout(LogMan.Tag.Info, "[Addon]GetSceneFile EXTERNAL_ADDON : {0}", new object[] { name });
                    }
                    return ConfPath.PATH_TYPE.EXTERNAL_ADDON;
                }
                path = Parse(root_external_addon_scene_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    return ConfPath.PATH_TYPE.EXTERNAL_ADDON;
                }
            }
            path = string.Empty;
            return ConfPath.PATH_TYPE.ADDON_NONE;
        }
        /// <summary>
        /// No existence check is made; the download target path is returned as built.
        /// </summary>
        public string GetSceneFile_AddonDownload(string name)
        {
            return Parse(external_addon_download_scene_file, name, ASSETS_SUFFIX);
        }
        /// <summary>
        /// The path is relative to the platform folder and carries no base folder.
        /// </summary>
        public string GetRelativeSceneFile(string name)
	    {
            return Parse(relative_scene_file, name, ASSETS_SUFFIX);
	    }
        /// <summary>
        /// Uses the same order as the bundle lookup, but the last candidate, the init-data language
        /// path, is returned without a check, and the init-data root is not tried.
        /// </summary>
        public string GetSceneDependFile(string name)
	    {
            string temp = Parse(external_scene_depend_file, name, DEPEND_SUFFIX);
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = Parse(root_external_scene_depend_file, name, DEPEND_SUFFIX);
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = Parse(init_data_scene_depend_file, name, DEPEND_SUFFIX);
            return temp;
	    }
        /// <summary>
        /// Same three-step order as GetMusicFile. The suffix comes from sound_file_extension in
        /// AppConfig.path_context.
        /// </summary>
        public string GetSoundFile(string name)
        {
            string temp = Parse(external_sound_file, name, AppConfig.path_context.sound_file_extension);
            if (!File.Exists(temp))
            {
                temp = Parse(root_external_sound_file, name, AppConfig.path_context.sound_file_extension);
                if (!File.Exists(temp))
                {
                    temp = Parse(init_data_sound_file, name, AppConfig.path_context.sound_file_extension);
                }
            }
            return temp;

        }
        /// <summary>
        /// If the external copy is missing, the shipped path is returned without a check. Example:
        /// name login gives a path ending in bootconfig/login.xml.
        /// </summary>
        public string GetBootConfFile(string name)
        {
            string temp = Parse(external_boot_conf_file, name, XML_SUFFIX);
            if (!File.Exists(temp))
            {
                temp = Parse(init_boot_conf_file, name, XML_SUFFIX);
            }
            return temp;

        }
        /// <summary>
        /// The font paths are already complete after InitFolderPath, so Parse is not needed here.
        /// </summary>
        public string GetGlobalFontFile()
        {
            string temp = global_font_file;
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = root_global_font_file;
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = init_data_global_font_file;
            return temp;
        }
        /// <summary>
        /// The count is the shorter of the external and init-data array lengths, which is four with
        /// the constructor's arrays. Each slot takes its first existing candidate and ends at the
        /// init-data path without a check.
        /// </summary>
        public string[] GetGlobalAssetFiles()
        {
            int num = (global_asset_files.Length <= init_data_global_asset_files.Length) ? global_asset_files.Length : init_data_global_asset_files.Length;
            string[] array = new string[num];
            for (int i = 0; i < num; i++)
            {
                string text = global_asset_files[i];
                if (!File.Exists(text))
                {
                    text = root_global_asset_files[i];
                    if (!File.Exists(text))
                    {
                        text = init_data_global_asset_files[i];
                    }
                }
                array[i] = text;
            }
            return array;
        }
        /// <summary>
        /// Follows GetSceneFile step for step with the prefab folders, including the Android
        /// package check and the IsFinished gate for add-ons.
        /// </summary>
        public ConfPath.PATH_TYPE GetPrefabFile(string name, out string path)
        {            
            if (IsBaseRes(name))
            {
                path = Parse(external_prefab_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    return ConfPath.PATH_TYPE.EXTERNAL;
                }
                path = Parse(root_external_prefab_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    return ConfPath.PATH_TYPE.EXTERNAL;
                }
                if (PlatformInfo.Platform == Platform.WINDOWS || PlatformInfo.Platform == Platform.IOS)
                {
                    path = Parse(init_data_prefab_file, name, ASSETS_SUFFIX);
                    if (File.Exists(path))
                    {
                        return ConfPath.PATH_TYPE.INIT_APP;
                    }
                    path = Parse(root_init_data_prefab_file, name, ASSETS_SUFFIX);
                    if (File.Exists(path))
                    {
                        return ConfPath.PATH_TYPE.INIT_APP;
                    }
                }
                else if (PlatformInfo.Platform == Platform.ANDROID && this.mDicResInApk.ContainsKey(name))
                {
                    path = Parse(init_data_prefab_file, name, ASSETS_SUFFIX);
                    return ConfPath.PATH_TYPE.INIT_APP;
                }
                return ConfPath.PATH_TYPE.BASE_NONE;
            }
            if (Bean<ResourceAddonMan>.Instance.IsFinished)
            {
                path = Parse(external_addon_prefab_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    if (ResourceAddonMan.DebugAddon)
                    {
                        LogMan.Logout(LogMan.Tag.Info, "[Addon]GetPrefabFile EXTERNAL_ADDON : {0}", new object[] { name });
                    }
                    return ConfPath.PATH_TYPE.EXTERNAL_ADDON;
                }
                path = Parse(root_external_addon_prefab_file, name, ASSETS_SUFFIX);
                if (File.Exists(path))
                {
                    return ConfPath.PATH_TYPE.EXTERNAL_ADDON;
                }
            }
            path = string.Empty;
            return ConfPath.PATH_TYPE.ADDON_NONE;
        }
        public string GetPrefabFile_AddonDownload(string name)
        {
            return Parse(external_addon_download_prefab_file, name, ASSETS_SUFFIX);
        }
        public string GetRelativePrefabFile(string name)
        {
            return Parse(relative_prefab_file, name, ASSETS_SUFFIX);
        }

        /// <summary>
        /// Same order as GetSceneDependFile, using the prefab folders.
        /// </summary>
        public string GetPrefabDependFile(string name)
        {
            string temp = Parse(external_prefab_depend_file, name, DEPEND_SUFFIX);
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = Parse(root_external_prefab_depend_file, name, DEPEND_SUFFIX);
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = Parse(init_data_prefab_depend_file, name, DEPEND_SUFFIX);
            return temp;
        }
        /// <summary>
        /// The suffix is empty, so name must include its own extension. With an empty name, Parse
        /// returns the folder; File.Exists is false for a directory, so the init-data folder is
        /// returned.
        /// </summary>
        public string GetDataFile(string name)
        {
            string temp = Parse(external_data_file, name, string.Empty);
            if (!File.Exists(temp))
            {
                temp = Parse(init_data_data_file, name, string.Empty);
            }
            return temp;
        }
        /// <summary>
        /// Joins folder, name and suffix. Example: folder .../Android/scene/en/, name city01 and
        /// suffix .unity3d give .../Android/scene/en/city01.unity3d. A null or empty name returns
        /// the folder alone and drops the suffix. Calls with three strings bind here rather than to
        /// the params overload, because this signature is more specific.
        /// </summary>
        private string Parse(string path, string arg, string suffix)
        {
            if (!string.IsNullOrEmpty(arg))
            {
                sb.Length = 0;
                sb.Append(path);
                sb.Append(arg);
                sb.Append(suffix);
                return sb.ToString();
            }
            return path;
        }
        /// <summary>
        /// Treats path as a composite format string. AppendFormat throws FormatException if the
        /// template refers to a slot beyond the arguments given. With no arguments, the path is
        /// returned unformatted.
        /// </summary>
        private string Parse(string path, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return path;
            }
            sb.Length = 0;
            sb.AppendFormat(path, args);
            return sb.ToString();
        }
        /// <summary>
        /// Builds the external language path without checking that it exists.
        /// </summary>
        public string GetExternalLocale(string name)
        {
            return Parse(external_locale_file, name, string.Empty);
        }
        public string GetLocaleFile(string name)
        {
            string temp = Parse(external_locale_file, name, string.Empty);
            if (!File.Exists(temp))
            {
                temp = Parse(init_data_locale_file, name, string.Empty);
            }
            return temp;
        }
        /// <summary>
        /// This lookup skips the language level and reads directly under locale/, first in the
        /// external area and then in the init-data area.
        /// </summary>
        public string GetLocaleFileCompatible(string name)
        {
            string temp = Parse(root_external_locale_file, name, string.Empty);
            if (!File.Exists(temp))
            {
                temp = Parse(root_init_data_locale_file, name, string.Empty);
            }
            return temp;
        }
        public string GetClientConfFile(string name)
        {
            string temp = Parse(external_client_config_file, name, string.Empty);
            if (!File.Exists(temp))
            {
                temp = Parse(init_data_client_config_file, name, string.Empty);
            }
            return temp;
        }
        /// <summary>
        /// Names are passed without .lua. Example: name main gives main.lua in the external lua
        /// folder if that file exists, and otherwise the init-data one.
        /// </summary>
        public string GetLuaFile(string name)
        {
            string temp = Parse(external_lua_file, name, LUA_SUFFIX);
            if (!File.Exists(temp))
            {
                temp = Parse(init_data_lua_file, name, LUA_SUFFIX);
            }
            return temp;
        }

        /// <summary>
        /// Same three-step order as the dependency lookups, with the .dm suffix and the depend_out
        /// folders.
        /// </summary>
        public string GetDependMergeFile(string name)
        {
            string temp = Parse(external_depend_merge_file, name, DEPEND_MERGE_SUFFIX);
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = Parse(root_external_depend_merge_file, name, DEPEND_MERGE_SUFFIX);
            if (File.Exists(temp))
            {
                return temp;
            }
            temp = Parse(init_depend_merge_file, name, DEPEND_MERGE_SUFFIX);
            return temp;
        }
        /// <summary>
        /// Uses the two uilocale folders that ResetConfPath restores. Names carry their own
        /// extension.
        /// </summary>
        public string GetUILocaleFile(string name)
        {
            string temp = Parse(external_uilocale_folder, name, string.Empty);
            if (!File.Exists(temp))
            {
                temp = Parse(Init_uilocale_folder, name, string.Empty);
            }
            return temp;
        }

        /// <summary>
        /// Same outcome as the other two-place lookups, though it is written with an early return.
        /// </summary>
        public string GetMp4File(string name)
        {
            string temp = Parse(external_mp4_folder, name, MP4_SUFFIX);
            if (!File.Exists(temp))
            {
                return Parse(init_mp4_folder, name, MP4_SUFFIX);
            }
            return temp;
        }
	}
}
