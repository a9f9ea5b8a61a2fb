
namespace EvteVex
{
public class transmit_box
{
	public int id;	//传送器id
	public int transmite_now_mapid;	//当前地图id
	public int transmite_target_mapid;	//传送目的地图id
	/// <summary>
	/// The destination's x/y/z are stored as integers.
	/// </summary>
	public int transmite_now_mapid_x;	//传送猎鹰x坐标
	public int transmite_now_mapid_y;	//传送猎鹰y坐标
	public int transmite_now_mapid_z;	//传送猎鹰z坐标
	public string transmite_models;	//传送器模型
	public string transmite_name;	//猎鹰名称
	public int transmite_region_x;	//合理场景范围x
	public int transmite_region_y;	//合理场景范围y
	public int transmite_region_z;	//合理场景范围z
	public int transmite_level_limit;	//范围等级
	/// <summary>
	/// A ulong, so it can hold camp bit flags.
	/// </summary>
	public ulong transmite_camp_limit;	//可使用国战阵营
	public int warfare_use;	//阵营战专用
	public int trigger_type;	//传送器碰撞类型
	public string show_icon;	//传送器图片名
	public int show_icon_high;	//传送器ICON高度
}
}
