/*
 * Represents a gatherable mine whose model, name, camps and display rules come from a mine
 * template found by template id at Init. The Mine* properties expose template fields and require
 * Init to have succeeded. InitGameObjectState moves the model's collider to the root and builds
 * the header panel the same way the other drop objects here do. Subclasses can change the model,
 * name color and camp test by overriding GetModelName, GetNameColor and CheckMineCamp.
 */
using UnityEngine;
using GNET;

namespace EvteVex
{
	public class DyObjMine : DynamicObject
	{
		/// <summary>
		/// Null until Init succeeds. Every property except GatherNowarState reads it without a
		/// check.
		/// </summary>
		private mine mDataMine = null;
		protected bool mbPickedUp = false;

		public float Gather_Time 
		{
			get {
				return mDataMine.mine_collect_time;
			}
		}

		public int MineID
		{
			get
			{
				return mDataMine.id;
			}
		}

        public int MineCounterIndex
        {
            get
            {
                return mDataMine.counter_index;
            }
        }

        public int MineCounterMaxCout
        {
            get
            {
                return mDataMine.counter_max_count;
            }
        }

		public long MineGroup
		{
			get
			{
				return mDataMine.mine_group;
			}
		}

        public int GatherNowarState
	    {
	        // Unlike the other properties, this one returns 0 when no template is loaded.
	        get { return mDataMine != null ? mDataMine.if_not_gather_out_no_war_state : 0 ; }
	    }

		public DyObjMine()
		{
			mDyObjType = DYOBJ_TYPE.MINE;
		}

		public override bool Init(MatterShowInfo info)
		{
			mDataMine = DataContainer.Instance.getmineById(info.base_info.templid);
            if(mDataMine == null)
            {
                // Fails before base.Init, so a mine with an unknown template is never built.
                return false;
            }
            mModelName = GetModelName();
			mName = mDataMine.mine_name;
            // Camp and enemy camp come from the extended server info, not from the template.
            mCamp = info.ext_info.camp;
            mEnemyCamp = info.ext_info.enemy_camp;

			return base.Init(info);
		}

	    /// <summary>
	    /// Returns the first drop model, or an empty string when no template is loaded.
	    /// </summary>
	    protected virtual string GetModelName()
	    {
	        if(mDataMine != null)
	        {
	            return mDataMine.mine_dropmodel[0];
	        }
	        return "";
	    }

		protected override void InitGameObjectState()
		{
			base.InitGameObjectState();

			if(mCharacter == null || RootObject == null)
				return;

			InitAnimatorState();

			GameObject body = mCharacter.gameObject;
			if(body == null)
				return;

            mRootGameObject.layer = (int)ACTOR_LAYER.LAYER_DROP;
            // Copying the body's box onto the root and disabling the original leaves only the
            // root's box active.
            BoxCollider collider = mRootGameObject.AddComponent<BoxCollider>();
            BoxCollider bodycollider = body.GetComponent<BoxCollider>();
			
            if (collider && bodycollider)
            {
                collider.center = bodycollider.center;
                collider.size = bodycollider.size;
                bodycollider.enabled = false;
            }

			float headPanelRelativeHeight = 0.2f;

			mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
			if (mHeaderPanel)
			{
				mHeaderPanel.TargetActor = mRootGameObject;
				// The panel height follows the collider's y size.
				mHeaderPanel.TargetHeight = collider.size.y;
                mHeaderPanel.RelativeHeight = headPanelRelativeHeight;
                mHeaderPanel.SetName(mName);
				mHeaderPanel.SetNameColor(GetNameColor());
				mHeaderPanel.Show(IsDyObjHeaderVisiable());
			}
		}

		public override bool IsDyObjHeaderVisiable()
		{
            // The name shows only when the base allows it and either the mine can be captured now
            // or the template's name_display flag is set.
            return base.IsDyObjHeaderVisiable() && (GatherState == DYOBJ_GATHERSTATE.GatherState_CanCapture || mDataMine.name_display);
		}

        public virtual Color GetNameColor()
        {
            return Color.green;
        }

		/// <summary>
		/// Tests the group pairs in order, from 1/256 and 2/512 up to 128/32768. Only the first
		/// pair present in MineGroup is checked, against the matching camp bit of the host player.
		/// For example, MineGroup 256 with camp 3 hits the first branch and camp &amp; 1 is set, so
		/// the result is true. MineGroup 6 stops at the 2/512 branch and never tests bit 4.
		/// </summary>
		public virtual bool CheckMineCamp()
		{
			bool result = false;
			ulong camp = Singleton<Game>.Instance.GetHostPlayer().Camp;

			if ((MineGroup & 1) != 0 || (MineGroup & 256) != 0)
			{
				if ((camp & 1ul) != 0)
				{
					result = true;
				}
			}
			else if ((MineGroup & 2) != 0 || (MineGroup & 512) != 0)
			{
				if ((camp & 2ul) != 0)
				{
					result = true;
				}
			}
            else if ((MineGroup & 4) != 0 || (MineGroup & 1024) != 0)
            {
                if ((camp & 4ul) != 0)
                {
                    result = true;
                }
            }
            else if ((MineGroup & 8) != 0 || (MineGroup & 2048) != 0)
            {
                if ((camp & 8ul) != 0)
                {
                    result = true;
                }
            }
            else if ((MineGroup & 16) != 0 || (MineGroup & 4096) != 0)
            {
                if ((camp & 16ul) != 0)
                {
                    result = true;
                }
            }
            else if ((MineGroup & 32) != 0 || (MineGroup & 8192) != 0)
            {
                if ((camp & 32ul) != 0)
                {
                    result = true;
                }
            }
            else if ((MineGroup & 64) != 0 || (MineGroup & 16384) != 0)
            {
                if ((camp & 64ul) != 0)
                {
                    result = true;
                }
            }
            else if ((MineGroup & 128) != 0 || (MineGroup & 32768) != 0)
            {
                if ((camp & 128ul) != 0)
                {
                    result = true;
                }
            }

			// Returns false when no group bit is set, or when the player lacks the camp bit of the
			// first matching group.
			return result;
		}
	}
}
