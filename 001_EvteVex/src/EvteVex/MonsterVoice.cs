
/*
 * Maps a voice id to a sound file path string.
 */
namespace EvteVex
{
public class MonsterVoice
{
	public int id;	//声音ID
	public string voice_file_name;	//相对路径
}
}
