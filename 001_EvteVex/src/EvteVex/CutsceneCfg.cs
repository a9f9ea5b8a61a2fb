
/*
 * Links a cutscene id to related records; nextCutsceneId starts at -1.
 */
namespace EvteVex
{
public class CutsceneCfg
{
	public int id;	//副本id
	public string name;	//副本名称
    public int transmit_box_id;
    public int cutscene_aside;
    public int cutscene_boss_show;
    public int if_not_camera_reset;
    public int nextCutsceneId = -1;
};
}
