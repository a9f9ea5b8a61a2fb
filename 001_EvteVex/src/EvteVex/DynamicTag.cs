
namespace EvteVex
{
public class DynamicTag
{
	public int id;	//动态标签
	public int is_on;	//开关
	/// <summary>
	/// is_on and is_tag are integer flags.
	/// </summary>
	public int is_tag;	//是否取消
}
}
