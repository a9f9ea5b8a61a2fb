/*
 * Holds the folder, platform and audio file extension settings used to build config paths. It is
 * built from given folders plus the audio extensions configured for an OS.
 */
using UnityEngine;

namespace EvteVex {
    public class ConfPathContext {
        public string external_folder;
        public string external_addon_folder;
        public string init_data_folder;
        public string music_extension;
        public string music_file_extension;
        public string sound_extension;
        public string sound_file_extension;
        public string os;
        public string language;
        public string res_lang;
        public string platform;

        /// <summary>
        /// Copies the five arguments in, then looks up the OS entry by name in AppConfig.path.os;
        /// language and res_lang are not set here.
        /// </summary>
        public static ConfPathContext CreateAndSetOsSettingByOs(string external_folder, string external_addon_folder, string init_data_folder, string os, string platform) {
            ConfPathContext context = new ConfPathContext() {
                external_folder = external_folder,
                external_addon_folder = external_addon_folder,
                init_data_folder = init_data_folder,
                os = os,
                platform = platform
            };
            ConfOs osConf = AppConfig.path.os[os];
            // With no OS entry, the four extension fields stay null.
            if (osConf != null) {
                context.music_extension = osConf.music_extension;
                context.music_file_extension = osConf.music_file_extension;
                context.sound_extension = osConf.sound_extension;
                context.sound_file_extension = osConf.sound_file_extension;
            }
            return context;
        }
    }
}
