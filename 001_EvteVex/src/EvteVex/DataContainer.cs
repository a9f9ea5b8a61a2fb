/*
 * Keeps client configuration tables in memory as dictionaries keyed by integer id, plus one
 * GlobalCfg and one ConstCfg object, behind a lazily created shared instance. Each Init* method
 * receives the columns of one table row as parameters, builds the record and stores it; the get*
 * methods look records up and return null for an unknown id. Init() empties the dictionaries and
 * then calls two Lua functions through LuaScriptMgr. Some rows depend on others already being
 * stored: InitInstance must come before InitSceneCfg and InitInstanceWarPoint, and InitMine must
 * come before InitMineDropModel. Dispose clears the tables and sets them to null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



namespace EvteVex
{
    /**配置表
    * 将所有的配置存放于DataContainer 里面方便查询
    * 提供配置表接口
    */
    public class DataContainer
    {
        /// <summary>
        /// Backing field for the shared instance that the Instance property creates on first
        /// access.
        /// </summary>
        private static DataContainer _instance;
        private Dictionary<int, sys_monster> mDicSysMonster;       // key：sys_monster 的id
        private Dictionary<int, EffectGfxCfg> mDicEffectGfx;
        /// <summary>
        /// InitInstance fills this table by inst_scene, not by the row id. When several rows share
        /// a scene, the first row is kept.
        /// </summary>
        private Dictionary<int, Instance> mDicInstance;            // key：场景id
        private Dictionary<int, SceneCfg> mDicSceneCfg;  // key:场景配置
        private Dictionary<int, NpcTransferInfo> mDicNpcTransferpath;      // key:传送阵传送位置
        private Dictionary<int, PrimaryAi> mDicPrimaryAi;  //主动行为分支表
        private Dictionary<int, item_equip> mDicItemEquip;
        private Dictionary<int, PeopleUpgradePropertiesTable> mDicPeopleUpgradeProperty;       // key：伙伴升级属性表的部分属性 id
        private Dictionary<int, transmit_box> mDicTransmitBox;       // 传送阵
        private Dictionary<int, title> mDicTitle;                              //数据表中的称号配置表
        private Dictionary<int, npc_change_task_counter_out_head_show> mDicTaskCounterHeadShow;     // 任务跨服色子信息
        private Dictionary<int, subObjCfg> mDicSubObj;   // key:subObjCfg模板ID，val:subObjCfg
        private Dictionary<int, Illusion> mDicIllusion;
        private Dictionary<int, TrustShipConfig> mDicTrustshipConfig;
        private Dictionary<int, MountConfig> mDicMountConfig;
        private Dictionary<int, TransformConfig> mDicTransformConfig;
        private Dictionary<int, TransformCareer> mDicTransformCareer;
        private Dictionary<int, mine> mDicMineCfg;
        private Dictionary<int, trends_item> mDicTrendItemCfg;     // 红花模型表信息
        private Dictionary<int, CutsceneCfg> mDicCutsceneCfg;                   // 过场全局配置表（100%CG 或有自动结束切换的cg）
        private Dictionary<int, CutsceneAsideCfg> mDicCutsceneAsideCfg;         // 过场-旁白配置表
        private Dictionary<int, CutsceneBossShowCfg> mDicCutsceneBossShowCfg;   // 过场-元首展示配置表
        /// <summary>
        /// Starts as a default GlobalCfg from the constructor. InitGlobalCfg replaces the whole
        /// object rather than editing it.
        /// </summary>
        private GlobalCfg mGlobalCfg;
        /// <summary>
        /// Starts as a default ConstCfg from the constructor. InitConstConfig swaps in a new
        /// object, so any reference a caller cached earlier keeps the old values.
        /// </summary>
        private ConstCfg mConstCfg;               // 全局配置

        private Dictionary<int, CatchMonster> mDicCatchMosnterCfg;              // 小游戏对应表
        private Dictionary<int, CameraFollowArameter> mDicCameraFollowArameterCfg;    // 镜头表现
        private Dictionary<int, CountryTag> mDicCountryTagCfg; //国旗模型尾标对应   

        private Dictionary<int, DynamicTag> mDicDynamicTagCfg; //动态名牌展示条件对应   

        private Dictionary<int, MonsterVoice> mDicMonsterVoice;//界面语音对应

        /// <summary>
        /// Creates the container the first time it is read and then returns that same object on
        /// every later read. Dispose empties the tables but does not reset this field, so the same
        /// object is still returned afterwards.
        /// </summary>
        public static DataContainer Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataContainer();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Empty until InitDataVersion sets it. Nothing in this class reads it.
        /// </summary>
        private string mTmpVersion = "";
        public string TmplVersion
        {
            get { return mTmpVersion; }
            set { mTmpVersion = value; }
        }

        /// <summary>
        /// Empty until InitDataVersion sets it.
        /// </summary>
        private string mDataVersion = "";
        public string DataVersion
        {
            get { return mDataVersion; }
            set { mDataVersion = value; }
        }

        /// <summary>
        /// Empty until InitDataVersion sets it.
        /// </summary>
        private string mExtraVersion = "";
        public string ExtraVersion
        {
            get { return mExtraVersion; }
            set { mExtraVersion = value; }
        }

        /// <summary>
        /// Returns the live dictionary itself. A caller that adds or removes entries changes the
        /// table that getSceneCfgById reads.
        /// </summary>
        public Dictionary<int, SceneCfg> DicSceneCfg
        {
            get { return mDicSceneCfg; }
        }

        /// <summary>
        /// Returns the live transfer dictionary that InitNpcTransferInfo fills, so changes made by
        /// callers are shared.
        /// </summary>
        public Dictionary<int, NpcTransferInfo> DicNpcTransferpath
        {
            get { return mDicNpcTransferpath; }
        }

        /// <summary>
        /// Creates every table empty and gives the two single-object configs default instances.
        /// Lookups made before any data has loaded therefore return null or defaults instead of
        /// throwing.
        /// </summary>
        public DataContainer()
        {
            mDicSysMonster = new Dictionary<int, sys_monster>() ;
            mDicEffectGfx = new Dictionary<int, EffectGfxCfg>();
            mDicInstance = new Dictionary<int, Instance>();
            mDicSceneCfg = new Dictionary<int, SceneCfg>();
            mDicNpcTransferpath = new Dictionary<int,NpcTransferInfo>();
            mDicPrimaryAi = new Dictionary<int, PrimaryAi>();
            mDicItemEquip = new Dictionary<int, item_equip>();
            mDicPeopleUpgradeProperty = new Dictionary<int, PeopleUpgradePropertiesTable>();
            mDicTransmitBox = new Dictionary<int, transmit_box>();
            mDicTitle = new Dictionary<int, title>();
            mDicTaskCounterHeadShow = new Dictionary<int, npc_change_task_counter_out_head_show>();
            mDicSubObj = new Dictionary<int, subObjCfg>();
            mDicIllusion = new Dictionary<int, Illusion>();
            mDicTrustshipConfig = new Dictionary<int, TrustShipConfig>();
            mDicMountConfig = new Dictionary<int, MountConfig>();
            mDicTransformConfig = new Dictionary<int, TransformConfig>();
            mDicTransformCareer = new Dictionary<int, TransformCareer>();
            mDicMineCfg = new Dictionary<int, mine>();
            mDicTrendItemCfg = new Dictionary<int, trends_item>();
            mDicCutsceneCfg = new Dictionary<int, CutsceneCfg>();
            mDicCutsceneAsideCfg = new Dictionary<int, CutsceneAsideCfg>();
            mDicCutsceneBossShowCfg = new Dictionary<int, CutsceneBossShowCfg>();
            mGlobalCfg = new GlobalCfg();
            mConstCfg = new ConstCfg();
            mDicCatchMosnterCfg = new Dictionary<int, CatchMonster>();
            mDicCameraFollowArameterCfg = new Dictionary<int, CameraFollowArameter>();
            mDicCountryTagCfg = new Dictionary<int, CountryTag>();
            mDicDynamicTagCfg = new Dictionary<int, DynamicTag>();
            mDicMonsterVoice = new Dictionary<int, MonsterVoice>();
        }

        /// <summary>
        /// Each table is cleared and then set to null. The null checks let a second call pass
        /// without error. Init and the get* methods use the fields directly, so they throw
        /// NullReferenceException once this has run.
        /// </summary>
        public void Dispose()
        {
            if (mDicSysMonster != null)
            {
                mDicSysMonster.Clear();
                mDicSysMonster = null;
            }
            if (mDicEffectGfx != null)
            {
                mDicEffectGfx.Clear();
                mDicEffectGfx = null;
            }
            if (mDicInstance != null)
            {
                mDicInstance.Clear();
                mDicInstance = null;
            }
            if (mDicSceneCfg != null)
            {
                mDicSceneCfg.Clear();
                mDicSceneCfg = null;
            }
            if (mDicNpcTransferpath != null)
            {
                mDicNpcTransferpath.Clear();
                mDicNpcTransferpath = null;
            }
            if (mDicPrimaryAi != null)
            {
                mDicPrimaryAi.Clear();
                mDicPrimaryAi = null;
            }
            if (mDicItemEquip != null)
            {
                mDicItemEquip.Clear();
                mDicItemEquip = null;
            }
            if (mDicPeopleUpgradeProperty != null)
            {
                mDicPeopleUpgradeProperty.Clear();
                mDicPeopleUpgradeProperty = null;
            }
            if (mDicTransmitBox != null)
            {
                mDicTransmitBox.Clear();
                mDicTransmitBox = null;
            }
            if (mDicTitle != null)
            {
                mDicTitle.Clear();
                mDicTitle = null;
            }
            if (mDicTaskCounterHeadShow != null)
            {
                mDicTaskCounterHeadShow.Clear();
                mDicTaskCounterHeadShow = null;
            }
            if (mDicSubObj != null)
            {
                mDicSubObj.Clear();
                mDicSubObj = null;
            }
            if (mDicIllusion != null)
            {
                mDicIllusion.Clear();
                mDicIllusion = null;
            }
            if (mDicTrustshipConfig != null)
            {
                mDicTrustshipConfig.Clear();
                mDicTrustshipConfig = null;
            }
            if (mDicMountConfig != null)
            {
                mDicMountConfig.Clear();
                mDicMountConfig = null;
            }
            if (mDicTransformConfig != null)
            {
                mDicTransformConfig.Clear();
                mDicTransformConfig = null;
            }
            if (mDicTransformCareer != null)
            {
                mDicTransformCareer.Clear();
                mDicTransformCareer = null;
            }
            if (mDicMineCfg != null)
            {
                mDicMineCfg.Clear();
                mDicMineCfg = null;
            }
            if (mDicTrendItemCfg != null)
            {
                mDicTrendItemCfg.Clear();
                mDicTrendItemCfg = null;
            }
            if (mDicCutsceneCfg != null)
            {
                mDicCutsceneCfg.Clear();
                mDicCutsceneCfg = null;
            }
            if (mDicCutsceneAsideCfg != null)
            {
                mDicCutsceneAsideCfg.Clear();
                mDicCutsceneAsideCfg = null;
            }
            if (mDicCutsceneBossShowCfg != null )
            {
                mDicCutsceneBossShowCfg.Clear();
                mDicCutsceneBossShowCfg = null;
            }
            // The two config objects are only dropped, since there is nothing to clear in them.
            if(mGlobalCfg != null )
            {
                mGlobalCfg = null;
            }
            if(mConstCfg != null )
            {
                mConstCfg = null; 
            }
            if (mDicCatchMosnterCfg != null)
            {
                mDicCatchMosnterCfg.Clear();
                mDicCatchMosnterCfg = null;
            }
            if (mDicCameraFollowArameterCfg != null)
            {
                mDicCameraFollowArameterCfg.Clear();
                mDicCameraFollowArameterCfg = null;
            }
            if (mDicCountryTagCfg != null)
            {
                mDicCountryTagCfg.Clear();
                mDicCountryTagCfg = null;
            }
            if (mDicDynamicTagCfg != null)
            {
                mDicDynamicTagCfg.Clear();
                mDicDynamicTagCfg = null;
            }
            if (mDicMonsterVoice != null)
            {
                mDicMonsterVoice.Clear();
                mDicMonsterVoice = null;
            }
        }

        /// <summary>
        /// Stores the three version strings as given; none of them is checked or parsed here.
        /// </summary>
        public void InitDataVersion(string tmplVer, string dataVer, string extraVer)
        {
            TmplVersion = tmplVer;
            DataVersion = dataVer;
            ExtraVersion = extraVer;
        }
        
        /// <summary>
        /// Builds one monster record from a row and stores it by id, replacing any earlier record
        /// with that id. Two columns are converted: model_scalar arrives as an integer in
        /// thousandths, and a speed of zero is replaced by a default.
        /// </summary>
        public void InitSysMonster(int id, string models, float model_speed, string monster_name,float click_fly_pram2,
            string talk_sound, int monster_level, string appellation, int if_boss, float model_radius, float hide_model_dist,
            int default_skills, int can_be_selected, int basic_strategy, int monster_type, string monster_die_voice, int if_rotation_oriented,
                                  int client_country_war_monster_type, int if_show_hp, int if_show_head_message, int profession,
                                  string monster_pate_top_title_name, int client_is_show_monster, float model_speed_fight, int model_scalar, int mat_index, int if_not_npc_use_for_ally)
        {
            var k = new sys_monster();

            k.id = id;
            k.models = models;
            k.model_speed = model_speed;
            k.monster_name = monster_name;
            k.click_fly_pram2 = click_fly_pram2;
            k.talk_sound = talk_sound;
            k.monster_level = monster_level;
            k.appellation = appellation;
            k.if_boss = if_boss;
            k.model_radius = model_radius;
            k.hide_model_dist = hide_model_dist;
            k.default_skills = default_skills;
            k.can_be_selected = can_be_selected;
            k.basic_strategy = basic_strategy;
            k.monster_type = monster_type;
            k.monster_die_voice = monster_die_voice;
            k.if_rotation_oriented = if_rotation_oriented;
            k.if_show_head_message = if_show_head_message;
            k.if_show_hp = if_show_hp;
            k.profession = profession;
            k.monster_pate_top_title_name = monster_pate_top_title_name;
            k.client_is_show_monster = client_is_show_monster;
            k.model_speed_fight = model_speed_fight;
            // The cast to float happens before the division so the result is not truncated by
            // integer division. For example, 1500 becomes 1.5 and 850 becomes 0.85.
            k.model_scalar = (float)model_scalar / 1000f;
            k.mat_index = mat_index;
            k.if_not_npc_use_for_ally = if_not_npc_use_for_ally;
            

            //加变速runMain
            if (k.model_speed == 0){
                k.model_speed = 5.0f;
            }
            //加变速runFight
            if (k.model_speed_fight == 0) {
                k.model_speed_fight = 7.5f;
            }
            // The record is stored before the last field is set. This works because the dictionary
            // holds the same object, so the assignment below still reaches the stored record.
            mDicSysMonster[id] = k;

            k.client_country_war_monster_type = client_country_war_monster_type;
        }
        
    
        /// <summary>
        /// Stores one transfer row by id, replacing any earlier one. The five destination map ids
        /// go into indexes 0 to 4 of dstMapIds, so that array must already have at least five
        /// slots.
        /// </summary>
        public void InitNpcTransferInfo(int id, int npcId, int npcPosX, int npcPosZ, 
                         int srcMapId, ulong camp, int whether_can_transfer_in_change_stata,
                         int dsMapId1, int dsMapId2, int dsMapId3, int dsMapId4, int dsMapId5)
        {
            var k = new NpcTransferInfo();

            k.id = id;
            k.npcId = npcId;
            k.npcPosX = npcPosX;
            k.npcPosZ = npcPosZ;
            k.srcMapId = srcMapId;
            k.camp = camp;
            k.whether_can_transfer_in_change_stata = whether_can_transfer_in_change_stata;
            // Destination n of the row goes to index n-1. For example, dsMapId3 is written to
            // dstMapIds[2].
            k.dstMapIds[0] = dsMapId1;
            k.dstMapIds[1] = dsMapId2;
            k.dstMapIds[2] = dsMapId3;
            k.dstMapIds[3] = dsMapId4;
            k.dstMapIds[4] = dsMapId5;

            mDicNpcTransferpath[id] = k;
        }

        /// <summary>
        /// Stores the title picture name by title id. A repeated id replaces the earlier record.
        /// </summary>
        public void InitTitle(int id, string title_pic)
        {
            var k = new title();
            k.id = id;
            k.title_pic = title_pic;

            mDicTitle[id] = k;
        }

        /// <summary>
        /// The five icons are written into spy_task_icon at indexes 0 to 4, in column order. The
        /// array therefore needs room for five entries.
        /// </summary>
        public void InitTaskCounterHeadShow(int id, string icon1, string icon2, string icon3, string icon4, string icon5)
        {
            var k = new npc_change_task_counter_out_head_show();
            k.id = id;
            k.spy_task_icon[0] = icon1;
            k.spy_task_icon[1] = icon2;
            k.spy_task_icon[2] = icon3;
            k.spy_task_icon[3] = icon4;
            k.spy_task_icon[4] = icon5;

            mDicTaskCounterHeadShow[id] = k;
        }

        /// <summary>
        /// Keeps the male and female avatar strings for one equipment id. The dictionary is exposed
        /// whole through Get_item_equipMap.
        /// </summary>
        public void InitItem_equip(int id, string man_equ_avator, string  woman_equ_avator)
        {
            var k = new item_equip();
            k.id = id;
            k.man_equ_avator = man_equ_avator;
            k.woman_equ_avator = woman_equ_avator;

            mDicItemEquip[id] = k;
        }

        /// <summary>
        /// Stores one effect row by id. The two effect parameters are floats and are kept
        /// unchanged.
        /// </summary>
        public void InitEffectGfxCfg(int id, string gfx, string hang_point, int effects_type, float effects_parameter1, float effects_parameter2)
        {
            EffectGfxCfg k = new EffectGfxCfg();

            k.id = id;
            k.gfx = gfx;
            k.hang_point = hang_point;
            k.effects_type = effects_type;
            k.effects_parameter1 = effects_parameter1;
            k.effects_parameter2 = effects_parameter2;

            mDicEffectGfx[id] = k;
        }

        /// <summary>
        /// Unlike the other Init* methods, this one keys by the scene the instance uses and never
        /// overwrites an existing entry. For example, with rows id 10 and id 11 both on scene 5,
        /// GetInstanceBySceneId(5) returns row 10, and row 11 is dropped.
        /// </summary>
        public void InitInstance(int id, int inst_slow_motion_boss, int inst_type, int inst_scene, int auto_war)
        {
            var k = new Instance();

            k.id = id;
            k.inst_slow_motion_boss = inst_slow_motion_boss;
            k.inst_type = inst_type;
            k.inst_scene = inst_scene;
            k.auto_war = auto_war;

            // The scene id is used as the key because InitSceneCfg and GetInstanceBySceneId look
            // instances up by scene.
            int key = k.inst_scene;
            if (!mDicInstance.ContainsKey(key))
            {
                mDicInstance[key] = k;
            }
        }

        /// <summary>
        /// The id is matched against the scene-id keys of mDicInstance. Instance rows must
        /// therefore be loaded first. A row whose scene has no instance is skipped without any
        /// error.
        /// </summary>
        public void InitInstanceWarPoint(int id, int px1, int pz1, int px2, int pz2, int px3, int pz3, int px4, int pz4, int px5, int pz5, int px6, int pz6)
        {
            Instance i;
            if(!mDicInstance.TryGetValue(id, out i) || i == null)
            {
                return;
            }

            // Each table pair (x, z) becomes a ground point with y set to 0. All six are passed to
            // AddPoint, including pairs that are zero, and calling the method again passes them
            // again.
            i.AddPoint(new Vector3(px1, 0, pz1));
            i.AddPoint(new Vector3(px2, 0, pz2));
            i.AddPoint(new Vector3(px3, 0, pz3));
            i.AddPoint(new Vector3(px4, 0, pz4));
            i.AddPoint(new Vector3(px5, 0, pz5));
            i.AddPoint(new Vector3(px6, 0, pz6));
        }

        /// <summary>
        /// Stores one active-behaviour row by id. The two integers are kept unchanged.
        /// </summary>
        public void InitPrimaryAi(int id, int accord_passive, int retention_time)
        {
            var k = new PrimaryAi();

            k.id = id;
            k.accord_passive = accord_passive;
            k.retention_time = retention_time;
                
            mDicPrimaryAi[id] = k;
        }

        /// <summary>
        /// Stores the radius, attack skill id and move speed for one id. There is no default for a
        /// zero speed here, unlike InitSysMonster.
        /// </summary>
        public void InitPeopleUpgradePropertiesTable(int id, float role_model_radius, int attack_skillid, float model_speed)
        {
            PeopleUpgradePropertiesTable k = new PeopleUpgradePropertiesTable();

            k.id = id;
            k.role_model_radius = role_model_radius;
            k.attack_skillid = attack_skillid;
            k.model_speed = model_speed;

            mDicPeopleUpgradeProperty[id] = k;
                
        }

        /// <summary>
        /// Builds one scene record from a row and stores it by scene id, replacing any earlier one.
        /// It also copies the type of the instance that runs on this scene into instType.
        /// </summary>
        public void InitSceneCfg(int id, int if_map_revive, int map_type, string map_resources, string mappath_config, string backgroud_music, int map_player_max_sight,
            string map_name, string monster_config, string client_config, string reach_config, string forbid_skills, int if_auto_on_hook, int enter_gfx, 
            int map_country, 
            int if_country_war_map, int if_loading, int fly_high, int if_use_fly_path, float auto_scope)
        {
            SceneCfg k = new SceneCfg();

            k.id = id;
            k.if_map_revive = if_map_revive;
            k.map_type = map_type;
            k.map_resources = map_resources;
            k.mappath_config = mappath_config;
            k.backgroud_music = backgroud_music;
            k.map_player_max_sight = map_player_max_sight;
            k.map_name = map_name;
            k.monster_config = monster_config;
            k.client_config = client_config;
            k.reach_config = reach_config;
            k.forbid_skills = forbid_skills;
            k.enter_gfx = enter_gfx;
            k.if_auto_on_hook = if_auto_on_hook;
            k.map_country = map_country;
            k.if_country_war_map = if_country_war_map;
            k.if_loading = if_loading;
            k.fly_high = fly_high;
            k.if_use_fly_path = if_use_fly_path;
            k.auto_scope = auto_scope;

            // The instance type is copied as a value when this runs. An instance row loaded after
            // this scene therefore leaves instType at -1.
            Instance i = GetInstanceBySceneId(k.id);
            if (i != null)
            {
                k.instType = i.inst_type;
            }
            else
            {
                // -1 marks a scene that has no instance row, for example an ordinary map.
                k.instType = -1;
            }
            mDicSceneCfg[id] = k;
        }

        /// <summary>
        /// Stores one transmit box row by id, replacing any earlier one. The camp limit is kept as
        /// an unsigned 64-bit value, unchanged.
        /// </summary>
        public void InitTransmit_box(int id, int transmite_now_mapid, int transmite_target_mapid, int transmite_now_mapid_x, int transmite_now_mapid_y, int transmite_now_mapid_z,
            string transmite_models, string transmite_name, int transmite_region_x, int transmite_region_y, int transmite_region_z, int transmite_level_limit,
            UInt64 transmite_camp_limit, int warfare_use, int trigger_type, string show_icon, int show_icon_high)
        {
            transmit_box k = new transmit_box();

            k.id = id;
            k.transmite_now_mapid = transmite_now_mapid;
            k.transmite_now_mapid_x = transmite_now_mapid_x;
            k.transmite_now_mapid_y = transmite_now_mapid_y;
            k.transmite_now_mapid_z = transmite_now_mapid_z;
            k.transmite_models = transmite_models;
            k.transmite_name = transmite_name;
            k.transmite_region_x = transmite_region_x;
            k.transmite_region_y = transmite_region_y;
            k.transmite_region_z = transmite_region_z;
            k.transmite_level_limit = transmite_level_limit;
            k.transmite_camp_limit = transmite_camp_limit;
            k.transmite_target_mapid = transmite_target_mapid;
            k.warfare_use = warfare_use;
            k.trigger_type = trigger_type;
            k.show_icon = show_icon;
            k.show_icon_high = show_icon_high;

            mDicTransmitBox[id] = k;
        }

        /// <summary>
        /// Stores the movement and lifetime settings of one sub-object template by id. The values
        /// are copied as given, with no range checks on the speeds or radii.
        /// </summary>
        public void InitSubObjCfg(int id, string model, float acceleration,
            float min_speed, float max_speed, float circle_angleSpeed,
            int circle_clockwise, float circle_radius_inc_speed, float circlr_min_radius,
            float circle_max_radius, float touchRadius, float initHeight,
            float lifeTime, int moveType, int stay_time, int actionReach, float directionMoveDist, float disappear_time)
        {
            var k = new subObjCfg();

            k.id = id;
            k.model = model;
            k.acceleration = acceleration;
            k.min_speed = min_speed;
            k.max_speed = max_speed;
            k.circle_angleSpeed = circle_angleSpeed;
            k.circle_clockwise = circle_clockwise;
            k.circle_radius_inc_speed = circle_radius_inc_speed;
            k.circlr_min_radius = circlr_min_radius;
            k.circle_max_radius = circle_max_radius;
            k.touchRadius = touchRadius;
            k.initHeight = initHeight;
            k.lifeTime = lifeTime;
            k.moveType = moveType;
            k.stay_time = stay_time;
            k.actionReach = actionReach;
            k.directionMoveDist = directionMoveDist;
            k.disappear_time = disappear_time;

            mDicSubObj[id] = k;
        }

        /// <summary>
        /// The four refine effects go into weapon_refine_eff at indexes 0 to 3. The eff0 column
        /// maps to index 0.
        /// </summary>
        public void InitIllusion(int id, string man_equ_avator, string woman_equ_avator, string weapon_refine_hang_name, string eff0, string eff1, string eff2, string eff3)
        {
            var k = new Illusion();
            k.id = id;
            k.man_equ_avator = man_equ_avator;
            k.woman_equ_avator = woman_equ_avator;
            k.weapon_refine_hang_name = weapon_refine_hang_name;
            k.weapon_refine_eff[0] = eff0;
            k.weapon_refine_eff[1] = eff1;
            k.weapon_refine_eff[2] = eff2;
            k.weapon_refine_eff[3] = eff3;

            mDicIllusion[id] = k;
        }

        /// <summary>
        /// Stores one row by id. The six string parameters and the integer ids are copied without
        /// any parsing or checks against other tables.
        /// </summary>
        public void InitTrustShipConfig(int id, int trustShipType, string param0, string param1, string param2, string param3, string param4, string param5,
             int time, int canMoveCam, int transId, int mountId, int pathId, int skillTemplateId, int pathType, int startSkillId, int endSkillId)
        {
            var k = new TrustShipConfig();
            k.id = id;
            k.trustShipType = trustShipType;
            k.param0 = param0;
            k.param1 = param1;
            k.param2 = param2;
            k.param3 = param3;
            k.param4 = param4;
            k.param5 = param5;
            k.time = time;
            k.canMoveCam = canMoveCam;
            k.transId = transId;
            k.mountId = mountId;
            k.pathId = pathId;
            k.skillTemplateId = skillTemplateId;
            k.pathType = pathType;
            k.startSkillId = startSkillId;
            k.endSkillId = endSkillId;

            mDicTrustshipConfig[id] = k;
        }

        /// <summary>
        /// Stores the mount position string, the flight flag and the speed for one mount id.
        /// </summary>
        public void InitMountConfig(int id, string mount_pos, int if_fly, float model_speed)
        {
            var k = new MountConfig();
            k.id = id;
            k.mount_pos = mount_pos;
            k.if_fly = if_fly;
            k.model_speed = model_speed;

            mDicMountConfig[id] = k;
        }

        /// <summary>
        /// The six career ids fill careerIds at indexes 0 to 5, so careerId1 lands at index 0. The
        /// record replaces any earlier one with the same id.
        /// </summary>
        public void InitTransformConfig(int id, int careerId1, int careerId2, int careerId3, int careerId4, int careerId5, int careerId6, 
            int if_collection_mine, int change_type, string change_name)
        {
            var k = new TransformConfig();
            k.id = id;
            k.careerIds[0] = careerId1;
            k.careerIds[1] = careerId2;
            k.careerIds[2] = careerId3;
            k.careerIds[3] = careerId4;
            k.careerIds[4] = careerId5;
            k.careerIds[5] = careerId6;
            k.if_collection_mine = if_collection_mine;
            k.change_type = change_type;
            k.change_name = change_name;
            mDicTransformConfig[id] = k;
        }

        /// <summary>
        /// Stores the male and female model names and the speed for one career id.
        /// </summary>
        public void InitTransformCareer(int id, string change_model_male, string change_model_female, float model_speed,int if_person_change)
        {
            var k = new TransformCareer();
            k.id = id;
            k.if_person_change = if_person_change;
            k.change_model_male = change_model_male;
            k.change_model_female = change_model_female;
            k.model_speed = model_speed;
            mDicTransformCareer[id] = k;
        }

        /// <summary>
        /// Stores one mine row by id, replacing any earlier one. Its drop models are added
        /// separately by InitMineDropModel, which needs this record to exist first.
        /// </summary>
        public void InitMine(int id, int mine_collect_time, string mine_name, int counter_index, int counter_max_count, long mine_group, int nameDisplay,int if_not_gather_out_no_war_state)
        {
            var k = new mine();
            k.id = id;
            k.mine_collect_time = mine_collect_time;
            k.mine_name = mine_name;
            k.counter_index = counter_index;
            k.counter_max_count = counter_max_count;
            k.mine_group = mine_group;
            // The flag is inverted. A column value of 0 means the name is displayed (true), and
            // any other value, such as 1, means it is hidden.
            k.name_display = (nameDisplay == 0);
            k.if_not_gather_out_no_war_state = if_not_gather_out_no_war_state;
            mDicMineCfg[id] = k;
        }

        /// <summary>
        /// Looks up the mine stored by InitMine. If that mine is missing, the names are dropped
        /// without any error.
        /// </summary>
        public void InitMineDropModel(int id, string name1, string name2, string name3, string name4, string name5)
        {
            mine k;
            if(!mDicMineCfg.TryGetValue(id, out k) || k == null)
            {
                return;
            }

            // All five names are passed to AddDropModel in column order, empty ones included. Any
            // filtering is up to AddDropModel.
            k.AddDropModel(name1);
            k.AddDropModel(name2);
            k.AddDropModel(name3);
            k.AddDropModel(name4);
            k.AddDropModel(name5);
        }

        /// <summary>
        /// Stores the model name of one item by id.
        /// </summary>
        public void InitTrends_item(int id, string trends_item_model)
        {
            var k = new trends_item();
            k.id = id;
            k.trends_item_model = trends_item_model;

            mDicTrendItemCfg[id] = k;
        }

        /// <summary>
        /// Replaces the whole global config with a new object built from these five values.
        /// References obtained earlier from getGolbalCfg keep the old object.
        /// </summary>
        public void InitGlobalCfg(int observeChangePercent, int observeWorkNum, int halfSecOptimizeMoveWorkNum, int doubleOptimizeMoveWorkNum, int trebleOptimizeMoveWorkNum)
        {
            var k = new GlobalCfg();
            k.observeChangePercent = observeChangePercent;
            k.observeWorkNum = observeWorkNum;
            k.halfSecOptimizeMoveWorkNum = halfSecOptimizeMoveWorkNum;
            k.doubleOptimizeMoveWorkNum = doubleOptimizeMoveWorkNum;
            k.trebleOptimizeMoveWorkNum = trebleOptimizeMoveWorkNum;

            mGlobalCfg = k;
        }

        /// <summary>
        /// Builds a new ConstCfg from the row and makes it current. Many parameters share the names
        /// of ConstCfg fields, so each k.X = X copies the parameter.
        /// </summary>
        public void InitConstConfig(int maxLagDist, int minMoveInter, int maxMoveInter, int maxTabCandNum, float riseSpeed, float riseHeight, float pickUpObjDist, int needOptFrameTick, 
                             float needOptSpendPer, float CancelOptSpendPer, int targetFPS, float instGateDist, float DistHideModelDyObj, float DistHideModelBattleFlag, 
                             float DistHideModelBattleMine, float DistHideModelInstGate, float DistHideModelDyObjScene, float DistHideModelTran, short MaxShowPlayerLow,
                             short MaxShowPlayerMid, short MaxShowPlayerHigh, int OptMaxDeltaTick, short TrebleOptHideDist, short DoubleOptHideDist, short NormalOptHideDist,
                             short HudContainerCapacity, short MaxShowPlayerHeadLow, short MaxShowPlayerHeadMid, short MaxShowPlayerHeadHigh, short UnloadDelta,
                             short MaxPoolCountLow, short MaxPoolCountMid, short MaxPoolCountHigh, short MaxMsgPerFrame, int CachTimeLow, int CachTimeMid, int CachTimeHigh,
                             int DoLuaGC_ObjCount, int MaxGFXCountLow, int MaxGFXCountMid, int MaxGFXCountHigh, int UnloadCoolDown, int delayLuaGC, int BundleLoaderCount, int LoadingCoCount, int OverTimeLogin, int minDeleteNum,
                             int maxDeleteNum,double proportionNum)
        {
            var k = new ConstCfg();
            k.MaxLagDist = maxLagDist;
            k.MinMoveInter = minMoveInter;
            k.MaxMoveInter = maxMoveInter;
            k.MaxTabCandNum = maxTabCandNum;
            k.RiseSpeed = riseSpeed;
            k.RiseHeight = riseHeight;
            k.PickUpObjDist = pickUpObjDist;
            k.NeedOptFrameTick = needOptFrameTick;
            k.NeedOptSpendPer = needOptSpendPer;
            k.CancelOptSpendPer = CancelOptSpendPer;
            k.OptMaxDeltaTick = OptMaxDeltaTick;
            k.TargetFPS = targetFPS;
            k.InstGateDist = instGateDist;
            k.DistHideModelDyObj = DistHideModelDyObj;
            k.DistHideModelBattleFlag = DistHideModelBattleFlag;
            k.DistHideModelBattleMine = DistHideModelBattleMine;
            k.DistHideModelInstGate = DistHideModelInstGate;
            k.DistHideModelDyObjScene = DistHideModelDyObjScene;
            k.DistHideModelTran = DistHideModelTran;
            k.MaxShowPlayerLow = MaxShowPlayerLow;
            k.MaxShowPlayerMid = MaxShowPlayerMid;
            k.MaxShowPlayerHigh = MaxShowPlayerHigh;
            k.TrebleOptHideDist = TrebleOptHideDist;
            k.DoubleOptHideDist = DoubleOptHideDist;
            k.NormalOptHideDist = NormalOptHideDist;
            k.HudContainerCapacity = HudContainerCapacity;
            k.MaxShowPlayerHeadLow = MaxShowPlayerHeadLow;
            k.MaxShowPlayerHeadMid = MaxShowPlayerHeadMid;
            k.MaxShowPlayerHeadHigh = MaxShowPlayerHeadHigh;
            k.UnloadDelta = UnloadDelta;
            k.MaxPoolCountLow = MaxPoolCountLow;
            k.MaxPoolCountMid = MaxPoolCountMid;
            k.MaxPoolCountHigh = MaxPoolCountHigh;
            k.MaxMsgPerFrame = MaxMsgPerFrame;
            k.CachTimeLow = CachTimeLow;
            k.CachTimeMid = CachTimeMid;
            k.CachTimeHigh = CachTimeHigh;
            k.DoLuaGC_ObjCount = DoLuaGC_ObjCount;
            k.MaxGFXCountLow = MaxGFXCountLow;
            k.MaxGFXCountMid = MaxGFXCountMid;
            k.MaxGFXCountHigh = MaxGFXCountHigh;
            k.UnloadCoolDown = UnloadCoolDown;
            k.delayLuaGC = delayLuaGC;
            k.BundleLoaderCount = BundleLoaderCount;
            // Besides storing it, this pushes the loader count into the shared BundleLoader
            // instance. Loading this row therefore changes loader behaviour straight away, not
            // only the stored config.
            Bean<BundleLoader>.Instance.CoCount = BundleLoaderCount;
            k.LoadingCoCount = LoadingCoCount;
            // Also sets the static coroutine count on LoadingCoroutine, which is another side
            // effect outside this container.
            LoadingCoroutine.CoCount = LoadingCoCount;
            k.OverTimeLogin = OverTimeLogin;
            k.minDeleteNum = minDeleteNum;
            k.maxDeleteNum = maxDeleteNum;
            k.proportionNum = proportionNum;
            mConstCfg = k;
        }

        /// <summary>
        /// Stores one cutscene row by id. The linked values, such as nextCutsceneId and
        /// transmit_box_id, are stored as given and are not checked against other tables here.
        /// </summary>
        public void InitCutsceneCfg(int id, string name, int nextCutsceneId,
            int transmit_box_id, int cutscene_aside, int cutscene_boss_show, int if_not_camera_reset)
        {
            var k = new CutsceneCfg();
            k.id = id;
            k.name = name;
            k.nextCutsceneId = nextCutsceneId;
            k.transmit_box_id = transmit_box_id;
            k.cutscene_aside = cutscene_aside;
            k.cutscene_boss_show = cutscene_boss_show;
            k.if_not_camera_reset = if_not_camera_reset;
            mDicCutsceneCfg[id] = k;
        }

        /// <summary>
        /// Takes four subtitle entries of three strings each. Entry n goes to index n-1 of the
        /// subtitlecontrol, subtitle and voice arrays, so each array needs four slots. The id is
        /// used as the dictionary key.
        /// </summary>
        public void InitCutsceneAsideCfg(int id, 
            string subtitlecontrol1, string subtitle1, string voice1,
            string subtitlecontrol2, string subtitle2, string voice2,
            string subtitlecontrol3, string subtitle3, string voice3,
            string subtitlecontrol4, string subtitle4, string voice4)
        {
            var k = new CutsceneAsideCfg();
            // The arrays are filled array by array, not entry by entry. Index i of all three
            // arrays still belongs to the same entry, subtitle i+1.
            k.subtitlecontrol[0] = subtitlecontrol1;
            k.subtitlecontrol[1] = subtitlecontrol2;
            k.subtitlecontrol[2] = subtitlecontrol3;
            k.subtitlecontrol[3] = subtitlecontrol4;
            k.subtitle[0] = subtitle1;
            k.subtitle[1] = subtitle2;
            k.subtitle[2] = subtitle3;
            k.subtitle[3] = subtitle4;
            k.voice[0] = voice1;
            k.voice[1] = voice2;
            k.voice[2] = voice3;
            k.voice[3] = voice4;
            mDicCutsceneAsideCfg[id] = k;
        }

        /// <summary>
        /// Stores the UI, name, introduction and voice strings for one boss show id.
        /// </summary>
        public void InitCutsceneBossShowCfg(int id, string boss_show_ui, string boss_show_name, string boss_show_introduce_1, string voice)
        {
            var k = new CutsceneBossShowCfg();
            k.id = id;
            k.boss_show_ui = boss_show_ui;
            k.boss_show_name = boss_show_name;
            k.boss_show_introduce_1 = boss_show_introduce_1;
            k.voice = voice;
            mDicCutsceneBossShowCfg[id] = k;
        }        

        /// <summary>
        /// Stores the collect time and distance for one id. getCatchMonsterById later looks records
        /// up by the same id.
        /// </summary>
        public void InitCatchMonster(int id, int collectTime, int collectFar)
        {
            var cfg = new CatchMonster();
            cfg.id = id;
            cfg.collectTime = collectTime;
            cfg.collectFar = collectFar;
            mDicCatchMosnterCfg[id] = cfg;
        }

        /// <summary>
        /// Stores all camera-follow values for one id. The per-platform x and y speeds are kept as
        /// separate fields, and no bounds are checked between minDistance and maxDistance.
        /// </summary>
        public void InitCameraFollowArameter(int id, float targetHeight, float distance, float maxDistance, float minDistance, float xSpeedPc, float ySpeedPc, float xSpeedAndroid, float ySpeedAndroid, float xSpeedElse, float ySpeedElse, float yMinLimit, float yMaxLimit, float zoomRate, float x, float y, float z, float defautdistance, float defauty, bool isInitFirstTarget, float invervaltime, float fpsgettime, int framecount, float _currentFps) 
        {
            var cfg = new CameraFollowArameter();
            cfg.id = id;
            cfg.targetHeight = targetHeight;
            cfg.distance = distance;
            cfg.maxDistance = maxDistance;
            cfg.minDistance = minDistance;
            cfg.xSpeedPc = xSpeedPc;
            cfg.ySpeedPc = ySpeedPc;
            cfg.xSpeedAndroid = xSpeedAndroid;
            cfg.ySpeedAndroid = ySpeedAndroid;
            cfg.xSpeedElse = xSpeedElse;
            cfg.ySpeedElse = ySpeedElse;
            cfg.yMinLimit = yMinLimit;
            cfg.yMaxLimit = yMaxLimit;
            cfg.zoomRate = zoomRate;
            cfg.x = x;
            cfg.y = y;
            cfg.z = z;
            cfg.defautdistance = defautdistance;
            cfg.defauty = defauty;
            cfg.isInitFirstTarget = isInitFirstTarget; 
            cfg.invervaltime = invervaltime; 
            cfg.fpsgettime = fpsgettime; 
            cfg.framecount = framecount; 
            cfg._currentFps = _currentFps;
            mDicCameraFollowArameterCfg[id] = cfg;
        }

        /// <summary>
        /// Stores the country tag number for one id. getCountryTagTable exposes the whole table.
        /// </summary>
        public void InitCountryTag(int id, int country_tag) 
        {
            var cfg = new CountryTag();
            cfg.id = id;
            cfg.country_tag = country_tag;
            mDicCountryTagCfg[id] = cfg;
        }

		/// <summary>
		/// Stores the two integer flags of one dynamic tag row by id.
		/// </summary>
		public void InitDynamicTag(int id, int is_on, int is_tag){
			var cfg = new DynamicTag();
			cfg.id = id;
			cfg.is_on = is_on;
			cfg.is_tag = is_tag;
			mDicDynamicTagCfg[id] = cfg;
		}

		/// <summary>
		/// Stores the voice file name for one id. A repeated id replaces the earlier name.
		/// </summary>
		public void InitMonsterVoice(int id, string voice_file_name){
			var cfg = new MonsterVoice();
			cfg.id = id;
			cfg.voice_file_name = voice_file_name;
			mDicMonsterVoice[id] = cfg;
		}

        /// <summary>
        /// Empties the dictionaries and then calls two Lua functions in this order. The GlobalCfg
        /// and ConstCfg objects and the version strings are left as they are. It returns true
        /// whatever the Lua calls do.
        /// </summary>
        public bool Init()
        {
            mDicSysMonster.Clear();
            mDicEffectGfx.Clear();
            mDicInstance.Clear();
            mDicSceneCfg.Clear();
            mDicNpcTransferpath.Clear();
            mDicPrimaryAi.Clear();
            mDicItemEquip.Clear();
            mDicPeopleUpgradeProperty.Clear();
            mDicTransmitBox.Clear();
            mDicTitle.Clear();
            mDicTaskCounterHeadShow.Clear();
            mDicSubObj.Clear();
            mDicIllusion.Clear();
            mDicTrustshipConfig.Clear();
            mDicMountConfig.Clear();
            mDicTransformConfig.Clear();
            mDicTransformCareer.Clear();
            mDicMineCfg.Clear();
            mDicTrendItemCfg.Clear();
            mDicCutsceneCfg.Clear();
            mDicCutsceneAsideCfg.Clear();
            mDicCutsceneBossShowCfg.Clear();
            mDicCameraFollowArameterCfg.Clear();
            mDicCountryTagCfg.Clear();
            mDicDynamicTagCfg.Clear();
            mDicMonsterVoice.Clear();

            // The clears must come before these calls, so rows stored by Init* while they run land
            // in empty tables.
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.InitCountExcleDataToCS");
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.InitDatasExcleDataToCS");
            return true;
        }

        /// <summary>
        /// Each lookup checks ContainsKey and then reads the indexer, which means two dictionary
        /// lookups. A missing id gives null rather than an exception, so callers must check for
        /// null.
        /// </summary>
        public sys_monster getsys_monsterById(int monsterId)
        {
            if (mDicSysMonster.ContainsKey(monsterId))
            {
                return mDicSysMonster[monsterId];
            }

            return null;
        }

        /// <summary>
        /// Returns null when no effect row has this id.
        /// </summary>
        public EffectGfxCfg getEffectGfxCfgById(int id)
        {
            if (mDicEffectGfx.ContainsKey(id))
            {
                return mDicEffectGfx[id];
            }

            return null;
        }

        /// <summary>
        /// Returns the live effect table, not a copy, so entries added by InitEffectGfxCfg later
        /// are visible through it.
        /// </summary>
        public Dictionary<int, EffectGfxCfg> getEffectGfxCfgTable()
        {
            return mDicEffectGfx;
        }

        

        /// <summary>
        /// The key is the scene id that InitInstance used, not the instance row id.
        /// </summary>
        public Instance GetInstanceBySceneId(int sceneId)
        {
            if(mDicInstance.ContainsKey(sceneId))
            {
                return mDicInstance[sceneId];
            }
            return null;
        }
        
        /// <summary>
        /// Returns null when no active-behaviour row has this id.
        /// </summary>
        public PrimaryAi getPrimaryAiById(int id)
        {
            if(mDicPrimaryAi.ContainsKey(id))
            {
                return mDicPrimaryAi[id];
            }
            return null;
        }

        /// <summary>
        /// Returns the live equipment table, shared with getitem_equipById.
        /// </summary>
        public Dictionary<int, item_equip> Get_item_equipMap(){
            return mDicItemEquip;
        }


        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public PeopleUpgradePropertiesTable getPeopleUpgradePropertiesTableById(int id)
        {
            if(mDicPeopleUpgradeProperty.ContainsKey(id))
            {
                return mDicPeopleUpgradeProperty[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null for an unknown scene. The instType of the record is -1 when no instance was
        /// loaded for the scene before it.
        /// </summary>
        public SceneCfg getSceneCfgById(int id)
        {
            if(mDicSceneCfg.ContainsKey(id))
            {
                return mDicSceneCfg[id];
            }
            return null;
        }
        /// <summary>
        /// Returns the live transmit box table for callers that need to go through all boxes.
        /// </summary>
        public Dictionary<int, transmit_box> get_transmit_box()
        {
            return mDicTransmitBox;
        }

        /// <summary>
        /// Returns null when no transmit box has this id.
        /// </summary>
        public transmit_box gettransmit_boxById(int id)
        {
            if (mDicTransmitBox.ContainsKey(id))
            {
                return mDicTransmitBox[id];
            }

            return null;
        }


        /// <summary>
        /// Looks in the same table that Get_item_equipMap returns.
        /// </summary>
        public item_equip getitem_equipById(int id)
        {
            if (mDicItemEquip.ContainsKey(id))
            {
                return mDicItemEquip[id];
            }

            return null;
        }

        /// <summary>
        /// Returns false for every skill id; the argument is not read.
        /// </summary>
        public bool IsGoddessSkill(int idSkill)
        {
            return false;
        }

        /// <summary>
        /// Returns null when no title has this id.
        /// </summary>
        public title gettitleById(int id)
        {
            if (mDicTitle.ContainsKey(id))
            {
                return mDicTitle[id];
            }

            return null;
        }

        /// <summary>
        /// Returns null when no row has this id. Otherwise the record holds the five icons in index
        /// order.
        /// </summary>
        public npc_change_task_counter_out_head_show GetTaskCounterHeadShowById(int id)
        {
            if (mDicTaskCounterHeadShow.ContainsKey(id))
            {
                return mDicTaskCounterHeadShow[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null for an unknown template id.
        /// </summary>
        public subObjCfg getSubObjById(int id)
        {
            if (mDicSubObj.ContainsKey(id))
            {
                return mDicSubObj[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public Illusion getIllusionById(int id)
        {
            if (mDicIllusion.ContainsKey(id))
            {
                return mDicIllusion[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public TrustShipConfig getTrustshipConfigById(int id)
        {
            if (mDicTrustshipConfig.ContainsKey(id))
            {
                return mDicTrustshipConfig[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no mount has this id.
        /// </summary>
        public MountConfig getMountConfigById(int id)
        {
            if (mDicMountConfig.ContainsKey(id))
            {
                return mDicMountConfig[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public TransformConfig getTransformConfigById(int id)
        {
            if (mDicTransformConfig.ContainsKey(id))
            {
                return mDicTransformConfig[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no career has this id.
        /// </summary>
        public TransformCareer getTransformCareerById(int id)
        {
            if (mDicTransformCareer.ContainsKey(id))
            {
                return mDicTransformCareer[id];
            }
            return null;
        }

        /// <summary>
        /// The record returned also carries the drop models added by InitMineDropModel. It is null
        /// for an unknown id.
        /// </summary>
        public mine getmineById(int id)
        {
            if (mDicMineCfg.ContainsKey(id))
            {
                return mDicMineCfg[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no item has this id.
        /// </summary>
        public trends_item gettrends_itemById(int id)
        {
            if (mDicTrendItemCfg.ContainsKey(id))
            {
                return mDicTrendItemCfg[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no cutscene has this id.
        /// </summary>
        public CutsceneCfg getCutsceneCfgById(int id)
        {
            if (mDicCutsceneCfg.ContainsKey(id))
            {
                return mDicCutsceneCfg[id];
            }
            return null;
        }

        /// <summary>
        /// Returns the live cutscene table itself.
        /// </summary>
        public Dictionary<int, CutsceneCfg> getCutsceneCfgTable()
        {
            return mDicCutsceneCfg;
        }
        

        /// <summary>
        /// Returns null when no aside row has this id.
        /// </summary>
        public CutsceneAsideCfg getCutsceneAsideCfgById(int id)
        {
            if (mDicCutsceneAsideCfg.ContainsKey(id))
            {
                return mDicCutsceneAsideCfg[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no boss show row has this id.
        /// </summary>
        public CutsceneBossShowCfg getCutsceneBossShowCfgById(int id)
        {
            if (mDicCutsceneBossShowCfg.ContainsKey(id))
            {
                return mDicCutsceneBossShowCfg[id];
            }
            return null;
        }

        /// <summary>
        /// Returns whichever object InitGlobalCfg stored last, or the default from the constructor.
        /// </summary>
        public GlobalCfg getGolbalCfg()
        {
            return mGlobalCfg;
        }

        /// <summary>
        /// Returns the ConstCfg stored last by InitConstConfig. Before that, it is the default
        /// object from the constructor.
        /// </summary>
        public ConstCfg getConstCfg() 
        {
            return mConstCfg;
        }

        /// <summary>
        /// The parameter is matched against the id that InitCatchMonster stored. Returns null when
        /// there is no row.
        /// </summary>
        public CatchMonster getCatchMonsterById(int npcTID) 
        {
            if (mDicCatchMosnterCfg.ContainsKey(npcTID))
            {
                return mDicCatchMosnterCfg[npcTID];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no camera row has this id.
        /// </summary>
        public CameraFollowArameter getCameraFollowArameterById(int id) 
        {
            if (mDicCameraFollowArameterCfg.ContainsKey(id))
            {
                return mDicCameraFollowArameterCfg[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when no tag has this id.
        /// </summary>
        public CountryTag getCountryTagById(int id) 
        {
            if (mDicCountryTagCfg.ContainsKey(id))
            {
                return mDicCountryTagCfg[id];
            }
            return null;
        }
		
		/// <summary>
		/// Returns null when no voice row has this id.
		/// </summary>
		public MonsterVoice getMonsterVoiceById(int id) 
        {
            if (mDicMonsterVoice.ContainsKey(id))
            {
                return mDicMonsterVoice[id];
            }
            return null;
        }

        /// <summary>
        /// Returns the live country tag table, shared with getCountryTagById.
        /// </summary>
        public Dictionary<int, CountryTag> getCountryTagTable()
        {
            return mDicCountryTagCfg;
        }

        /// <summary>
        /// Returns null when no dynamic tag has this id.
        /// </summary>
        public DynamicTag getDynamicTagById(int id) 
        {
            if (mDicDynamicTagCfg.ContainsKey(id))
            {
                return mDicDynamicTagCfg[id];
            }
            return null;
        }
    }
}
