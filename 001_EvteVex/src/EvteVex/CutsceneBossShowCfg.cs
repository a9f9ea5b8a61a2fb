
/*
 * Holds boss-introduction text and sound names, each starting empty rather than null.
 */
namespace EvteVex
{
public class CutsceneBossShowCfg
{
	public int id;
	public string boss_show_ui = "";	//人物界面
	public string boss_show_name = "";	//BOSS名字
	public string boss_show_introduce_1 = "";	//人物介绍
	public string voice = "";	//人物出现声音
}
}
