
/*
 * Describes an NPC transfer point; dstMapIds has five slots, zero until assigned.
 */
namespace EvteVex
{
public class NpcTransferInfo
{
    public int id;  
	public int npcId;
    public int npcPosX;
    public int npcPosZ;  
	public int srcMapId;
	public int[] dstMapIds = new int[5]; 
	public ulong camp;
	public int whether_can_transfer_in_change_stata;
}
}
