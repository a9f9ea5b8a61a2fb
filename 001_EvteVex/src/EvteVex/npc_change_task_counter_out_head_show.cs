
/*
 * Holds five icon name slots per id, each null until set.
 */
namespace EvteVex
{
public class npc_change_task_counter_out_head_show
{
	public int id;
	public string[] spy_task_icon = new string[ 5 ];
}
}
