
namespace EvteVex
{
public class TransformCareer
{
	public int id;	//ID
	public int if_person_change;	//变身模板
	public string change_model_male;	//男变身模型
	public string change_model_female;	//女变身模型
	/// <summary>
	/// Holds the walking speed while transformed.
	/// </summary>
	public float model_speed;	//行走速度
}
}
