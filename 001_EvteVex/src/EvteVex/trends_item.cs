
/*
 * Maps an item id to the model shown while it moves.
 */
namespace EvteVex
{
public class trends_item
{
	public int id;	//物品id
	public string trends_item_model;	//行进中的模型
}
}
