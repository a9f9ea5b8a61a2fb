/*
 * Holds a collectible's settings; AddDropModel appends to a list that starts empty and keeps
 * duplicates in insertion order.
 */
using System.Collections.Generic;

namespace EvteVex
{
public class mine
{
    public void AddDropModel(string modelName)
    {
        mine_dropmodel.Add(modelName);
    }

	public int id;	//mineID
	public int mine_collect_time;	//采集时间
	public string mine_name;	//名称
	public int counter_index;	//任务索引
	public int counter_max_count;	//采集排队人数
	public long mine_group;	//采集组
    public List<string> mine_dropmodel = new List<string>();    //死亡模型
	public bool name_display;	//显示名称
	public int if_not_gather_out_no_war_state;	//攻击非战斗状态
}
}
