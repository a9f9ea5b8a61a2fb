/*
 * Exposes static entry points, taking only numbers, bools, strings and string arrays, that pass
 * configuration table rows straight on. Most go to DataContainer.Instance, and the server-list
 * ones go to ServerSettingManager. No method validates, converts or reorders anything, so each
 * wrapper must keep its target's parameter order. Because neighbouring parameters often share a
 * type, a swapped column still compiles and silently lands in the wrong field.
 */
using UnityEngine;


namespace EvteVex 
{
	public class LuaDataUtil
	{
        /// <summary>
        /// Takes the three version strings in template, data, extra order and hands them on in
        /// exactly that order.
        /// </summary>
        public static void InitDataVersion(string tmplVer, string dataVer, string extraVer)
        {
            DataContainer.Instance.InitDataVersion(tmplVer, dataVer, extraVer);
        }

        //------------------------002_NPC_Monster_用到的官方表////////////////////////////////////////////////
        //--------001_表_sys_monster.txt
        public static void InitSysMonster(int id, string models, float model_speed, string monster_name, float click_fly_pram2, string talk_sound, int monster_level, string appellation, int if_boss, float model_radius, float hide_model_dist, int default_skills, int can_be_selected, int basic_strategy, 
            int monster_type, string monster_die_voice, int if_rotation_oriented, int client_country_war_monster_type, int if_show_hp, int if_show_head_message, int profession, string monster_pate_top_title_name, int client_is_show_monster, float model_speed_fight, int model_scalar, int mat_index, int if_not_npc_use_for_ally)
        {
            // Flag-like fields such as if_boss and can_be_selected arrive as ints, not bools.
            // Whatever integer the caller sends is stored unchanged, with no check that it is 0 or
            // 1.
            DataContainer.Instance.InitSysMonster(id, models, model_speed, monster_name, click_fly_pram2, talk_sound, monster_level, appellation, if_boss, model_radius, hide_model_dist, default_skills, can_be_selected, basic_strategy, 
                monster_type, monster_die_voice, if_rotation_oriented, client_country_war_monster_type, if_show_hp, if_show_head_message, profession, monster_pate_top_title_name, client_is_show_monster, model_speed_fight, model_scalar, mat_index, if_not_npc_use_for_ally);
        }

        //------------------------003_Equipment_装备_用到的官方表////////////////////////////////////////////////
        //--------002_道具_table_item_equip.txt        
        public static void InitItem_equip(int id, string man_equ_avator, string woman_equ_avator)
        {
            // Both avatar strings go through as given, even when null or empty. Nothing here
            // substitutes one for the other.
            DataContainer.Instance.InitItem_equip(id, man_equ_avator, woman_equ_avator);
        }

        //------------------------004_技能_skill_用到的官方表////////////////////////////////////////////////
        //--------010_table_effect_gfx_cfg.txt
        public static void InitEffectGfxCfg(int id, string gfx, string hang_point, int effects_type, float effects_parameter1, float effects_parameter2)
        {
            // effects_type and the two float parameters are forwarded side by side, with no check
            // that they fit together.
            DataContainer.Instance.InitEffectGfxCfg(id, gfx, hang_point, effects_type, effects_parameter1, effects_parameter2);
        }

        //------------------------005_NPC_跳转_传送阵_用到的官方表////////////////////////////////////////////////
        //---------002_table_change_state_npc_transfer_info.txt  
        public static void InitNpcTransferInfo(int id, int npcId, int npcPosX, int npcPosZ, int srcMapId, ulong camp, int whether_can_transfer_in_change_stata, 
                                                int dsMapId1, int dsMapId2, int dsMapId3, int dsMapId4, int dsMapId5)
        {
            // camp is a ulong, so the caller must supply a non-negative 64-bit value. The five
            // destination map ids are separate int parameters rather than an array, so the slot
            // count is fixed at five.
            DataContainer.Instance.InitNpcTransferInfo(id, npcId, npcPosX, npcPosZ, srcMapId, camp, whether_can_transfer_in_change_stata, dsMapId1, dsMapId2, dsMapId3, dsMapId4, dsMapId5);
        }

        //---------003_整理的称号表_用到的官方表
        public static void InitTitle(int id, string title_pic)
        {
            // Pairs an id with a title picture name. The name is not checked for null or empty.
            DataContainer.Instance.InitTitle(id, title_pic);
        }

