
/*
 * Maps a title id to its picture name.
 */
namespace EvteVex
{
public class title
{
	public int id;
	public string title_pic;
}
}
