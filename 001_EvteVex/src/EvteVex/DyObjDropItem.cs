/*
 * Handles drops lying in the world that the host picks up by coming near them. Init fixes the
 * model name before base Init starts the load, and InitGameObjectState adds a collider and name
 * panel once the model arrives. Update, called each frame by the manager, checks the host's
 * distance against the configured pickup distance, calls a cached Lua function with the template
 * id, and sends the pick-up command only when it returns true. It then blocks further attempts
 * until the host leaves range or two seconds pass in range. Enter sends the command directly when
 * the host player's collider touches the drop.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class DyObjDropItem : DynamicObject
    {
        /// <summary>
        /// Set after each attempt whether or not the command was sent; cleared when the host leaves
        /// range or after waitlasttime seconds in range.
        /// </summary>
        protected bool mbPickedUp = false;
        protected int mQuality = 0;

        public bool IsPickUped
        {
            get { return mbPickedUp; }
            set { mbPickedUp = value; }
        }
        public DyObjDropItem()
        {
            mDyObjType = DYOBJ_TYPE.DROP_ITEM;
        }

        public override bool Init(MatterShowInfo info)
        {
            mModelName = "kuang_baoxiang001";
            return base.Init(info);
        }

        protected override void InitGameObjectState()
        {
            // Base setup covers distance, visibility, the transform reset and the gather effects;
            // this adds only the collider and panel.
            base.InitGameObjectState();

			if (mCharacter == null || mRootGameObject == null)
			{
				return;
			}

			this.InitAnimatorState();

			GameObject dyObj = mCharacter.gameObject;
			if (dyObj == null)
			{
				return;
			}

			mRootGameObject.layer = (int)ACTOR_LAYER.LAYER_DROP;
			// Unlike the battle flag, the collider stays on the model, and a 2x2x2 box is added
			// only when the model has none.
			BoxCollider bc = dyObj.GetComponent<BoxCollider>();
			if (bc == null)
			{
				bc = dyObj.AddComponent<BoxCollider>();
				bc.size = new Vector3(2.0f, 2.0f, 2.0f);
			}

			float relHeight = 0.2f;
			//create header panel
			mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
			if (mHeaderPanel)
			{
				mHeaderPanel.TargetActor = mRootGameObject;
				mHeaderPanel.TargetHeight = bc.size.y;
				mHeaderPanel.RelativeHeight = relHeight;

				mHeaderPanel.SetName(mName);
				mHeaderPanel.Show(IsDyObjHeaderVisiable());
			}
		}

        /// <summary>
        /// Host player cached on the first non-null lookup; a null result is looked up again on the
        /// next access.
        /// </summary>
        HostPlayer _hostPlayer = null;
        HostPlayer hostPlayer { get { if (_hostPlayer == null) _hostPlayer = Singleton<Game>.Instance.GetHostPlayer(); return _hostPlayer; } }

        /// <summary>
        /// Seconds accumulated while an already-tried drop stays in range.
        /// </summary>
        private float pickinverval = 0f;
        /// <summary>
        /// 两秒内只允许再拾取一次。预防技能AE反复删掉掉落从而多次拾取。
        /// </summary>
        private const float waitlasttime = 2f;
        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (hostPlayer == null)
                return;

            // While the helper is working and its settings turn auto pickup off, nothing is picked
            // up; when the helper is not working the setting is not read.
            if (Singleton<Game>.Instance.Helper != null && Singleton<Game>.Instance.Helper.IsWorking)
            {
                if (Bean<Config>.Instance.HelperSetting != null && !Bean<Config>.Instance.HelperSetting.AutoPickup)
                    return;
            }

            Vector3 myPos = hostPlayer.GetPos();
            Vector3 pos = GetPos();
            float dropItemPickUpDist = DataContainer.Instance.getConstCfg().PickUpObjDist;
            if (Vector3.Distance(myPos, pos) < dropItemPickUpDist)
            {
                if (mbPickedUp == false)
                {
                    object[] param = { TID };
                    // The cached call returns a result array whose first element is cast to bool,
                    // so it must hold a bool.
                    DataType.DispatchedResult result = Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("UIManager.BpCanAddOneItemQualityExternalCall", param);
                    bool bResult = (bool)result[0];
                    if (bResult == true)
                    {
                        GameSession gsi = Bean<GameSession>.Instance;
                        if (gsi != null)
                        {
                            gsi.CmdCache.CmdPickUpMatter(ID, TID);
                        }
                    }
                    //避免掉落物重复拾取【外层有计时间接调用】
                    mbPickedUp = true;
                }
                else
                {
                    // Worked case: with 0.5 s frames the total reaches 2.0 on the fourth frame,
                    // which is not above waitlasttime, and 2.5 on the fifth, which clears the flag
                    // so the next frame in range tries again.
                    pickinverval += deltaTime;
                    if (pickinverval > waitlasttime)
                    {
                        pickinverval = 0f;
                        mbPickedUp = false;
                    }
                }
            }
            else
            {
                // Leaving range clears the flag but not pickinverval, so a partial count carries
                // into the next stay in range.
                mbPickedUp = false;
            }

        }

        /// <summary>
        /// Only a collider whose children carry an ObjectIdentifier with a player id equal to the
        /// host's CID sends the command; mbPickedUp is neither read nor set here.
        /// </summary>
        public void Enter(Collider collider)
        {
            ObjectIdentifier objId = Util.GetComponentInChildren<ObjectIdentifier>(collider.gameObject);
            if (objId != null && Global.ISPLAYERID(objId.m_iID))
            {
                HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
                if (host != null && host.CID == objId.m_iID)
                {
                    Bean<GameSession>.Instance.CmdCache.CmdPickUpMatter(ID, TID);
                }
            }
        }
    }
}