        //---------006_常量表_const_local.txt
        public static void InitTaskCounterHeadShow(int id, string icon1, string icon2, string icon3, string icon4, string icon5)
        {
            // The five icon slots are fixed by the signature, so a row with fewer icons must still
            // supply all five arguments.
            DataContainer.Instance.InitTaskCounterHeadShow(id, icon1, icon2, icon3, icon4, icon5);
        }

        //------------------------007_副本_instance_用到的官方表////////////////////////////////////////////////
        //--------08_副本_090_副本_table_instance.txt    
        public static void InitInstance(int id, int inst_slow_motion_boss, int inst_type, int inst_scene, int auto_war)
        {
            DataContainer.Instance.InitInstance(id, inst_slow_motion_boss, inst_type, inst_scene, auto_war);
        }

        //--------08_副本_090_副本_table_instance_warpoint.txt
        public static void InitInstanceWarPoint(int id, int px1, int pz1, int px2, int pz2, int px3, int pz3, int px4, int pz4,
            int px5, int pz5, int px6, int pz6)
        {
            // Six points arrive as interleaved x and z pairs, px1 and pz1 through px6 and pz6, and
            // are forwarded in that same interleaved order. No y coordinate is carried.
            DataContainer.Instance.InitInstanceWarPoint(id, px1, pz1, px2, pz2, px3, pz3, px4, pz4, px5, pz5, px6, pz6);
        }

        //------------------------008_AI_用到的官方表////////////////////////////////////////////////
        //--------0_MMORPG_System_Limit_表_primary_ai.txt
        public static void InitPrimaryAi(int id, int accord_passive, int retention_time)
        {
            // Three ints pass straight through. Nothing here checks that retention_time is
            // non-negative.
            DataContainer.Instance.InitPrimaryAi(id, accord_passive, retention_time);
        }

        //------------------------009_玩家外表_用到的官方表////////////////////////////////////////////////
        //--------09_玩家传奇属性制造方案_50_玩家传奇属性制造器_table_people_upgrade_properties_producer.txt
        public static void InitPeopleUpgradePropertiesTable(int id, float role_model_radius, int attack_skillid, float model_speed)
        {
            DataContainer.Instance.InitPeopleUpgradePropertiesTable(id, role_model_radius, attack_skillid, model_speed);
        }

        //------------------------010_地图_用到的官方地图////////////////////////////////////////////////

        //--------08_副本_090_副本_table_instance.txt    
        public static void InitSceneCfg(int id, int if_map_revive, int map_type, string map_resources, string mappath_config, string backgroud_music, int map_player_max_sight, string map_name,
            string monster_config, string client_config, string reach_config, string forbid_skills, int if_auto_on_hook, int enter_gfx, int map_country, int if_country_war_map, int if_loading, 
            int fly_high, int if_use_fly_path, float auto_scope)
        {
            // All the map's resource, path, music and config names are forwarded as raw text. The
            // only float, auto_scope, is the last argument in both the signature and the call.
            DataContainer.Instance.InitSceneCfg(id, if_map_revive, map_type, map_resources, mappath_config, backgroud_music, map_player_max_sight, map_name,
            monster_config, client_config, reach_config, forbid_skills, if_auto_on_hook, enter_gfx, map_country, if_country_war_map, if_loading,
            fly_high, if_use_fly_path, auto_scope);
        }

        //--------011_table_scene_huanhua.txt
        public static void InitTransmit_box(int id, int transmite_now_mapid, int transmite_target_mapid, int transmite_now_mapid_x, int transmite_now_mapid_y, int transmite_now_mapid_z,
            string transmite_models, string transmite_name, int transmite_region_x, int transmite_region_y, int transmite_region_z, int transmite_level_limit, ulong transmite_camp_limit, int warfare_use,
            int trigger_type, string show_icon, int show_icon_high)
        {
            // Positions and regions are ints split into separate x, y and z parameters. The camp
            // limit is a ulong, like the camp in InitNpcTransferInfo.
            DataContainer.Instance.InitTransmit_box(id, transmite_now_mapid, transmite_target_mapid, transmite_now_mapid_x, transmite_now_mapid_y, transmite_now_mapid_z,
            transmite_models, transmite_name, transmite_region_x, transmite_region_y, transmite_region_z, transmite_level_limit, transmite_camp_limit, warfare_use,
            trigger_type, show_icon, show_icon_high);
        }

