
namespace EvteVex
{
public class EffectGfxCfg
{
	public int id;	//gfx的序号
	public string gfx;	//gfx资源的名字
	/// <summary>
	/// The effect is hung on this named point.
	/// </summary>
	public string hang_point;	//特效挂载的点
	public int effects_type;	//特效的类型
	public float effects_parameter1;	//特效参数1
	public float effects_parameter2;	//特效参数2
}
}
