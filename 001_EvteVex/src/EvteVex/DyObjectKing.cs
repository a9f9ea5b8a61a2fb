/*
 * Shows the king of the country the host is viewing as a name marker with no model. Init reads the
 * king name from the host player's king info, adds a tall box collider at the given position, and
 * builds a head panel with a rank title and a friend-or-foe name colour. SetName refreshes the
 * name, for example after ShowCountryId changes.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class DyObjectKing : DynamicObject
    {
        public DyObjectKing()
        {
            mDyObjType = DYOBJ_TYPE.KING;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override bool Init(MatterShowInfo info)
        {
            // An empty model name makes LoadSkeleton return at once, so no model loads and
            // InitGameObjectState is not run through the load callback.
            mModelName = "";
            mName = hostPlayer.mKingInfo[hostPlayer.ShowCountryId].kingName;
            if (!base.Init(info))
                return false;

            if (mRootGameObject == null)
                return false;

            BoxCollider bc = mRootGameObject.AddComponent<BoxCollider>();
            // Overrides the ground-corrected position from base Init with the raw coordinates,
            // taken relative to the container parent.
            mRootGameObject.transform.localPosition = new Vector3(info.base_info.posX, info.base_info.posY, info.base_info.posZ);
            // Zero width and depth; the 28 height is what the panel uses as TargetHeight below.
            bc.size = new Vector3(0f, 28f, 0f);

            float relHeight = 0.2f;
            //create header panel
            mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
            if (mHeaderPanel)
            {
                mHeaderPanel.TargetActor = mRootGameObject;
                mHeaderPanel.TargetHeight = bc.size.y;
                mHeaderPanel.RelativeHeight = relHeight;

                mHeaderPanel.SetName(mName);
                mHeaderPanel.SetRank(Bean<Locale>.Instance.GetBaseString("COUNTRY_OFFICER1"));
                mHeaderPanel.SetRankEffColor(new Color(255f / 255f, 150f / 255f, 0f / 255f));
                mHeaderPanel.SetNameColor(GetNameColor());
                mHeaderPanel.Show(IsDyObjHeaderVisiable());
            }

            return true;
        }
        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();

            if (mCharacter == null || mRootGameObject == null)
            {
                return;
            }

            this.InitAnimatorState();
        }

        HostPlayer _hostPlayer = null;
        HostPlayer hostPlayer { get { if (_hostPlayer == null) _hostPlayer = Singleton<Game>.Instance.GetHostPlayer(); return _hostPlayer; } }

        /// <summary>
        /// Always visible, ignoring the HideTitle setting and ForceHide that the base check
        /// applies.
        /// </summary>
        public override bool IsDyObjHeaderVisiable()
        {
            return true;
        }

        //更新显示国王名字
        public void SetName()
        {
            mName = hostPlayer.mKingInfo[hostPlayer.ShowCountryId].kingName;
            if (mHeaderPanel)
            {
                mHeaderPanel.SetName(mName);
            }
        }

        public virtual Color GetNameColor()
        {
            // ShowCountryId is compared after adding one, so ShowCountryId 2 matches Country 3 or
            // AllyCountry 3; a match gives green, anything else red.
            if (hostPlayer.Country == hostPlayer.ShowCountryId + 1 || hostPlayer.ShowCountryId + 1 == hostPlayer.AllyCountry)
            {
                return Color.green;
            }
            return Color.red;
        }
    }
}
