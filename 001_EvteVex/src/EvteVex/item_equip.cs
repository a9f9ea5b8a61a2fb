
namespace EvteVex
{
public class item_equip
{
	public int id;	//物品id
	public string man_equ_avator;	//男装备avator
    /// <summary>
    /// One avatar is kept per gender.
    /// </summary>
    public string woman_equ_avator; //女装备avator
}
}