        //------------------------------011_动态物表_用到的官方表//
//--------012_常量表_SubObjConst.txt

        public static void InitSubObjCfg(int id, string model, float acceleration, float min_speed, float max_speed, float circle_angleSpeed, int circle_clockwise, 
            float circle_radius_inc_speed, float circlr_min_radius, float circle_max_radius, float touchRadius, float initHeight, float lifeTime, int moveType, int stay_time,
            int actionReach, float directionMoveDist, float disappear_time)
        {
            // Motion values are floats, while moveType and circle_clockwise are ints passed as
            // given, so any integer the caller sends reaches DataContainer.
            DataContainer.Instance.InitSubObjCfg(id, model, acceleration, min_speed, max_speed, circle_angleSpeed, circle_clockwise, circle_radius_inc_speed, circlr_min_radius, circle_max_radius,
               touchRadius, initHeight, lifeTime, moveType, stay_time, actionReach, directionMoveDist, disappear_time);
        }

        //-----------正式(可修改)表-
//单表:
//--------011_表_时装.txt
        public static void InitIllusion(int id, string man_equ_avator, string woman_equ_avator, string weapon_refine_hang_name, string eff0, string eff1, string eff2, string eff3)
        {
            // The four effect strings eff0 to eff3 fill fixed slots after the two avatars and the
            // weapon hang name.
            DataContainer.Instance.InitIllusion(id, man_equ_avator, woman_equ_avator, weapon_refine_hang_name, eff0, eff1, eff2, eff3);
        }

//--------06_规划_020_规划文档_Desng_3_技能_安全坐骑_002_table_trust_ship_config.txt //7.24
        public static void InitTrustShipConfig(int id, int trustShipType, string param0,
    string param1, string param2, string param3, string param4, string param5,
    int time, int canMoveCam, int transId, int mountId, int pathId,
    int skillTemplateId, int pathType, int startSkillId, int endSkillId)

