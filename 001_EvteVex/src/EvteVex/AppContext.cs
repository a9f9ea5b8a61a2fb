/*
 * Sets up the app's path configuration and language codes at startup. InitAppConfigContext builds
 * the path context from the AppPathInit folders, the OS name and the SDK channel. It then reads
 * the language file, stores the codes in static fields and writes their enum names into the
 * context. Folder paths are initialised last, so that step already sees the language.
 */
using System;
using UnityEngine;
using System.IO;

namespace EvteVex
{
    public class AppContext : Bean<AppContext>
    {
        public static int PID = 1;
        public static int LANGUAGE = 0;
        public static int RES_LANGUAGE = 0;

        public void InitAppConfigContext()
        {
            AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(
                AppPathInit.ExternalFolder,
                AppPathInit.ExternalAddonFolder,
                AppPathInit.InitDataFolder,
                AppPathInit.Os,
                Bean<SDKMan>.Instance.ChannelName
            );

            // The file holds one or two space-separated integers: "3 5" gives LANGUAGE 3 and
            // RES_LANGUAGE 5, while "3" sets both to 3.
            string[] lang = ReadLanguage().Split(' ');
            LANGUAGE = int.Parse(lang[0]);
            if (lang.Length > 1)
            {
                RES_LANGUAGE = int.Parse(lang[1]);
            }
            else
            {
                RES_LANGUAGE = LANGUAGE;
            }

            ELanguageVersion lv = (ELanguageVersion)(uint)LANGUAGE;
            ELanguageVersion rlv = (ELanguageVersion)(uint)RES_LANGUAGE;

            AppConfig.path_context.language = lv.ToString();
            AppConfig.path_context.res_lang = rlv.ToString();
            AppConfig.path.InitFolderPath();
        }

        /// <summary>
        /// Prefers the external folder's copy over the one in the initial data folder; with neither
        /// present it returns "1".
        /// </summary>
        private string ReadLanguage()
        {
            string filePath = AppPathInit.ExternalFolder + "/bootconfig/language";
            if (!File.Exists(filePath))
            {
                filePath = AppPathInit.InitDataFolder + "/bootconfig/language";
            }
            if (File.Exists(filePath))
            {
                string lang = File.ReadAllText(filePath);
                Debug.Log("Read Language: " + lang);
                return lang;
            }
            return "1";
        }
    }
}//name space
