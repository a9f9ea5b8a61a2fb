
/*
 * Describes a controlled-travel setup chosen by trustShipType, with six free-form string
 * parameters and ids for the transfer, mount, path and skills.
 */
namespace EvteVex
{
public class TrustShipConfig
{
	public int id;
	public int trustShipType;	//类型；1->强制转乘等；2->脚本控制飞行等；3->触发镜头动画
	public string param0;
	public string param1;
	public string param2;
	public string param3;
	public string param4;
	public string param5;
	public int time;	//时间
	public int canMoveCam;	//是否接管于玩家（ture时可移动）
	public int transId;	//强制转乘目标id
	public int mountId;	//坐骑id
	public int pathId;
	public int skillTemplateId;	//技能模板ID
	public int pathType;	//path类型：0->npc循环，1->树枝，2->Clone，3->飞行，4->镜头动画
	public int startSkillId;
	public int endSkillId;
}
}
