
/*
 * Describes a transformation; careerIds has six slots, zero until assigned.
 */
namespace EvteVex
{
public class TransformConfig
{
	public int id;	//ID
	public int if_collection_mine;	//是否使用采集物作为变身
	public int change_type;	//变身类型
	public string change_name;	//变身名称
	public int[] careerIds = new int[ 6 ];
}
}
