
namespace EvteVex
{
public class CatchMonster
{
	public int id;	//伸手抓怪(骗招)配置ID
	public int collectTime;	//采集时间（单位：毫秒）
	/// <summary>
	/// Distance is in metres and time in milliseconds.
	/// </summary>
	public int collectFar;	//采集的距离（单位：米）
}
}