        {
            // param0 to param5 stay strings here. Any parsing of them into numbers does not happen
            // in this method.
            DataContainer.Instance.InitTrustShipConfig(id, trustShipType, param0, param1, param2, param3, param4, param5, time, canMoveCam, transId, mountId, 
                pathId, skillTemplateId, pathType, startSkillId, endSkillId);
        }

//--------03_表_坐骑.txt
        public static void InitMountConfig(int id, string mount_pos, int if_fly, float model_speed)
        {
            // if_fly travels as an int rather than a bool, so any integer value is passed on
            // unchanged.
            DataContainer.Instance.InitMountConfig(id, mount_pos, if_fly, model_speed);
        }

//--------规划_3_技能_变身_

//table_transformation_config.txt 和 table_transformation_career.txt
        public static void InitTransformConfig(int id, int careerId1, int careerId2, int careerId3, int careerId4, int careerId5, int careerId6,
		    int if_collection_mine, int change_type, string change_name)
        {
            // The six career ids are fixed by the signature. The career table named above is
            // loaded separately through InitTransformCareer, and no order between the two calls is
            // enforced here.
            DataContainer.Instance.InitTransformConfig(id, careerId1, careerId2, careerId3, careerId4, careerId5, careerId6, if_collection_mine, change_type, change_name);
        }
        public static void InitTransformCareer(int id, string change_model_male, string change_model_female, float model_speed, int if_person_change)
        {
            DataContainer.Instance.InitTransformCareer(id, change_model_male, change_model_female, model_speed, if_person_change);
        }

//--------03_表_采集表.txt
        public static void InitMine(int id, int mine_collect_time, string mine_name, int counter_index, int counter_max_count, long mine_group, int nameDisplay, int if_not_gather_out_no_war_state)
        {
            // mine_group is a long, wider than the other integer columns, and goes through
            // unchanged.
            DataContainer.Instance.InitMine(id, mine_collect_time, mine_name, counter_index, counter_max_count, mine_group, nameDisplay, if_not_gather_out_no_war_state);
        }

//--------03_表_采集表模型掉落.txt
        public static void InitMineDropModel(int id, string name1, string name2, string name3, string name4, string name5)
        {
            // Five drop-model name slots, fixed by the signature, forwarded in order.
            DataContainer.Instance.InitMineDropModel(id, name1, name2, name3, name4, name5);
        }

//--------03_表_活动表物品.txt
        public static void InitTrends_item(int id, string trends_item_model)
        {
            DataContainer.Instance.InitTrends_item(id, trends_item_model);
        }

//两表混合读取方式:
//--------12_客户端优化_001_系统_常量配置表.txt
//--------12_客户端优化_001_系统_常量配置表_slot表内容.txt
        public static void InitConstConfig(int maxLagDist, int minMoveInter, int maxMoveInter, int maxTabCandNum, float riseSpeed, float riseHeight, float pickUpObjDist, int needOptFrameTick, float needOptSpendPer,
            float CancelOptSpendPer, int targetFPS, float instGateDist, float DistHideModelDyObj, float DistHideModelBattleFlag, float DistHideModelBattleMine, float DistHideModelInstGate,
            float DistHideModelDyObjScene, float DistHideModelTran, short MaxShowPlayerLow, short MaxShowPlayerMid, short MaxShowPlayerHigh, int OptMaxDeltaTick, short TrebleOptHideDist, short DoubleOptHideDist, short NormalOptHideDist,
            short HudContainerCapacity, short MaxShowPlayerHeadLow, short MaxShowPlayerHeadMid, short MaxShowPlayerHeadHigh, short UnloadDelta, short MaxPoolCountLow, short MaxPoolCountMid, short MaxPoolCountHigh, short MaxMsgPerFrame,
            int CachTimeLow, int CachTimeMid, int CachTimeHigh, int DoLuaGC_ObjCount, int MaxGFXCountLow, int MaxGFXCountMid, int MaxGFXCountHigh, int UnloadCoolDown, int delayLuaGC, int BundleLoaderCount, int LoadingCoCount,
            int OverTimeLogin, int reserved6, int minDeleteNum, int maxDeleteNum, double proportionNum
            )
        {
            // Several tuning values are declared short, so callers must keep them within -32768 to
            // 32767. proportionNum is the only double and is the last argument forwarded.
            DataContainer.Instance.InitConstConfig(maxLagDist, minMoveInter, maxMoveInter, maxTabCandNum, 
            riseSpeed, riseHeight, pickUpObjDist, needOptFrameTick, needOptSpendPer,
            CancelOptSpendPer, targetFPS, instGateDist, DistHideModelDyObj, DistHideModelBattleFlag, DistHideModelBattleMine, DistHideModelInstGate,
            DistHideModelDyObjScene, DistHideModelTran, MaxShowPlayerLow, MaxShowPlayerMid, MaxShowPlayerHigh, OptMaxDeltaTick, TrebleOptHideDist, DoubleOptHideDist, NormalOptHideDist,
            HudContainerCapacity, MaxShowPlayerHeadLow, MaxShowPlayerHeadMid, MaxShowPlayerHeadHigh, UnloadDelta, MaxPoolCountLow, MaxPoolCountMid, MaxPoolCountHigh, MaxMsgPerFrame,
            CachTimeLow, CachTimeMid, CachTimeHigh, DoLuaGC_ObjCount, MaxGFXCountLow, MaxGFXCountMid, MaxGFXCountHigh, UnloadCoolDown, delayLuaGC, BundleLoaderCount, LoadingCoCount,
            OverTimeLogin, minDeleteNum, maxDeleteNum, proportionNum);
        }

        public static void InitGlobalCfg(int observeChangePercent, int observeWorkNum, int halfSecOptimizeMoveWorkNum, int doubleOptimizeMoveWorkNum, int trebleOptimizeMoveWorkNum)
        {
            // Five ints only, none of them range-checked here.
            DataContainer.Instance.InitGlobalCfg(observeChangePercent, observeWorkNum, halfSecOptimizeMoveWorkNum, doubleOptimizeMoveWorkNum, trebleOptimizeMoveWorkNum);
        }

        public static void InitCutsceneCfg(int id,string name,int nextCutsceneId,int transmit_box_id,int  cutscene_aside,int cutscene_boss_show, int if_not_camera_reset)
        {
            // nextCutsceneId and transmit_box_id are plain ints. Nothing here confirms that the
            // rows they refer to have been loaded.
            DataContainer.Instance.InitCutsceneCfg(id, name, nextCutsceneId, transmit_box_id, cutscene_aside, cutscene_boss_show, if_not_camera_reset);
        }

