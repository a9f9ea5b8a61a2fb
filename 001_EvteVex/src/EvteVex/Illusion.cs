
namespace EvteVex
{
public class Illusion
{
	public int id;	//id
	public string man_equ_avator;	//男衣服
	public string woman_equ_avator;	//女衣服
	public string weapon_refine_hang_name;	//武器挂接点
	/// <summary>
	/// Holds up to four weapon effects.
	/// </summary>
	public string[] weapon_refine_eff = new string[ 4 ];	//武器光效
}
}
