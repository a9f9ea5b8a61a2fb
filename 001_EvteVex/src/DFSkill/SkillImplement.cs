/*
 * Implements SkillInterface for the client by reading the host player, NPC and player managers
 * through the Game singleton. Distances and the area tests work on positions, and the rectangle
 * and sector tests turn the target's offset into the host's facing, taken from GetDirection in the
 * XZ plane. A missing host mostly yields neutral values (0, '0' or false).
 */
using System;
using EvteVex;
using UnityEngine;
namespace DFSkill
{
    ///此类主要用于获取客户端各种接口客户端实现
    class SkillImplement : SkillInterface
    {
        public override bool CheckCoolDown(int skillid, int sectIdx)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                Skill skill = Singleton<Game>.Instance.GetHostPlayer().GetSkill(skillid);
                if (skill != null)
                {
                    // Cooldown here means the skill's full readiness through ReadToCast, not just
                    // its cooldown flag.
                    return skill.ReadToCast(sectIdx);
                }
                return false;
            }
            return false;
        }
        public override char GetOccupation()
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return '0';
            // Casts the profession number to a char code, so profession 3 gives the char with code
            // 3, not '3'.
            return (char)Singleton<Game>.Instance.GetHostPlayer().Profession;
        }

        public override long GetSelfId()
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return 0;
            return (long)Singleton<Game>.Instance.GetHostPlayer().CID;
        }

        public override bool IsDeath(long target)
        {
            // The id is classified as an NPC or a player; an unknown or absent target counts as
            // not dead.
            if (Global.ISNPCID((ulong)target))
            {
                NPC tNPC = Singleton<Game>.Instance.NPCMan.GetNPC((ulong)target);
                return tNPC != null && tNPC.IsDead();
            }
            if (Global.ISPLAYERID((ulong)target))
            {
                Player tPlayer = Singleton<Game>.Instance.PlayerMan.GetPlayer((ulong)target);
                return tPlayer != null && tPlayer.IsDead();
            }
            return false;
        }

        public override int GetSelfLevel()
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return 0;
            return Singleton<Game>.Instance.GetHostPlayer().Level;
        }

        public override float GetSquareDistance(long target)
        {
            // With no host, 0 is returned, which passes any positive range.
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return 0;

            Vector3 curPos = Singleton<Game>.Instance.GetHostPlayer().GetPos();
            Vector3 targetPos;
            if (!Util.GetTargetPos((ulong)target, out targetPos))
            {
                //不存在该目标
                return 10000;
            }

            return (curPos - targetPos).sqrMagnitude;
        }

        //是否在圆
        public override bool InCircle(long target, int radius)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return false;

            if (GetSquareDistance(target) < radius * radius)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //是否在矩形
        public override bool InRect(long target, int width, int length)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return false;

            Vector3 myPos = Singleton<Game>.Instance.GetHostPlayer().GetDirection();

            Vector3 targetPos;
            if (!Util.GetTargetPos((ulong)target, out targetPos))
            {
                return false;
            }


            //计算角度
            double q = Math.Atan2(myPos.x, myPos.z);

            Vector3 hostPos = Singleton<Game>.Instance.GetHostPlayer().GetPos();
            double dx = targetPos.x - hostPos.x;
            double dz = targetPos.z - hostPos.z;
            // Rotates the offset into the facing frame: y is the distance ahead and x is the
            // sideways offset.
            double x = dx * Math.Cos(q) - dz * Math.Sin(q);
            double y = dx * Math.Sin(q) + dz * Math.Cos(q);

            // Integer division halves width and length, so width 5 and length 10 accept |x| < 2
            // and 0 < y < 5, with targets only in front.
            if (Math.Abs(x) < width / 2)
            {
                if (y > 0 && y < length / 2)
                {
                    return true;
                }
            }

            return false;
        }

        public override bool InSector(long target, int radius, int fanAngle)
        {
            Vector3 myPos = Singleton<Game>.Instance.GetHostPlayer().GetDirection();
            Vector3 curPos = Singleton<Game>.Instance.GetHostPlayer().GetPos();
            Vector3 targetPos;
            if (!Util.GetTargetPos((ulong)target, out targetPos))
            {
                return false;
            }

            // Both angles are in degrees; DeltaAngle gives the shortest signed difference, so a
            // fanAngle of 90 accepts 45 degrees either side of the facing, within the radius.
            float targetAngle = Mathf.Atan2(myPos.x, myPos.z) * Mathf.Rad2Deg;
            float mAngle = Mathf.Atan2(targetPos.x - curPos.x, targetPos.z - curPos.z) * Mathf.Rad2Deg;

            if (InCircle(target, radius) && Math.Abs(Mathf.DeltaAngle(targetAngle, mAngle)) < fanAngle / 2f)
            {
                return true;
            }
            return false;
        }
    }

}