        public static void InitCutsceneAsideCfg(int id,string subtitlecontrol1,string subtitle1,string voice1,string subtitlecontrol2,string subtitle2,string voice2,string subtitlecontrol3,string subtitle3,string voice3,string subtitlecontrol4,string subtitle4,string voice4)
        {
            // Four slots, each made of a subtitle-control string, a subtitle and a voice, are
            // passed in that order for each slot. A missing slot still needs its three arguments.
            DataContainer.Instance.InitCutsceneAsideCfg(id, subtitlecontrol1, subtitle1, voice1, subtitlecontrol2, subtitle2, voice2, subtitlecontrol3, subtitle3, voice3, subtitlecontrol4, subtitle4, 
                                                            voice4);
        }


        public static void InitCutsceneBossShowCfg(int id,string boss_show_ui, string boss_show_name, string boss_show_introduce_1, string voice)
        {
            // The four boss-show strings are forwarded unchanged, with no null or empty check.
            DataContainer.Instance.InitCutsceneBossShowCfg(id, boss_show_ui, boss_show_name, boss_show_introduce_1, voice);
        }

        public static void InitCatchMonster(int id, int collectTime, int collectFar)
        {
            // collectTime and collectFar are ints, with no unit conversion applied here.
            DataContainer.Instance.InitCatchMonster(id, collectTime, collectFar);
        }

		public static void InitCameraFollowArameter(int id, float targetHeight, float distance, float maxDistance, float minDistance, float xSpeedPc, float ySpeedPc, float xSpeedAndroid, float ySpeedAndroid, float xSpeedElse, float ySpeedElse, 
			float yMinLimit, float yMaxLimit, float zoomRate, float x, float y, float z, float defautdistance, float defauty, 
			bool isInitFirstTarget, float invervaltime, float fpsgettime, int framecount, float _currentFps)
		{
			// The only bool, isInitFirstTarget, sits between the float runs. The compiler would
			// reject swapping it with a neighbouring float, unlike a swap between two adjacent
			// floats.
			DataContainer.Instance.InitCameraFollowArameter(id, targetHeight, distance, maxDistance, minDistance, xSpeedPc, ySpeedPc, xSpeedAndroid, ySpeedAndroid, xSpeedElse, ySpeedElse, 
			                                                yMinLimit, yMaxLimit, zoomRate, x, y, z, defautdistance, defauty, 
			                                                isInitFirstTarget, invervaltime, fpsgettime, framecount, _currentFps);
		} 
        
        //国家阵营的id及名字表
        public static void InitCountryTag(int id, int country_tag)
        {
            DataContainer.Instance.InitCountryTag(id, country_tag);
        }

 //动态物显示标识表
        public static void InitDynamicTag(int id ,int is_on,int is_tag)
        {
            // is_on and is_tag are ints rather than bools and are passed on unchanged.
            DataContainer.Instance.InitDynamicTag(id, is_on, is_tag);
        }

        public static void InitMonsterVoice(int id, string voice_file_name)
        {
            // The voice file name is forwarded as given, with no existence or empty check.
            DataContainer.Instance.InitMonsterVoice(id, voice_file_name);
        }

        public static void InitServerRegoinList(string mID, string mName, bool mIsRecommend, string[] mServerIds)
        {
            // Goes to a static ServerSettingManager method, not DataContainer. The mServerIds
            // array reference is passed as is, so whether it gets copied is up to the callee.
            ServerSettingManager.InitServerRegoinList(mID, mName, mIsRecommend, mServerIds);
        }
        public static void InitServerList(string mID, string mName, string mIp, string mPort, string mServerID, string mStatus, string mOpenTimeDta, string mOpenTime, bool mDesc, string[] mPorts)
        {
            // Ports stay strings, both the single mPort and the mPorts array. Nothing here parses
            // them as numbers.
            ServerSettingManager.InitServerList(mID, mName, mIp, mPort, mServerID, mStatus, mOpenTimeDta, mOpenTime, mDesc, mPorts);
        }

        public static void InitCenterServerList(string mID, string mName, string mIp, string mPort, string mServerID, string mStatus, string mOpenTimeDta, string mOpenTime, bool mDesc, string[] mPorts)
        {
            // Same parameters as InitServerList; only the ServerSettingManager method called
            // differs. The two lists are kept apart solely by which wrapper the caller picks.
            ServerSettingManager.InitCenterServerList(mID, mName, mIp, mPort, mServerID, mStatus, mOpenTimeDta, mOpenTime, mDesc, mPorts);
        }

    }
}
