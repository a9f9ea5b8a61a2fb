/*
 * Implements a teleport portal configured by a transmit_box record. It can trigger in two ways:
 * Update polls the host player's position against the configured region when trigger_type is 0,
 * and Enter handles a collider entering the model's trigger box. Both paths check the host
 * player's level and camp against the record's limits. On success they send a transmit request for
 * this matter; otherwise they show a message through Lua. Dispose returns the header panel to the
 * resource pool under the name pate_top.
 */
using UnityEngine;
using GNET;

namespace EvteVex
{
	public class DyObjTransmitPortal : DynamicObject
	{
        /// <summary>
        /// The portal record. It stays null when Init fails to find it.
        /// </summary>
        protected transmit_box mCoreData=null;
        /// <summary>
        /// Seconds spent inside the region during the current stay; reset on leaving and after each
        /// half-second check.
        /// </summary>
        protected float mTimeElapse = 0.0f;
        protected bool mbInCollider = false;

        public DyObjTransmitPortal()
		{
			mDyObjType = DYOBJ_TYPE.TRANS_PORT;
			HideModel_Dist = DataContainer.Instance.getConstCfg().DistHideModelTran;
		}

		public override void Dispose()
		{
			base.Dispose();
			if(mHeaderPanel != null && mHeaderPanel.gameObject != null)
			{
				// Recycled after base.Dispose and then cleared, so a later Dispose skips it.
				Bean<ResourceMan>.Instance.RecycleObject("pate_top", mHeaderPanel.gameObject, false);
				mHeaderPanel = null;
			}
		}

		public override bool Init(MatterShowInfo info)
		{
            mCoreData =  DataContainer.Instance.gettransmit_boxById(info.base_info.templid);
            if (mCoreData == null)
            {
                // Logs the missing id before failing.
                LogMan.Logout(LogMan.Tag.Error, "Can Not Find Transmit_Box By Id : {0}", info.base_info.templid);
                return false;
            }
			mModelName = mCoreData.transmite_models;
			mName = mCoreData.transmite_name;

			return base.Init(info);
		}

		protected override void InitGameObjectState()
		{
			base.InitGameObjectState();

            if (mCharacter == null || RootObject == null)
				return;

			InitAnimatorState();

			// Collider
			GameObject body = mCharacter.gameObject;
			if( null != body )
			{
				BoxCollider bc = body.GetComponent<BoxCollider>();
				if (bc == null)
				{
					bc = body.AddComponent<BoxCollider>();
				}
				bc.isTrigger = true;
                bc.center = new Vector3(0, 0, 0);
                // The trigger box is half the region size minus 0.5 on x and z, and 50 high. For
                // example, a region_x of 6 gives 2.5.
                bc.size = new Vector3(mCoreData.transmite_region_x / 2.0f - 0.5f, 50, mCoreData.transmite_region_z / 2.0f - 0.5f);

                float headPanelRelativeHeight = 0.2f;

                mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
                if (mHeaderPanel)
                {
                    mHeaderPanel.TargetActor = mRootGameObject;
                    mHeaderPanel.TargetHeight = mCoreData.show_icon_high;
                    mHeaderPanel.RelativeHeight = headPanelRelativeHeight;
                    // The panel shows the record's icon as a title instead of a name.
                    mHeaderPanel.SetName("");
                    mHeaderPanel.SetNpcTitle(mCoreData.show_icon);
                    mHeaderPanel.Show(IsDyObjHeaderVisiable());
                }
			}
		}

       
        
        HostPlayer _hostPlayer = null;
        HostPlayer hostPlayer
        {
            get
            {
                if (_hostPlayer == null)
                {
                    _hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
                }
                return _hostPlayer;
            }
        }

