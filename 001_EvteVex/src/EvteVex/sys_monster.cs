
namespace EvteVex
{
public class sys_monster
{
	public int id;	//物件id
	public string models;	//模型索引
	public float model_speed;	//通常走路
	public float model_speed_fight;	//战斗时走路
	public string monster_name;	//物件名称
	public float click_fly_pram2;	//飞行GFX垂直高度
	public string talk_sound;	//聊天语音
	public int monster_level;	//等级
	public string appellation;	//称号
	/// <summary>
	/// An integer category, not a boolean.
	/// </summary>
	public int if_boss;	//Boss类别
	public float model_radius;	//模型半径
	public float hide_model_dist;	//隐藏距离
	public int default_skills;	//物件初始技能
	public int can_be_selected;	//是否可选择
	public int basic_strategy;	//攻击方式
	public int monster_type;	//物件类别
	public string monster_die_voice;	//死亡语音
	public int if_rotation_oriented;	//是否旋转朝向目标
	public int client_country_war_monster_type;	//国战武器类型
	public int if_show_hp;	//是否显示血条
	public int if_show_head_message;	//是否显示头顶信息
	public int profession;	//职业
	public string monster_pate_top_title_name;	//头顶称号
	/// <summary>
	/// The column name and its note differ, so check the table before using this value.
	/// </summary>
	public int client_is_show_monster;	//技能飞行物避障
	/// <summary>
	/// This is a scale factor applied to the model.
	/// </summary>
	public float model_scalar;	//模型缩放
	public int mat_index;	//使用材质球下标
	public int if_not_npc_use_for_ally;	//NPC转为战场阵营
}
}
