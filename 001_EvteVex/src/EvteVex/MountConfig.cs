
namespace EvteVex
{
public class MountConfig
{
	public int id;	//ID
	public string mount_pos;	//the model a ride loads
	public int if_fly;	//是否飞行
	/// <summary>
	/// Holds the walking speed while mounted.
	/// </summary>
	public float model_speed;	//行走速度
}
}
