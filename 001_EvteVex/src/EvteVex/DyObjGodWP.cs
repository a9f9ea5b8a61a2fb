/*
 * Represents a god-weapon drop in the scene. Its model and name come from a mine template found by
 * the server's template id. Init must succeed before any Mine* property or GetNameColor is read,
 * because each of them reads that template. InitGameObjectState puts the root on the drop layer,
 * moves the model's box collider onto it and builds a header panel sized from that collider.
 */
using UnityEngine;
using GNET;

namespace EvteVex
{
	public class DyObjGodWP : DynamicObject
	{
		/// <summary>
		/// Null until Init finds the template; Gather_Time and every Mine* property read it without
		/// a check.
		/// </summary>
		private mine mDataMine = null;
		protected bool mbPickedUp = false;


		public float Gather_Time
		{
			get
			{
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

		public DyObjGodWP()
		{
			mDyObjType = DYOBJ_TYPE.GOD_WEAPON;
		}

		public override bool Init(MatterShowInfo info)
		{
			// Returns false without calling base.Init when no mine entry exists for the template
			// id, so no root object is built.
			mDataMine = DataContainer.Instance.getmineById(info.base_info.templid);
            if(mDataMine == null)
            {
                return false;
            }
            // Only the first entry of the template's drop-model list is used.
            mModelName = mDataMine.mine_dropmodel[0];
			mName = mDataMine.mine_name;

			return base.Init(info);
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
            BoxCollider collider = mRootGameObject.AddComponent<BoxCollider>();
            // The root gets a copy of the body's box and the body's own box is disabled, so only
            // the root's collider stays active.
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
				mHeaderPanel.TargetHeight = collider.size.y;
                mHeaderPanel.RelativeHeight = headPanelRelativeHeight;
                mHeaderPanel.SetName(mName);
				mHeaderPanel.SetNameColor(GetNameColor());
				mHeaderPanel.Show(IsDyObjHeaderVisiable());
			}
		}

        public Color GetNameColor()
        {
            // Matches are exact. A group of 256 gives NAMECOLS[1], but 257 matches neither pair
            // and falls through to green.
            if (MineGroup == 1 || MineGroup == 256)
            {
                return PlayerUtil.NAMECOLS[1];
            }
            else if (MineGroup == 2 || MineGroup == 512)
            {
                return PlayerUtil.NAMECOLS[3];
            }
            else
            {
                return Color.green;
            }
        }
	}
}
