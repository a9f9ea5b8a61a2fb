/*
 * Plays out an NPC's death. On the first tick it calls the NPC's OnDead; after a player kill it
 * may first slide the body away from the killer; after a wait it calls BeginDisappear. SetKiller
 * chooses the slide and the wait, and Tick_Move either moves the body or counts the wait down.
 */
using UnityEngine;

namespace EvteVex
{
    class NPCWorkDead : NPCWork
    {
        private Vector3 mDestPos;
        private bool mIsMoving;
        private float mWaitingTime;

        public NPCWorkDead(NPCWorkManager workMan)
            : base(NPC_WORK.DEAD, workMan)
        {
            // An empty mask means CanTransferTo allows nothing but DEAD while this work holds a
            // slot.
            mTransMask = 0;
            this.Reset();
        }

        public override void Reset()
        {
            this.mIsMoving = false;
            this.mWaitingTime = 0;

            base.Reset();
        }

        public void SetKiller(ulong idKiller, int idSkill, int sectionIdx, uint modifier)
        {
            if (Global.ISPLAYERID(idKiller))
            {
                Player killer = Singleton<Game>.Instance.PlayerMan.GetPlayer(idKiller);
                DFSkill.SkillTempl templ = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
                // A missing killer or skill template leaves no slide and a wait of 0, so the NPC
                // starts disappearing on the first tick.
                if (killer == null || templ == null)
                    return;

                DFSkill.SkillSection section = templ.GetSection(sectionIdx);
                if (section != null)
                {
                    Vector3 direction = mNPC.GetPos() - killer.GetPos();
                    direction.Normalize();

                    float modifierFlyParamK = 1.0f;
                    // Modifier bit 2 raises the push by half.
                    if ((modifier & 2u) != 0)
                        modifierFlyParamK = 1.5f;
                    float flyParamRandomK = Random.Range(0.8f, 1.0f);
                    // Multiplies the NPC's and the section's fly parameters, the modifier factor,
                    // a random factor from 0.8 to 1.0, and 5. Example: 1 × 2 × 1 × 0.9 × 5 gives 9
                    // units along the killer-to-NPC direction.
                    float deathFlyDist = this.mNPC.FlyParam * section.flyParam * modifierFlyParamK * flyParamRandomK * 5.0f;
                    
                    this.mDestPos = this.mNPC.CalculatePositionAt(this.mNPC.GetPos() + deathFlyDist * direction);

                    this.mIsMoving = true;
                    // The wait counts down only after the slide, so the slide time at speed 20 is
                    // taken off. Example: a RetentionTime of 10 and a 9 unit slide give 10 − 0.45
                    // − 3.5 = 6.05 seconds.
                    this.mWaitingTime = mNPC.RetentionTime - (this.mDestPos - this.mNPC.GetPos()).magnitude / 20f - 3.5f;
                }
                // The death voice plays for any player kill whose monster template is found, even
                // without a section.
                sys_monster _templ = DataContainer.Instance.getsys_monsterById(this.mNPC.TID);
                if (_templ != null)
                {
                        Bean<SoundPlayer>.Instance.Play2DSoundFile(_templ.monster_die_voice, 0f, true, false);
                }
            }
            else
            {
                // Non-player killers give no slide, only a wait of RetentionTime minus 3.5.
                this.mWaitingTime = this.mNPC.RetentionTime - 3.5f;
            }
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
            mNPC.OnDead();
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            this.Tick_Move(deltaTime);
            return true;
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        private bool Tick_Move(float deltaTime)
        {
            // BeginDisappear is called on each tick once the wait is at or below zero.
            if (!this.mIsMoving)
            {
                this.mWaitingTime -= deltaTime;
                if (this.mWaitingTime <= 0)
                {
                    this.mNPC.BeginDisappear();
                }
                return false;
            }

            Vector3 curPos = this.mNPC.GetPos();
            Vector3 moveDir = this.mDestPos - curPos;
            float speed = 20f;
            float distSquare = moveDir.sqrMagnitude;
            moveDir = moveDir.normalized;
            float dist = speed * deltaTime;
            // Arrival means the remaining distance fits in one step at speed 20; the body stops
            // where it is, within that step, without snapping to mDestPos.
            if (distSquare <= dist * dist)
            {
                // 到达目标点
                this.mIsMoving = false;
            }
            else
            {
                // A missing motor or a failed move ends the slide early and starts the wait.
                if (this.mNPC.Motor == null || !this.mNPC.Motor.DoSimpleMove(deltaTime, moveDir, speed, false, false, false))
                {
                    this.mIsMoving = false;
                }
            }
            return true;
        }



    }
}
