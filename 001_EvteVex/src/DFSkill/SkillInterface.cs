/*
 * Abstract contract the skill checks call for host identity, level, cooldown readiness, target
 * death, squared distance and area shape tests (circle, rectangle, sector); SkillImplement
 * supplies the client version.
 */
namespace DFSkill
{
    //功能：技能系统需要接口定义
    //需要实现的接口
    abstract public class SkillInterface
    {
        //获取自身ＩＤ
        abstract public long GetSelfId();
		
		//获取职业
        abstract public char GetOccupation();

        //是否可使用(冷却时间)
        abstract public bool CheckCoolDown(int skillid,int sectId);

        //目标是否死亡
        abstract public bool IsDeath(long target);

        //获取到目标的距离
        abstract public float GetSquareDistance(long target);

        //获取自己的等级
        abstract public int GetSelfLevel();

        //AOE判断，扇形，矩形，全屏
        abstract public bool InCircle(long target, int radius);
        abstract public bool InRect(long target, int width, int length);
        abstract public bool InSector(long target, int radius, int fanAngle);
    }

}