		public override void Update(float deltaTime)
		{
			base.Update(deltaTime);
            if (mCoreData == null)
            {
                return;
            }

            if (hostPlayer == null)
                return;

            // Any trigger type other than 0 skips position polling here.
            if(mCoreData.trigger_type != 0)
                return;

            Vector3 hostposition = hostPlayer.GetPos();
            Vector3 meposition = GetPos();
			
			// Uses half of each region size minus 0.3 on all three axes. For example, region sizes
			// 6, 4 and 10 allow gaps under 2.7, 1.7 and 4.7.
			if(System.Math.Abs(meposition.x - hostposition.x) < (mCoreData.transmite_region_x / 2.0f - 0.3f ) && System.Math.Abs(meposition.z - hostposition.z) < (mCoreData.transmite_region_z / 2.0f - 0.3f)
                && System.Math.Abs(meposition.y - hostposition.y) < (mCoreData.transmite_region_y / 2.0f - 0.3f))
            {

                if(!mbInCollider)
                {
                    mbInCollider = true;
                    mTimeElapse = 0.0f;
                }
                else
                {
                    mTimeElapse += deltaTime;
                }
            }
            else
            {
                mbInCollider = false;
                mTimeElapse = 0.0f;
            }
            // After more than half a second inside, the checks below run and the timer is cleared,
            // so they repeat about every half second while the player stays.
            if(mTimeElapse > 0.5f)
            {
                // The camp limit is a bit mask tested against the player's camp bits. For example,
                // a limit of 3 lets through camps that have bit 1 or bit 2.
                if(hostPlayer.Level >= mCoreData.transmite_level_limit && (mCoreData.transmite_camp_limit & hostPlayer.Camp) != 0)
                {
                    C2S.CmdTransmitMatter(ID);
                    // The next frame inside restarts the timer from zero, as if the player had
                    // just entered.
                    mbInCollider = false;
                }
                else
                {
                    string showinfo = "";
                    // When both limits fail, the level message takes priority.
                    if(hostPlayer.Level < mCoreData.transmite_level_limit)
                    {
                        showinfo = string.Format(Bean<Locale>.Instance.GetBaseString("LVL_NOT_ENOUGH_TO_TRANSMITE"), mCoreData.transmite_level_limit);
                    }
					else if((mCoreData.transmite_camp_limit & hostPlayer.Camp) == 0)
					{
						showinfo = Bean<Locale>.Instance.GetBaseString("CAMP_NOT_MATCH");
					}

                    // The Lua message call gets a null first argument followed by the text.
                    object[] args = new object[] {null , showinfo };
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", args);
                }
                mTimeElapse = 0.0f;

            }

		}

		/// <summary>
		/// Refreshes only the panel's visibility, rotation and scale.
		/// </summary>
		protected override void UpdateTitle()
		{
			if(mHeaderPanel != null)
			{
				mHeaderPanel.Show(IsDyObjHeaderVisiable());
				mHeaderPanel.UpdateRotationAndScale();
			}
		}

		/// <summary>
		/// Reacts only when the collider belongs to the host player: an ObjectIdentifier in its
		/// children must hold a player id equal to the host's CID. It then runs the same level and
		/// camp checks as Update, but without the half-second delay.
		/// </summary>
		public void Enter(Collider collider)
		{
			ObjectIdentifier objId = Util.GetComponentInChildren<ObjectIdentifier>(collider.gameObject);
			if (objId != null && Global.ISPLAYERID(objId.m_iID))
			{
				HostPlayer player = Singleton<Game>.Instance.GetHostPlayer();
                if (player != null && player.CID == objId.m_iID && mCoreData != null)
				{
					if(player.Level >= mCoreData.transmite_level_limit && (mCoreData.transmite_camp_limit & player.Camp) != 0)
						C2S.CmdTransmitMatter(ID);
					else
                    {
                        string showinfo = "";
                        if(player.Level < mCoreData.transmite_level_limit)
                        {
                            showinfo = string.Format(Bean<Locale>.Instance.GetBaseString("LVL_NOT_ENOUGH_TO_TRANSMITE"), mCoreData.transmite_level_limit);
                        }
						else if((mCoreData.transmite_camp_limit & player.Camp) == 0)
						{
							showinfo = Bean<Locale>.Instance.GetBaseString("CAMP_NOT_MATCH");
						}

                        object[] args = new object[] {null , showinfo };
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", args);
                    }
				}
			}
		}
	}
}
