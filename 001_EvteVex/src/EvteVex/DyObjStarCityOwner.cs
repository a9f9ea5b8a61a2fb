/*
 * Shows the owner marker of a star-city stronghold, which has no model. After the base Init it
 * adds a box collider to the root and creates a header panel with a localized rank title, an
 * orange rank color and an orange-red name color. The panel is always visible. Its name and height
 * are set afterwards through SetName and SetHeaderPanelHeight.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
	public class DyObjStarCityOwner : DynamicObject
	{
		public DyObjStarCityOwner()
        {
            mDyObjType = DYOBJ_TYPE.STRONGPOINT_STARCITY_OWNER;
        }

		public override void Dispose()
        {
            base.Dispose();
        }

        public override bool Init(MatterShowInfo info)
        {
            mModelName = "";
            // A failed base Init, or a missing root, makes Init return false before any collider
            // or panel is added.
            if (!base.Init(info))
            {
                return false;
            }

            if (RootObject == null)
            {
                return false;
            }

            BoxCollider boxCollider = mRootGameObject.AddComponent<BoxCollider>();
            // The box has zero width and depth and a height of 28.
            boxCollider.size = new Vector3(0, 28, 0);

			float headPanelRelativeHeight = 0.2f;

			mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
			if (mHeaderPanel)
			{
				mHeaderPanel.TargetActor = mRootGameObject;
                // A fixed height of 9 applies until SetHeaderPanelHeight changes it.
                mHeaderPanel.TargetHeight = 9;
                mHeaderPanel.RelativeHeight = headPanelRelativeHeight;
                mHeaderPanel.SetRank(Bean<Locale>.Instance.GetBaseString("STRONGPOINT_STARCITY_OWNER_OFFICE"));
                mHeaderPanel.SetRankEffColor(new Color(255f / 255f, 150f / 255f, 0f));
                mHeaderPanel.SetNameColor(GetNameColor());
				mHeaderPanel.Show(IsDyObjHeaderVisiable());
			}

            return true;
        }

        /// <summary>
        /// Sets the panel height to height times scale; for example, 3 with a scale of 2 gives 6.
        /// Does nothing before Init has created the panel.
        /// </summary>
        public void SetHeaderPanelHeight(float height, int scale)
        {
            if(mHeaderPanel != null)
            {
                mHeaderPanel.TargetHeight = height * scale;
            }
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();

            if (mCharacter == null || RootObject == null)
                return;

            InitAnimatorState();
        }

        private HostPlayer _hostPlayer = null;
        private HostPlayer hostPlayer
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

        public override bool IsDyObjHeaderVisiable()
        {
            // Always visible, regardless of what the base would decide.
            return true;
        }

        /// <summary>
        /// Has no effect if the panel was not created.
        /// </summary>
        public void SetName(string name)
        {
            if (mHeaderPanel)
            {
                mHeaderPanel.SetName(name);
            }
        }

        public virtual Color GetNameColor()
        {
            return new Color(255f / 255f, 69f / 255f, 0);
        }
	}
}
