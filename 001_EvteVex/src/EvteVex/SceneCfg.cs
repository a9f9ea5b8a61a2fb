
namespace EvteVex
{
public class SceneCfg
{
	public int id;	//地图id
	public int if_map_revive;	//死亡原地复活
	public int map_type;	//地图类型
	public int instType;	//副本模式
	public string map_resources;	//地图资源
	public string mappath_config;	//服务端寻路配置
    public string backgroud_music; //背景音乐
	/// <summary>
	/// The note says max player count, while the name says sight.
	/// </summary>
	public int map_player_max_sight;	//最大人数
	public string map_name;	//场景地图
	public string monster_config;	//initmonster
	public string client_config;	//环境气氛音效
	public string reach_config;	//点击寻路光效
	public string forbid_skills;	//禁止施放技能
	public int enter_gfx;	//入场光效
	public int if_auto_on_hook;	//是否是挂机地图
	public int map_country;	//主场国家
	public int if_country_war_map;	//国战地图
	public int if_loading;	//是否加载进度条
	/// <summary>
	/// The column name and its note differ, so check the table before using this value.
	/// </summary>
	public int fly_high;	//副本复活点
	public int if_use_fly_path;	//是否使用飞机寻路
	public float auto_scope;	//自动巡航范围
}
}
