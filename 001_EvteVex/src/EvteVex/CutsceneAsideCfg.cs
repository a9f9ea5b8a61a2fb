
/*
 * Holds per-id narration as three parallel four-slot arrays, each pre-filled with empty strings.
 */
namespace EvteVex
{
public class CutsceneAsideCfg
{
	public int id;
	public string[] subtitlecontrol = new string[ 4 ]{"", "", "", ""};	//主角旁白结束退出cutscene 
	public string[] subtitle = new string[ 4 ]{"", "", "", ""};	//主角旁白字幕
	public string[] voice = new string[ 4 ]{"", "", "", ""};	//主角旁白声音
}
}
