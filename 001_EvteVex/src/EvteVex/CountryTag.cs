
namespace EvteVex
{
public class CountryTag
{
	public int id;	//索引Id
	/// <summary>
	/// Holds an effect id, not a country id.
	/// </summary>
	public int country_tag;	//国家光效Id
}
}
