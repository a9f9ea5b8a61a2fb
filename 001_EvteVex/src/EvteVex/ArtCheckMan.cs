/*
 * Checks game art assets by loading them one name at a time and appending any problems to the
 * public logout list. InitArtCheck runs ReadGameObject and LoadSkinGameObject, which build
 * name-to-source dictionaries from hard-coded arrays, config tables, PlayerUtil data and Lua
 * calls; UICheck uses its own hard-coded array instead. Each check method clears logout, then
 * passes one ResourcesCheck enumerator per name to Co.Start. Only the final enumerator gets isLast
 * = true, so it alone appends the end marker. The single ResourcesCheck keeps mGameObjectOne
 * across calls: PerfabCheck fills it from animation events, and EffCheck and MeshCheck read it
 * afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GardaTra;


namespace EvteVex
{
    /// <summary>
    /// Holds the name lists and the check entry points. Every check writes into the same logout
    /// list, so starting a second check discards the messages of the first.
    /// </summary>
    public class ArtCheckMan : Bean<ArtCheckMan>
    {
        /// <summary>
        /// One instance for the life of this object, so the effect names it collects in
        /// mGameObjectOne during PerfabCheck stay available to EffCheck and MeshCheck.
        /// </summary>
        ResourcesCheck resourcesCheck = new ResourcesCheck();

        /// <summary>
        /// Result messages of the most recent check. Each check method clears it first; the
        /// enumerators it starts then append load failures, asset problems and, from the one
        /// flagged isLast, the end marker.
        /// </summary>
        public List<string> logout = new List<string>();
        private Vector2 vpos;

        private string mResourcesName = "";

        private GameObject mPateTop;
        private string[] content;
        /// <summary>
        /// Fills the name dictionaries that most checks read. If it has not run, PerfabCheck,
        /// CutSceneCheck, SkinCheck, ShaderCheck and TextureCheck find empty dictionaries, start
        /// nothing and leave logout empty, without even the end marker.
        /// </summary>
        public void InitArtCheck()
        {
            // Both loaders also guard themselves with their own flag. These tests only skip the
            // call, so calling InitArtCheck again after the first time adds nothing.
            if (!isLoadGameObject)
            {
                ReadGameObject();
            }

            if (!isLoadSkinGameObject)
            {
                LoadSkinGameObject();
            }
            
        }

        /// <summary>
        /// Hard-coded UI prefab names for UICheck. Each name is loaded through
        /// ResourceMan.LoadUIGameObj and the textures of its sprite atlases are inspected. Order
        /// matters only because the final entry carries isLast.
        /// </summary>
        string[] UIName = new string[] {
        "pate_top",
        "pate_attacknormal",
        "pate_attackcrit",
        "pate_cure",
        "pate_attacknormaleffect",
        "pate_attackbruise",
        "pate_attackbruiseeffect",
        "ui_queue",
        "ui_selectrole",
        "ui_createrole",
        "ui_reconnection",
        "ui_Loadingsmall",
        "ui_login",
        "ui_camera",
        "ui_hint",
        "ui_role",
        "ui_treasure",
        "ui_tips",
        "ui_equip",
        "ui_equip2",
        "ui_npcserve",
        "ui_duplicate",
        "ui_duplicateend",
        "ui_arena",
        "ui_arenaclearing",
        "ui_arenaprepare",
        "ui_arenastart",
        "ui_fight",
        "ui_fightplayeraward",
        "ui_fightwinaward",
        "ui_fightnotable",
        "ui_kingcontend",
        "ui_kingcontendinfo",
        "ui_hundredtower",
        "ui_hundredtowerend",
        "ui_battlefieldentrance",
        "ui_battlefieldaward",
        "ui_battlefieldcheck",
        "ui_battlefieldenter",
        "ui_chat",
        "ui_voiceset",
        "ui_function",
        "ui_great",
        "ui_gem",
        "ui_task",
        "ui_readslider",
        "ui_team",
        "ui_itemnumberselect",
        "ui_look",
        "ui_skill",
        "ui_rankinglist",
        "ui_mall",
        "ui_auctiontop",
        "ui_auctionsell",
        "ui_auctionlist",
        "ui_auctionfaction",
        "ui_mount",
        "ui_duplicatequeue",
        "ui_title",
        "ui_card",
        "ui_cardevent",
        "ui_cardhandbook",
        "ui_cardskill",
        "ui_cardshop",
        "ui_cardmap",
        "ui_cardinfo",
        "ui_cardtips",
        "ui_highladder",
        "ui_highladderrecord",
        "ui_highladderaward",
        "ui_highladderstart",
        "ui_highladderfinish",
        "ui_extraction",
        "ui_extractionshow",
        "ui_minetreasure",
        "ui_progressbar",
        "ui_bossfamily",
        "ui_guildduplicatedrink",
        "ui_seallevel",
        "ui_guild",
        "ui_activity",
        "ui_guildcreate",
        "ui_guildlist",
        "ui_guildtop",
        "ui_guildmember",
        "ui_guildapplylist",
        "ui_guilddonate",
        "ui_guildredpacket",
        "ui_redpacket",
        "ui_guildredpacketrecord",
        "ui_guildactivitymain",
        "ui_guildduplicate",
        "ui_guildbuilding",
        "ui_guildboss",
        "ui_guildduplicatemin",
        "ui_cloak",
        "ui_artifact",
        "ui_artifactduplicate",
        "ui_illusion",
        "ui_boss",
        "ui_map",
        "ui_install",
        "ui_reputation",
        "ui_shop",
        "ui_redfortress",
        "ui_countryofficialposition",
        "ui_countrydiplomacy",
        "ui_countrydonate",
        "ui_countrywar",
        "ui_country",
        "ui_seizehorse",
        "ui_grouplist",
        "ui_eventaward",
        "ui_eventinfo",
        "ui_groupmanagelist",
        "ui_deityweapon",
        "ui_welfare",
        "ui_welfarelevel",
        "ui_welfareonline",
        "ui_welfaresignin",
        "ui_gamemainskilllock",
        "ui_funcitonopen",
        "ui_itemshow",
        "ui_resurgence"};

        /// <summary>
        /// Starts one LoadUIGameObject enumerator per UIName entry, all sharing logout. With N
        /// entries, indices 0..N-2 get isLast = false and index N-1 gets true, so the end marker
        /// comes from the last name's load, whether that load succeeds or fails.
        /// </summary>
        public void UICheck()
        {
            logout.Clear();
            for (int i = 0; i < UIName.Length; i++)
            {                
                if (i == UIName.Length - 1)
                {
                    Co.Start(resourcesCheck.LoadUIGameObject(UIName[i],logout,true));
                }
                else
                {
                    Co.Start(resourcesCheck.LoadUIGameObject(UIName[i],logout,false));
                }
            }
        }

        /// <summary>
        /// Hard-coded prefab names that ReadGameObject copies into mGameObjet, each under a fixed
        /// source tag that appears in failure messages.
        /// </summary>
        string[] mGameObjectName = new string[] {
        "fx_xuanzhong",
        "fx_level_up",
        "m301",
        "m302",
        "m306",
        "m304",
        "m309",
        "m310",
        "m311",
        "m305",
        "m308",
        "m303",
        "m307",
        "fx_jinbixiqu" };

        /// <summary>
        /// Scene resource names collected by LoadScene; every value stored is an empty string.
        /// </summary>
        Dictionary<string, string> sceneName = new Dictionary<string, string>();
        /// <summary>
        /// Set at the start of ReadGameObject, so the dictionaries are built at most once per
        /// instance.
        /// </summary>
        private bool isLoadGameObject = false;
        
        /// <summary>
        /// Prefab name to source tag. The key is what gets loaded; the value is only echoed in
        /// LoadGameObject's failure message, so a missing prefab can be traced to the list, table
        /// or Lua call it came from. Every insert checks ContainsKey first, so a name found in
        /// several sources keeps the tag of the first source added.
        /// </summary>
        Dictionary<string, string> mGameObjet = new Dictionary<string, string>();

        string[] markAllorcName = new string[] {
        "ui_itemiconsetatlas",
        "ui_skilliconatlas",
        "bufficonset",
        "uiexpressionatlas" };

        /// <summary>
        /// Cutscene ids from CutsceneCfg, iterated by CutSceneCheck. Every value is the same tag.
        /// </summary>
        Dictionary<int, string> mCutscene = new Dictionary<int, string>();

        /// <summary>
        /// Loads every prefab in mGameObjet through LoadGameObject. Besides reporting load
        /// failures, each successful load reads the prefab's animation events, which adds effect
        /// prefab names to resourcesCheck.mGameObjectOne for EffCheck and MeshCheck.
        /// </summary>
        public void PerfabCheck()
        {

            logout.Clear();
            // The counter starts at 1 so it equals Count on the last enumerated pair. With 3
            // entries, the third pair gets isLast = true. Dictionary enumeration order decides
            // which name that is.
            int i = 1;
            foreach (KeyValuePair<string, string> var in mGameObjet)
            {
                if ( i == mGameObjet.Count)
                {
                    Co.Start(resourcesCheck.LoadGameObject(var.Key, var.Value, logout,true));
                }
                else
                {
                    Co.Start(resourcesCheck.LoadGameObject(var.Key, var.Value, logout,false));
                }

                i++;            
            }
        }

        /// <summary>
        /// Loads the effect prefabs that an earlier PerfabCheck collected, through the same
        /// LoadGameObject path. Their own animation events are read as well and can add further
        /// names for a later EffCheck.
        /// </summary>
        public void EffCheck()
        {
            logout.Clear();
            int i = 1;
            // If nothing has been collected yet, only the hint to run PerfabCheck first is logged.
            // The loop below then does not run, so no end marker follows.
            if(resourcesCheck.mGameObjectOne.Count == 0)
            {
                logout.Add("请先运行一遍PerfabCheck，在运行此功能");
            }
            foreach (KeyValuePair<string, string> var in resourcesCheck.mGameObjectOne)
            {
                if (i == resourcesCheck.mGameObjectOne.Count)
                {
                    Co.Start(resourcesCheck.LoadGameObject(var.Key, var.Value, logout, true));
                }
                else
                {
                    Co.Start(resourcesCheck.LoadGameObject(var.Key, var.Value, logout, false));
                }

                i++;
            }
        }

        /// <summary>
        /// Loads each cutscene id from mCutscene through ResourcesCheck.LoadCutScene. Ids, not
        /// names, are passed here; ReadGameObject adds the cutscene names to mGameObjet separately.
        /// </summary>
        public void CutSceneCheck()
        {
            logout.Clear();

            int i = 1;
            foreach (KeyValuePair<int, string> var in mCutscene)
            {
                if (i == mCutscene.Count)
                {
                    Co.Start(resourcesCheck.LoadCutScene(var.Key, logout, true));
                }
                else
                {
                    Co.Start(resourcesCheck.LoadCutScene(var.Key, logout, false));
                }

                i++;
            }
        }

        /// <summary>
        /// Skin name to source tag. ReadGameObject fills it with default weapons and default skins,
        /// and LoadSkinGameObject adds the Lua list. The first source to add a name keeps its tag.
        /// </summary>
        private Dictionary<string, string> mSkinGameObject = new Dictionary<string, string>();
        private bool isLoadSkinGameObject = false;

        /// <summary>
        /// Loads every skin name through ResourcesCheck.LoadSkinGameObject. That method reports a
        /// failure unless both the object and its bone list come back.
        /// </summary>
        public void SkinCheck()
        {

            logout.Clear();

            int i = 1;
            foreach (KeyValuePair<string, string> var in mSkinGameObject)
            {
                if (i == mSkinGameObject.Count)
                {
                    Co.Start(resourcesCheck.LoadSkinGameObject(var.Key, var.Value, logout, true));
                }
                else
                {
                    Co.Start(resourcesCheck.LoadSkinGameObject(var.Key, var.Value, logout, false));
                }

                i++;
            }
        }

        /// <summary>
        /// Runs CheckMesh over mGameObjet and then over mGameObjectOne. Each loop has its own
        /// counter, so when both dictionaries are non-empty two end markers are appended, one per
        /// loop.
        /// </summary>
        public void MeshCheck()
        {
            logout.Clear();
            int i = 1;
            foreach (KeyValuePair<string, string> var in mGameObjet)
            {
                if (i == mGameObjet.Count)
                {
                    // The same name is passed as prefabFile and as dependFile, so the dependency
                    // marking and the bundle load both use the prefab's own name.
                    Co.Start(resourcesCheck.CheckMesh(var.Key, var.Key, logout,true));
                }
                else
                {
                    Co.Start(resourcesCheck.CheckMesh(var.Key, var.Key, logout,false));
                }

                i++;
            }

            // Covers the effect prefabs gathered by PerfabCheck. If PerfabCheck has not run, this
            // dictionary is empty and only the first loop reports.
            int j = 1;
            foreach (KeyValuePair<string, string> var in resourcesCheck.mGameObjectOne)
            {
                if (j == resourcesCheck.mGameObjectOne.Count)
                {
                    Co.Start(resourcesCheck.CheckMesh(var.Key, var.Key, logout, true));
                }
                else
                {
                    Co.Start(resourcesCheck.CheckMesh(var.Key, var.Key, logout, false));
                }

                j++;
            }
        }
        /// <summary>
        /// Runs CheckShader over mGameObjet only; unlike MeshCheck, it leaves out the effect
        /// prefabs in mGameObjectOne.
        /// </summary>
        public void ShaderCheck()
        {
            logout.Clear();
            int i = 1;
            foreach (KeyValuePair<string, string> var in mGameObjet)
            {
                if (i == mGameObjet.Count)
                {
                    Co.Start(resourcesCheck.CheckShader(var.Key, var.Key, logout,true));
                }
                else
                {
                    Co.Start(resourcesCheck.CheckShader(var.Key, var.Key, logout,false));
                }

                i++;
            }
        }
        /// <summary>
        /// Runs CheckTexture over mGameObjet only, using the same name as prefab and as dependency,
        /// and flags the last pair with isLast.
        /// </summary>
        public void TextureCheck()
        {
            logout.Clear();
            int i = 1;
            foreach (KeyValuePair<string, string> var in mGameObjet)
            {
                if (i == mGameObjet.Count)
                {
                    Co.Start(resourcesCheck.CheckTexture(var.Key, var.Key, logout,true));
                }
                else
                {
                    Co.Start(resourcesCheck.CheckTexture(var.Key, var.Key, logout,false));
                }

                i++;
            }
        }
        /// <summary>
        /// Builds mGameObjet, mSkinGameObject and mCutscene from many sources in a fixed order.
        /// Every add is guarded by ContainsKey, so the order only decides which source tag a
        /// duplicated name keeps. It reads ClientConfig, DataContainer tables, PlayerUtil and
        /// several Lua functions, so all of them must be ready before the first call.
        /// </summary>
        public void ReadGameObject()
        {
            if (!isLoadGameObject)
            {
                // The flag is set before any work is done. If a later step throws, the method will
                // not run again and the dictionaries stay partly filled.
                isLoadGameObject = true;

                // Only mGameObjet is cleared here. mSkinGameObject may already hold names from
                // LoadSkinGameObject and is only added to.
                mGameObjet.Clear();

                for (int i = 0; i < mGameObjectName.Length; i++)
                {
                    if (!mGameObjet.ContainsKey(mGameObjectName[i]))
                    {
                        mGameObjet.Add(mGameObjectName[i], "写死部分");
                    }
                }

                // For professions 0 to 5, the default male and female weapons go into
                // mSkinGameObject rather than mGameObjet, so SkinCheck checks them.
                for (int prof = 0; prof < 6; prof++)
                {
                    Illusion inleLayout = new Illusion();
                    inleLayout.man_equ_avator = PlayerUtil.GetDefaultWeapon((PROFESSION)prof, PLAYER_GENDER.GENDER_MALE);
                    inleLayout.woman_equ_avator = PlayerUtil.GetDefaultWeapon((PROFESSION)prof, PLAYER_GENDER.GENDER_FEMALE);

                    if (inleLayout != null)
                    {
                        // A weapon string is split on commas. With more than one part, only the
                        // first two are added: "a,b,c" yields a and b, while "a" yields a alone.
                        string[] info = inleLayout.man_equ_avator.Split(',');
                        if (info.Length > 1)
                        {
                            if (!mSkinGameObject.ContainsKey(info[0]))
                            {
                                mSkinGameObject.Add(info[0], "illusion");
                            }

                            if (!mSkinGameObject.ContainsKey(info[1]))
                            {
                                mSkinGameObject.Add(info[1], "illusion");
                            }
                        }
                        else
                        {
                            if (!mSkinGameObject.ContainsKey(info[0]))
                            {
                                mSkinGameObject.Add(info[0], "illusion");
                            }
                        }

                        info = inleLayout.woman_equ_avator.Split(',');
                        if (info.Length > 1)
                        {
                            if (!mSkinGameObject.ContainsKey(info[0]))
                            {
                                mSkinGameObject.Add(info[0], "illusion");
                            }

                            if (!mSkinGameObject.ContainsKey(info[1]))
                            {
                                mSkinGameObject.Add(info[1], "illusion");

                            }
                        }
                        else
                        {
                            if (!mSkinGameObject.ContainsKey(info[0]))
                            {
                                mSkinGameObject.Add(info[0], "illusion");
                            }
                        }
                    }
                }

                // Adds the gfx resource list of each profession, 0 to 5, from ClientConfig.
                for (int i = 0; i < 6; i++)
                {
                    List<string> mGfxResByProf = null;
                    mGfxResByProf = Bean<ClientConfig>.Instance.GetGfxResByProf(i);
                    if (mGfxResByProf == null)
                    {
                        // A null list ends the whole loop, so the professions after the first
                        // missing one are not read either.
                        break;
                    }

                    for (int index = 0; index < mGfxResByProf.Count; index++)
                    {
                        string file = mGfxResByProf[index];

                        if (!mGameObjet.ContainsKey(file))
                        {
                            mGameObjet.Add(file, "GfxResByProf");
                        }
                    }
                }

                // The Lua function returns an object array. Each element is a comma-separated
                // string, and every part of it becomes a prefab name tagged illusion.
                object[] inleLayoutObjectArray = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetPerfabillusionName");

                // The foreach casts each element to string. A non-string element throws
                // InvalidCastException, and ReadGameObject stops there.
                foreach (string item in inleLayoutObjectArray)
                {
                    string[] info;
                    info = item.Split(',');

                    for (int i = 0; i < info.Length; i++)
                    {

                        if (!mGameObjet.ContainsKey(info[i]))
                        {
                            mGameObjet.Add(info[i], "illusion");
                        }
                    }

                }

                // Ids are read from 1..Count. A missing id makes getCutsceneCfgById return
                // null, and that id is skipped.
                for (int i = 1; i <= DataContainer.Instance.getCutsceneCfgTable().Count; i++)
                {
                    CutsceneCfg tableData = DataContainer.Instance.getCutsceneCfgById(i);
                    if (tableData == null)
                    {
                        continue;
                    }


                    // Each cutscene adds its id to mCutscene for CutSceneCheck and its name to
                    // mGameObjet for the prefab checks.
                    if (!mCutscene.ContainsKey(tableData.id))
                    {
                        mCutscene.Add(tableData.id, "CutsceneCfg");
                    }

                    if (!mGameObjet.ContainsKey(tableData.name))
                    {
                        mGameObjet.Add(tableData.name, "CutsceneCfg");
                    }
                }

                // Both skeleton files of each profession, 0 to 5, are added. SkeletonFiles is
                // indexed as [profession][0 or 1].
                for (int i = 0; i < 6; i++)
                {
                    string file = PlayerUtil.SkeletonFiles[i][0];

                    if (!mGameObjet.ContainsKey(file))
                    {
                        mGameObjet.Add(file, "PlayerUtil.SkeletonFiles");
                    }

                    file = PlayerUtil.SkeletonFiles[i][1];
                    if (!mGameObjet.ContainsKey(file))
                    {
                        mGameObjet.Add(file, "PlayerUtil.SkeletonFiles");
                    }
                }

                // The int counter runs from 1 to Count, whatever the table size.
                for (int i = 1; i <= DataContainer.Instance.getEffectGfxCfgTable().Count; ++i)
                {
                    EffectGfxCfg effectGfxCfg = DataContainer.Instance.getEffectGfxCfgById(i+1);
                    if (effectGfxCfg != null)
                    {
                        string gfx = effectGfxCfg.gfx;
                        if (!mGameObjet.ContainsKey(gfx))
                        {
                            mGameObjet.Add(gfx, "EffectGfxCfg.gfx");
                        }
                    }
                }

                // This Lua list and the ones after it are read the same way: each element is cast
                // to string and added under its own source tag, and a non-string element throws at
                // the cast.
                object[] sys_monsterObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.Getsys_monsterName");

                for (int i = 0; i < sys_monsterObject.Length; i++)
                {
                    if (!mGameObjet.ContainsKey((string)sys_monsterObject[i]))
                    {
                        mGameObjet.Add((string)sys_monsterObject[i], "sys_monster");
                    }
                }

                object[] MountObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetMountName");

                for (int i = 0; i < MountObject.Length; i++)
                {
                    if (!mGameObjet.ContainsKey((string)MountObject[i]))
                    {
                        mGameObjet.Add((string)MountObject[i], "Mount");
                    }
                }

                object[] transmit_boxObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetTransmit_Box");

                for (int i = 0; i < transmit_boxObject.Length; i++)
                {
                    if (!mGameObjet.ContainsKey((string)transmit_boxObject[i]))
                    {
                        mGameObjet.Add((string)transmit_boxObject[i], "transmit_box");
                    }
                }


                object[] trends_itemObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetTrends_item");

                for (int i = 0; i < trends_itemObject.Length; i++)
                {
                    if (!mGameObjet.ContainsKey((string)trends_itemObject[i]))
                    {
                        mGameObjet.Add((string)trends_itemObject[i], "trends_item");
                    }
                }

                object[] mineObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetMine");

                for (int i = 0; i < mineObject.Length; i++)
                {

                    if (!mGameObjet.ContainsKey((string)mineObject[i]))
                    {

                        mGameObjet.Add((string)mineObject[i], "mine");

                    }
                }

                object[] career_changeObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetCareer_Change");

                for (int i = 0; i < career_changeObject.Length; i++)
                {

                    if (!mGameObjet.ContainsKey((string)career_changeObject[i]))
                    {
                        mGameObjet.Add((string)career_changeObject[i], "career_change");
                    }
                }

                // Default skins for professions 0 to 5, male then female, are gathered first: 12
                // entries. They are then added to mSkinGameObject with duplicates dropped.
                List<string> skinIllusion = new List<string>();

                // Every default skin lookup below uses the EquipShowSkinMap entry at key 1.
                CHARACTER_SKIN skinTable = PlayerUtil.EquipShowSkinMap[1];
                for (int prof = 0; prof < 6; prof++)
                {
                    Illusion inleLayout = new Illusion();

                    inleLayout.man_equ_avator = PlayerUtil.GetDefaultSkin((PROFESSION)prof, PLAYER_GENDER.GENDER_MALE, skinTable);
                    inleLayout.woman_equ_avator = PlayerUtil.GetDefaultSkin((PROFESSION)prof, PLAYER_GENDER.GENDER_FEMALE, skinTable);

                    skinIllusion.Add(inleLayout.man_equ_avator);
                    skinIllusion.Add(inleLayout.woman_equ_avator);
                }

                for (int i = 0; i < skinIllusion.Count; i++)
                {
                    if (!mSkinGameObject.ContainsKey(skinIllusion[i]))
                    {
                        mSkinGameObject.Add(skinIllusion[i], "PlayerUtil.EquipShowSkinMap");
                    }
                }
            }

        }

        private bool isLoadScene = false;
        /// <summary>
        /// Adds the skin names returned by the Lua function to mSkinGameObject once per instance.
        /// Its flag is separate from the one ReadGameObject uses.
        /// </summary>
        public void LoadSkinGameObject()
        {
            if (!isLoadSkinGameObject)
            {
                isLoadSkinGameObject = true;
                object[] sys_monsterObject = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetSkinillusionName");

                for (int i = 0; i < sys_monsterObject.Length; i++)
                {
                    if (!mSkinGameObject.ContainsKey((string)sys_monsterObject[i]))
                    {
                        mSkinGameObject.Add((string)sys_monsterObject[i], "illusion");
                    }
                }
            }
        }

        /// <summary>
        /// Builds sceneName once: the fixed role-list scene first, then the map_resources of each
        /// SceneCfg that has a map_name. Dictionary.Add throws on a repeated key, so the first Add
        /// relies on the flag to keep this from running twice.
        /// </summary>
        public void LoadScene()
        {
            if (!isLoadScene)
            {
                isLoadScene = true;

                sceneName.Add("scene_rolelist", "");

                foreach (SceneCfg item in DataContainer.Instance.DicSceneCfg.Values)
                {
                    if (item != null && !string.IsNullOrEmpty(item.map_name))
                    {
                        // The config is looked up again by id, and its map_resources, not its
                        // map_name, becomes the key. Repeats across scenes are skipped.
                        SceneCfg tableData2 = DataContainer.Instance != null ? DataContainer.Instance.getSceneCfgById(item.id) : null;
                        if (!sceneName.ContainsKey(tableData2.map_resources))
                        {
                            sceneName.Add(tableData2.map_resources, "");
                        }
                    }
                }
            }
        }
         
 

        /// <summary>
        /// Does the loading and inspection for the checks, writing straight into the logout list it
        /// is given. LoadUIGameObject, LoadGameObject, LoadSkinGameObject and the Check methods
        /// append the end marker when isLast is set, on both the success and the failure branch.
        /// </summary>
        private class ResourcesCheck
        {
            /// <summary>
            /// Last loaded object. Each loader copies its local result here once its own load ends,
            /// then inspects it and destroys it.
            /// </summary>
            private GameObject mPateTop;
            /// <summary>
            /// Set while a LoadUIGameObject enumerator is running. It is reset both at the normal
            /// end and in finally.
            /// </summary>
            public bool isLoadUI = false;
            public bool isLoadSkin = false;
            /// <summary>
            /// Loads one cutscene through a CutsceneMan that is created on first use and shared by
            /// all later calls. Nothing is written to logout here.
            /// </summary>
            public IEnumerator LoadCutScene(int id,List<string> logout,bool isLast)
            {
                if (mCutsceneMan == null)
                {
                    mCutsceneMan = new CutsceneMan();
                }
                // An id of -1 is skipped entirely.
                if (id != -1)
                {

                    mCutsceneMan.LoadCutScene(id, false);
                    // Yields one frame at a time until the cutscene reports loaded. If it never
                    // loads, this enumerator never finishes.
                    while (!mCutsceneMan.IsLoaded(id))
                    {
                        yield return null;
                    }


                    while (mCutsceneMan.IsLoaded(id))
                    {
                        mCutsceneMan.Dispose();
                    }

                    while (mCutsceneMan.IsLoaded(id) && isLast)
                    {
                        mCutsceneMan.Destroy();
                    }
                }
            }

            /// <summary>
            /// Loads one UI prefab and checks the main texture of every sprite's atlas: platform
            /// format, mipmaps, size up to 2048, square shape and power-of-two sides. The format
            /// message is added only once per texture name and format. The other checks add a line
            /// each time a sprite using that atlas is visited.
            /// </summary>
            public IEnumerator LoadUIGameObject(string file, List<string> logout, bool isLast)
            {
                try
                {
                    isLoadUI = true;
                    // Several UI loads run at once, so the loaded object is kept in a local and
                    // copied to mPateTop only after this load ends.
                    GameObject loadedObj = null;
                    yield return Bean<ResourceMan>.Instance.LoadUIGameObj(file, (GameObject obj) => { loadedObj = obj; }, false);
                    mPateTop = loadedObj;

                    if (mPateTop)
                    {
                        // GetComponentsInChildren also returns components on the root. A prefab
                        // with no sprites is only destroyed, and no texture line is written for
                        // it.
                        UISprite[] uisprite = mPateTop.GetComponentsInChildren<UISprite>();

                        if (uisprite.Length > 0)
                        {
                            for (int j = 0; j < uisprite.Length; j++)
                            {
                                UIAtlas atlas = uisprite[j].atlas;

                                if (atlas != null)
                                {
                                    // The as-cast returns null for a missing main texture or one
                                    // that is not a Texture2D, and that sprite is skipped.
                                    Texture2D mCurrentTexture = atlas.spriteMaterial.mainTexture as Texture2D;
                                    if (mCurrentTexture == null)
                                    {
                                        continue;
                                    }

                                    // The expected compression depends on PlatformInfo.Platform:
                                    // PC expects DXT5 or DXT1, Android expects ETC_RGB4, and
                                    // iPhone expects PVRTC_RGB4 or PVRTC_RGBA4. Any other platform
                                    // value skips the format check but still runs the checks
                                    // below.
                                    if (PlatformInfo.Platform == Platform.PC)
                                    {
                                        if (mCurrentTexture.format != TextureFormat.DXT5 &&
                                            mCurrentTexture.format != TextureFormat.DXT1)
                                        {
                                            // Many sprites share one atlas, so the Contains test
                                            // keeps the format message from repeating for each
                                            // sprite.
                                            if (!logout.Contains(string.Format("PC端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format)))
                                            {
                                                logout.Add(string.Format("PC端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format));
                                            }
                                        }
                                    }
                                    else if (PlatformInfo.Platform == Platform.ANDROID)
                                    {
                                        if (mCurrentTexture.format != TextureFormat.ETC_RGB4)
                                        {
                                            if (!logout.Contains(string.Format("Android端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format)))
                                            {
                                                logout.Add(string.Format("Android端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format));
                                            }
                                        }
                                    }
                                    else if (PlatformInfo.Platform == Platform.IPHONE)
                                    {
                                        if (mCurrentTexture.format != TextureFormat.PVRTC_RGB4 &&
                                            mCurrentTexture.format != TextureFormat.PVRTC_RGBA4)
                                        {
                                            if (!logout.Contains(string.Format("IOS端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format)))
                                            {
                                                logout.Add(string.Format("IOS端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format));
                                            }
                                        }
                                    }

                                    // mipmapCount is 1 when a texture has no mip chain, so any
                                    // larger value is reported.
                                    if (mCurrentTexture.mipmapCount > 1)
                                    {
                                        logout.Add(string.Format("Texture {0} MipMap is open, MipMap is {1}", mCurrentTexture.name, mCurrentTexture.mipmapCount));
                                    }

                                    // The test is strictly greater than 2048, so a 2048 texture
                                    // passes here. CheckTexture and LoadScene use >= and report
                                    // it.
                                    if (mCurrentTexture.height > 2048)
                                    {
                                        logout.Add(string.Format("Texture {0} 高度：{1}", mCurrentTexture.name, mCurrentTexture.height));
                                    }

                                    if (mCurrentTexture.width > 2048)
                                    {
                                        logout.Add(string.Format("Texture {0} 宽度：{1}", mCurrentTexture.name, mCurrentTexture.width));
                                    }

                                    if (mCurrentTexture.width != mCurrentTexture.height)
                                    {
                                        logout.Add(string.Format("Texture {0} 宽和高不相同, 宽度：{1}, 高度：{2}", mCurrentTexture.name, mCurrentTexture.width, mCurrentTexture.height));
                                    }

                                    // fun tests for a power of two: a 1024-wide texture passes,
                                    // and a 1000-wide one is reported.
                                    if (!fun(mCurrentTexture.width))
                                    {
                                        logout.Add(string.Format("Texture {0} 宽度不是2的平方, 宽度：{1}", mCurrentTexture.name, mCurrentTexture.width));
                                    }
                                    if (!fun(mCurrentTexture.height))
                                    {
                                        logout.Add(string.Format("Texture {0} 高度不是2的平方, 高度：{1}", mCurrentTexture.name, mCurrentTexture.height));
                                    }
                                }
                            }
                        }

                        // The loaded copy is destroyed once it has been inspected; Unity carries
                        // out the destruction at the end of the frame.
                        GameObject.Destroy(mPateTop);

                        if (isLast)
                        {
                            logout.Add("检查结束");
                        }
                    }
                    else
                    {
                        // A null or destroyed result counts as a load failure. The end marker is
                        // still added if this is the last name.
                        logout.Add(string.Format("UI文件 {0} 加载失败", file));

                        if (isLast)
                        {
                            logout.Add("检查结束");
                        }
                    }

                    isLoadUI = false;
                }
                finally
                {
                    // Also clears the flag when the iterator is disposed early or when an
                    // exception escapes the inspection.
                    isLoadUI = false;
                }
            }

            public bool isLoad = false;
            /// <summary>
            /// Loads one prefab, reads its animation events into mGameObjectOne, and destroys it
            /// unless isDestroy is true. On failure it logs the name with its source tag. No
            /// texture, mesh or shader checks are done here.
            /// </summary>
            public IEnumerator LoadGameObject(string file, string table,List<string> logout, bool isLast,bool isDestroy = false)
            {
                try
                {
                    isLoad = true;
                    // Several LoadGameObject coroutines run at once, so the loaded object is kept
                    // in a local and copied to mPateTop only after this load ends.
                    GameObject loadedObj = null;
                    yield return Bean<ResourceMan>.Instance.LoadGameObj(file, (GameObject obj) => { loadedObj = obj; });
                    mPateTop = loadedObj;

                    if (mPateTop)
                    {
                        // Only the first CharacterAnimEventContainer found is read. A prefab
                        // without one adds nothing.
                        CharacterAnimEventContainer anim = mPateTop.GetComponentInChildren<CharacterAnimEventContainer>();

                        ReadAnimationEvent(anim);

                        // With isDestroy true the object is left alive. Every call in the checks
                        // above uses the default, false.
                        if (!isDestroy)
                        {
                            GameObject.Destroy(mPateTop);
                        }

                        if (isLast)
                        {
                            logout.Add("检查结束");
                        }
                    }
                    else
                    {
                        // The source tag from mGameObjet or mGameObjectOne is included, so the
                        // failing name can be traced to where it was listed.
                        logout.Add(string.Format("perfab文件 {0} 加载失败，来源 {1}", file,table));

                        if (isLast)
                        {
                            logout.Add("检查结束");
                        }
                    }

                    isLoad = false;
                }
                finally
                {
                    isLoad = false;
                }
            }

            /// <summary>
            /// Loads one skin through ResourceMan.LoadSkin and destroys whatever object came back,
            /// on both paths. The bone array is only tested for null and is not inspected.
            /// </summary>
            public IEnumerator LoadSkinGameObject(string file, string table, List<string> logout, bool isLast)
            {
                string[] content = null;
                // A load only counts as successful when both the object and the bone list come
                // back. The object is kept in a local until this load ends, as other skin loads
                // run at once.
                GameObject loadedObj = null;
                yield return Bean<ResourceMan>.Instance.LoadSkin(file, (GameObject obj, string[] bones) => { loadedObj = obj; content = bones; });
                mPateTop = loadedObj;

                if (mPateTop && content != null)
                {
                    GameObject.Destroy(mPateTop);
                    
                    if (isLast)
                    {
                        logout.Add("检查结束");
                    }
                }
                else
                {
                    // When an object comes back without bones, the object is still destroyed
                    // before the failure is logged.
                    if (mPateTop != null)
                    {
                        GameObject.Destroy(mPateTop);
                    }

                    logout.Add(string.Format("皮肤文件 {0} 加载失败，来源 {1}", file, table));

                    if (isLast)
                    {
                        logout.Add("检查结束");
                    }
                }
            }

            /// <summary>
            /// Loads a scene through SceneLoader, then inspects every SkinnedMeshRenderer present
            /// afterwards: readable meshes, shaders against ResourceMan.DicShaders, and texture
            /// format, mipmaps, size, shape and readability. The scan runs even when loading
            /// failed; the failure line with its Result is appended after it.
            /// </summary>
            public IEnumerator LoadScene(string sceneName, List<string> logout)
            {
                Result res = Result.None;
                yield return Bean<SceneLoader>.Instance.Load(sceneName, (Result o) => { res = o; });

                // FindObjectsOfType returns matching active objects from every loaded scene, so
                // renderers outside the new scene are checked too.
                SkinnedMeshRenderer[] skinMesh = Transform.FindObjectsOfType<SkinnedMeshRenderer>();

                if (skinMesh.Length > 0)
                {
                    for (int i = 0; i < skinMesh.Length; i++)
                    {

                        // A mesh that is still readable from script is reported, once per
                        // renderer.
                        if (skinMesh[i].sharedMesh.isReadable != false)
                        {
                            logout.Add(string.Format("Mesh {0} 是可读写的", skinMesh[i].sharedMesh.name));
                        }

                        bool isShader = false;
                        // A shader counts as under Global only when DicShaders holds its name and
                        // the stored Shader is the very same object. A same-named shader object
                        // with a different instance id is reported.
                        int skinShaderID = skinMesh[i].sharedMaterial.shader.GetInstanceID();
                        foreach (var item in Bean<ResourceMan>.Instance.DicShaders)
                        {
                            if (item.Key == skinMesh[i].sharedMaterial.shader.name)
                            {
                                isShader = true;

                                Shader globalShader = Bean<ResourceMan>.Instance.DicShaders[skinMesh[i].sharedMaterial.shader.name];

                                // A name mapped to a null or destroyed shader ends the search with
                                // isShader already true, so nothing is logged for it.
                                if (!globalShader)
                                {
                                    break;
                                }

                                int shaderID = globalShader.GetInstanceID();



                                if (skinShaderID != shaderID)
                                {
                                    logout.Add(string.Format("Shader {0} 不在Global下", skinMesh[i].sharedMaterial.shader.name));
                                }

                                break;
                            }
                        }

                        // A name missing from DicShaders is logged with the same message as an
                        // instance mismatch. This scan does not deduplicate, so each renderer
                        // using that shader adds a line.
                        if (!isShader)
                        {
                            logout.Add(string.Format("Shader {0} 不在Global下", skinMesh[i].sharedMaterial.shader.name));
                        }

                        for (int j = 0; j < skinMesh[i].sharedMaterials.Length; j++)
                        {
                            Texture2D mCurrentTexture = skinMesh[i].sharedMaterials[j].mainTexture as Texture2D;
                            if (mCurrentTexture == null)
                            {
                                continue;
                            }

                            // Unlike CheckTexture and LoadUIGameObject, the allowed formats here
                            // do not depend on the platform: ETC2_RGB, ETC2_RGBA1, ETC2_RGBA8 or
                            // RGBA32.
                            if (mCurrentTexture.format != TextureFormat.ETC2_RGB &&
                                mCurrentTexture.format != TextureFormat.ETC2_RGBA1 &&
                                mCurrentTexture.format != TextureFormat.ETC2_RGBA8 &&
                                mCurrentTexture.format != TextureFormat.RGBA32)
                            {
                                logout.Add(string.Format("Texture {0} Format 是 {1}格式", mCurrentTexture.name, mCurrentTexture.format));


                            }

                            if (mCurrentTexture.mipmapCount > 1)
                            {
                                logout.Add(string.Format("Texture {0} MipMap is open, MipMap is {1}", mCurrentTexture.name, mCurrentTexture.mipmapCount));
                            }

                            if (mCurrentTexture.height >= 2048)
                            {
                                logout.Add(string.Format("Texture {0} 高度： {1}", mCurrentTexture.name, mCurrentTexture.height));
                            }

                            if (mCurrentTexture.width >= 2048)
                            {
                                logout.Add(string.Format("Texture {0} 宽度： {1}", mCurrentTexture.name, mCurrentTexture.width));
                            }

                            if (mCurrentTexture.width != mCurrentTexture.height)
                            {
                                logout.Add(string.Format("Texture {0} 宽和高不相同, 宽度：{1}, 高度：{2}", mCurrentTexture.name, mCurrentTexture.width, mCurrentTexture.height));
                            }

                            if (!fun(mCurrentTexture.width))
                            {
                                logout.Add(string.Format("Texture {0} 宽度不是2的平方, 宽度：{1}", mCurrentTexture.name, mCurrentTexture.width));
                            }
                            if (!fun(mCurrentTexture.height))
                            {
                                logout.Add(string.Format("Texture {0} 高度不是2的平方, 高度：{1}", mCurrentTexture.name, mCurrentTexture.height));
                            }

                            // Used here as the readable-texture test. GetPixels throws on a
                            // texture that is not readable; that texture is then not reported.
                            try
                            {
                                if (mCurrentTexture.GetPixels() != null)
                                {
                                    logout.Add(string.Format("Texture {0} 是可读写的", mCurrentTexture.name));
                                }
                            }
                            catch (UnityException)
                            {
                            }
                        }
                    }
                }

                // res starts as Result.None. If the callback never sets it, the scene is reported
                // as failed with None.
                if (res != Result.Success)
                {
                    logout.Add(string.Format("场景加载失败: {0} {1}", sceneName, res));
                }
            }

            /// <summary>
            /// Created on first use by LoadCutScene and kept for every later cutscene load of this
            /// instance.
            /// </summary>
            CutsceneMan mCutsceneMan;

            /// <summary>
            /// Collects effect prefab names from an animation event container. For each parameter
            /// index below mParamDatabase.Count, it reads the effect, on-ground and on-hit prefab
            /// paths, and adds each non-empty path's file name to mGameObjectOne, tagged with the
            /// field it came from. A null container adds nothing.
            /// </summary>
            private void ReadAnimationEvent(CharacterAnimEventContainer anim)
            {
                if (anim != null)
                {
                    for (int i = 0; i < anim.mDataBase.mParamDatabase.Count; i++)
                    {
                        AnimEventParam animEventParam = anim.GetEventParameter(i);

                        string mEffectPrefabPath = animEventParam.mEffectPrefabPath;

                        if (!string.IsNullOrEmpty(mEffectPrefabPath))
                        {
                            // Directory and extension are stripped: "fx/hit/name.prefab" becomes
                            // "name", which EffCheck later loads by name.
                            string tempStr = System.IO.Path.GetFileNameWithoutExtension(mEffectPrefabPath);

                            if (!string.IsNullOrEmpty(tempStr))
                            {
                                if (!mGameObjectOne.ContainsKey(tempStr))
                                {
                                    mGameObjectOne.Add(tempStr, "mEffectPrefabPath");
                                }
                            }

                        }

                        string mEffectOnGroundPrefabPath = animEventParam.mEffectOnGroundPrefabPath;
                        if (!string.IsNullOrEmpty(mEffectOnGroundPrefabPath))
                        {
                            string tempStr = System.IO.Path.GetFileNameWithoutExtension(mEffectOnGroundPrefabPath);
                            if (!string.IsNullOrEmpty(tempStr))
                            {
                                if (!mGameObjectOne.ContainsKey(tempStr))
                                {
                                    mGameObjectOne.Add(tempStr, "mEffectOnGroundPrefabPath");
                                }
                            }
                        }

                        string mEffectOnHitPrefabPath = animEventParam.mEffectOnHitPrefabPath;
                        if (!string.IsNullOrEmpty(mEffectOnHitPrefabPath))
                        {
                            string tempStr = System.IO.Path.GetFileNameWithoutExtension(mEffectOnHitPrefabPath);

                            if (!string.IsNullOrEmpty(tempStr))
                            {
                                if (!mGameObjectOne.ContainsKey(tempStr))
                                {
                                    mGameObjectOne.Add(tempStr, "mEffectOnHitPrefabPath");
                                }
                            }

                        }

                    }
                }
            }
            /// <summary>
            /// Effect prefab names found by ReadAnimationEvent, each keyed by file name with the
            /// path field as its source tag. EffCheck and MeshCheck read it. Nothing here clears
            /// it, so names build up over repeated PerfabCheck runs.
            /// </summary>
            public Dictionary<string, string> mGameObjectOne = new Dictionary<string, string>();
            /// <summary>
            /// Loads, destroys and reports failures the same way as LoadGameObject, but skips
            /// ReadAnimationEvent, and its callback writes straight into mPateTop.
            /// </summary>
            private IEnumerator LoadAnimationEvent(string file, string table, List<string> logout, bool isLast, bool isDestroy = false)
            {
                try
                {
                    isLoad = true;
                    yield return Bean<ResourceMan>.Instance.LoadGameObj(file, (GameObject obj) => { mPateTop = obj; });

                    if (mPateTop)
                    {
                        if (!isDestroy)
                        {
                            GameObject.Destroy(mPateTop);
                        }

                        if (isLast)
                        {
                            logout.Add("检查结束");
                        }
                    }
                    else
                    {
                        logout.Add(string.Format("perfab文件 {0} 加载失败，来源 {1}", file, table));

                        if (isLast)
                        {
                            logout.Add("检查结束");
                        }
                    }

                    isLoad = false;
                }
                finally
                {
                    isLoad = false;
                }
            }

            /// <summary>
            /// Marks the prefab and its dependencies for loading, waits on ResourceMan.WaitRes,
            /// then clones one copy and destroys it. A failed clone logs a warning through LogMan.
            /// If the bundle is not loaded, nothing is reported. The finally block releases the
            /// allocation with MarkDelloc.
            /// </summary>
            public IEnumerator LoadDlgUI(string file)
            {
                try
                {
                    Bean<ResourceMan>.Instance.MarkAllocDependent(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    Bean<ResourceMan>.Instance.MarkAlloc(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    

                    yield return Bean<ResourceMan>.Instance.WaitRes(file, true);

                    if (Bean<BundleLoader>.Instance.IsLoaded(file))
                    {
                        GameObject go = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(file);
                        if(go)
                        {
                            GameObject.Destroy(go);
                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Warning, "ArtResourcesEditor Open fail UIGameObjectLoad {0} is Fail", file);
                        }
                    }
                }
                finally
                {
                    Bean<ResourceMan>.Instance.MarkDelloc(file, true);
                }
            }

            /// <summary>
            /// Power-of-two test: v &amp; (v - 1) clears the lowest set bit, so the result is zero
            /// only when exactly one bit is set. 1024 &amp; 1023 is 0 and passes; 1000 &amp; 999 is
            /// 992 and fails. The v &gt; 0 test rejects 0, which the bit test alone would pass, and
            /// negative values.
            /// </summary>
            private bool fun(int v)
            {
                bool isPower2 = false;

                if (v > 0 && ((v & (v - 1)) == 0))
                {
                    isPower2 = true;
                }

                return isPower2;
            }

            /// <summary>
            /// Checks the skinned meshes of one prefab for readability. It marks the dependency and
            /// the prefab, waits only if the bundle is not loaded yet, loads all assets of the
            /// bundle and inspects the first one. The finally block releases the prefab and posts
            /// the end marker, so the marker also appears when loading throws.
            /// </summary>
            public IEnumerator CheckMesh(string prefabFile, string dependFile, List<string> logout, bool isLast)
            {
                try
                {
                    Bean<ResourceMan>.Instance.MarkAllocDependent(dependFile, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    Bean<ResourceMan>.Instance.MarkAlloc(prefabFile, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
               
                    

                    // A bundle already loaded by an earlier check is used without waiting.
                    if (!Bean<BundleLoader>.Instance.IsLoaded(prefabFile))
                    {
                        yield return Bean<ResourceMan>.Instance.WaitRes(prefabFile, false);
                    }

                    AssetBundle mAssetBundle = Bean<BundleLoader>.Instance.Get(prefabFile);
                    // A missing bundle produces no message; only the finally block runs.
                    if (mAssetBundle != null)
                    {
                        AssetBundleRequest loadReq = mAssetBundle.LoadAllAssetsAsync();

                        yield return loadReq;

                        // Only allAssets[0] is inspected, and only if it is a GameObject. An empty
                        // bundle throws IndexOutOfRangeException here, and the finally block still
                        // releases the allocation.
                        GameObject go = loadReq.allAssets[0] as GameObject;
                        if (go != null)
                        {
                            SkinnedMeshRenderer[] skinMesh = go.GetComponentsInChildren<SkinnedMeshRenderer>();

                            if (skinMesh.Length > 0)
                            {
                                for (int i = 0; i < skinMesh.Length; i++)
                                {

                                    // Reported once per renderer, so a mesh shared by several
                                    // renderers is listed more than once.
                                    if (skinMesh[i].sharedMesh.isReadable != false)
                                    {
                                        logout.Add(string.Format("Mesh {0} 是可读写的", skinMesh[i].sharedMesh.name));
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs after the inspection, after an exception, or when the iterator is
                    // disposed, so the end marker for the last name is still written.
                    Bean<ResourceMan>.Instance.MarkDelloc(prefabFile, true);

                    if (isLast)
                    {
                        logout.Add("检查结束");
                    }
                }
            }

            /// <summary>
            /// Uses the same load path as CheckMesh, but compares each renderer's shader with
            /// ResourceMan.DicShaders, first by name and then by instance id. The message for each
            /// shader name is deduplicated across the whole logout list.
            /// </summary>
            public IEnumerator CheckShader(string prefabFile, string dependFile, List<string> logout, bool isLast)
            {
                try
                {
                    Bean<ResourceMan>.Instance.MarkAllocDependent(dependFile, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    Bean<ResourceMan>.Instance.MarkAlloc(prefabFile, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);                   

                    if (!Bean<BundleLoader>.Instance.IsLoaded(prefabFile))
                    {
                        yield return Bean<ResourceMan>.Instance.WaitRes(prefabFile, false);
                    }

                    AssetBundle mAssetBundle = Bean<BundleLoader>.Instance.Get(prefabFile);
                    if (mAssetBundle != null)
                    {
                        AssetBundleRequest loadReq = mAssetBundle.LoadAllAssetsAsync();

                        yield return loadReq;

                        GameObject go = loadReq.allAssets[0] as GameObject;
                        if (go != null)
                        {
                            SkinnedMeshRenderer[] skinMesh = go.GetComponentsInChildren<SkinnedMeshRenderer>();

                            if (skinMesh.Length > 0)
                            {
                                for (int i = 0; i < skinMesh.Length; i++)
                                {

                                    bool isShader = false;
                                    int skinShaderID = skinMesh[i].sharedMaterial.shader.GetInstanceID();

                                // Walks the dictionary until a key equals the shader name, then
                                // reads the stored Shader by that key.
                                foreach (var item in Bean<ResourceMan>.Instance.DicShaders)
                                {
                                        if (item.Key == skinMesh[i].sharedMaterial.shader.name)
                                        {
                                            isShader = true;

                                            Shader globalShader = Bean<ResourceMan>.Instance.DicShaders[skinMesh[i].sharedMaterial.shader.name];

                                            // A name mapped to a null or destroyed shader stops
                                            // the search with isShader already true, so no line is
                                            // written for it.
                                            if (!globalShader)
                                            {
                                                break;
                                            }

                                            int shaderID = globalShader.GetInstanceID();

                                            if (skinShaderID != shaderID)
                                            {
                                                // Contains keeps a single line per shader name, even
                                                // when many renderers, or other prefabs in the same
                                                // check, use that shader.
                                                if (!logout.Contains(string.Format("Shader {0} 不在Global下", skinMesh[i].sharedMaterial.shader.name)))
                                                {
                                                    logout.Add(string.Format("Shader {0} 不在Global下", skinMesh[i].sharedMaterial.shader.name));
                                                }
                                            }

                                            break;
                                        }
                                    }

                                    if (!isShader)
                                    {
                                        if (!logout.Contains(string.Format("Shader {0} 不在Global下", skinMesh[i].sharedMaterial.shader.name)))
                                        {
                                            logout.Add(string.Format("Shader {0} 不在Global下", skinMesh[i].sharedMaterial.shader.name));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Bean<ResourceMan>.Instance.MarkDelloc(prefabFile, true);

                    if (isLast)
                    {
                        logout.Add("检查结束");
                    }
                }
            }

            /// <summary>
            /// Uses the same load path as CheckMesh, then checks the main texture of every shared
            /// material of every skinned renderer: platform format, mipmaps, size of 2048 or more,
            /// non-square shape, non-power-of-two sides and readability. None of these lines is
            /// deduplicated.
            /// </summary>
            public IEnumerator CheckTexture(string prefabFile, string dependFile, List<string> logout, bool isLast)
            {
                try
                {
                    Bean<ResourceMan>.Instance.MarkAllocDependent(dependFile, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    Bean<ResourceMan>.Instance.MarkAlloc(prefabFile, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);                    

                    if (!Bean<BundleLoader>.Instance.IsLoaded(prefabFile))
                    {
                        yield return Bean<ResourceMan>.Instance.WaitRes(prefabFile, false);
                    }

                    AssetBundle mAssetBundle = Bean<BundleLoader>.Instance.Get(prefabFile);
                    if (mAssetBundle != null)
                    {
                        AssetBundleRequest loadReq = mAssetBundle.LoadAllAssetsAsync();

                        yield return loadReq;

                        GameObject go = loadReq.allAssets[0] as GameObject;
                        if (go != null)
                        {
                            SkinnedMeshRenderer[] skinMesh = go.GetComponentsInChildren<SkinnedMeshRenderer>();

                            if (skinMesh.Length > 0)
                            {
                                for (int i = 0; i < skinMesh.Length; i++)
                                {
                                    for (int j = 0; j < skinMesh[i].sharedMaterials.Length; j++)
                                    {
                                        Texture2D mCurrentTexture = skinMesh[i].sharedMaterials[j].mainTexture as Texture2D;
                                        if (mCurrentTexture == null)
                                        {
                                            continue;
                                        }

                                        // Same platform rule as LoadUIGameObject; any other
                                        // platform value skips only the format check.
                                        if (PlatformInfo.Platform == Platform.PC)
                                        {
                                            if (mCurrentTexture.format != TextureFormat.DXT5 &&
                                                mCurrentTexture.format != TextureFormat.DXT1)
                                            {
                                                logout.Add(string.Format("PC端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format));
                                            }
                                        }
                                        else if (PlatformInfo.Platform == Platform.ANDROID)
                                        {
                                            if (mCurrentTexture.format != TextureFormat.ETC_RGB4)
                                            {
                                                logout.Add(string.Format("Android端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format));
                                            }
                                        }
                                        else if (PlatformInfo.Platform == Platform.IPHONE)
                                        {
                                            if (mCurrentTexture.format != TextureFormat.PVRTC_RGB4 &&
                                                mCurrentTexture.format != TextureFormat.PVRTC_RGBA4)
                                            {
                                                logout.Add(string.Format("IOS端 Texture {0} 格式错误， 当前是{1}格式", mCurrentTexture.name, mCurrentTexture.format));
                                            }
                                        }

                                        if (mCurrentTexture.mipmapCount > 1)
                                        {
                                            logout.Add(string.Format("Texture {0} MipMap is open, MipMap is {1}", mCurrentTexture.name, mCurrentTexture.mipmapCount));
                                        }

                                        // 2048 itself is reported here because the test is >=. A
                                        // 2048 x 2048 texture therefore produces both a height
                                        // line and a width line.
                                        if (mCurrentTexture.height >= 2048)
                                        {
                                            logout.Add(string.Format("Texture {0} 高度：{1}", mCurrentTexture.name, mCurrentTexture.height));
                                        }

                                        if (mCurrentTexture.width >= 2048)
                                        {
                                            logout.Add(string.Format("Texture {0} 宽度：{1}", mCurrentTexture.name, mCurrentTexture.width));
                                        }

                                        if (mCurrentTexture.width != mCurrentTexture.height)
                                        {
                                            logout.Add(string.Format("Texture {0} 宽和高不相同, 宽度：{1}, 高度：{2}", mCurrentTexture.name, mCurrentTexture.width, mCurrentTexture.height));
                                        }

                                        if (!shaderfun(mCurrentTexture.width))
                                        {
                                            logout.Add(string.Format("Texture {0} 宽度不是2的平方, 宽度：{1}", mCurrentTexture.name, mCurrentTexture.width));
                                        }
                                        if (!shaderfun(mCurrentTexture.height))
                                        {
                                            logout.Add(string.Format("Texture {0} 高度不是2的平方, 高度：{1}", mCurrentTexture.name, mCurrentTexture.height));
                                        }

                                        // A texture whose pixels can be read is reported. A
                                        // UnityException from GetPixels is caught, so the
                                        // remaining materials are still checked.
                                        try
                                        {
                                            if (mCurrentTexture.GetPixels() != null)
                                            {
                                                logout.Add(string.Format("Texture {0} 是可读写的", mCurrentTexture.name));
                                            }
                                        }
                                        catch (UnityException)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Bean<ResourceMan>.Instance.MarkDelloc(prefabFile, true);

                    if (isLast)
                    {
                        logout.Add("检查结束");
                    }
                }
            }

            /// <summary>
            /// Same power-of-two test as fun, used by CheckTexture: 512 passes, while 0 and 600
            /// fail.
            /// </summary>
            private bool shaderfun(int v)
            {
                bool isPower2 = false;

                if (v > 0 && ((v & (v - 1)) == 0))
                {
                    isPower2 = true;
                }

                return isPower2;
            }
        }
    }
}
