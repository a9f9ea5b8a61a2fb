
namespace EvteVex
{
public class PrimaryAi
{
	public int id;	//id
	public int accord_passive;	//是否相应怪物检查
	/// <summary>
	/// A timing value, in the table's units.
	/// </summary>
	public int retention_time;	//巡逻停留时间
}
}
