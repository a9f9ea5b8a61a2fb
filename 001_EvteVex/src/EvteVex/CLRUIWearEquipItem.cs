/*
 * Equipment slot that, after the base setup, finds a sprite on the ItemDefaultIcon child and lets
 * callers change its sprite name or switch it on and off.
 */
using UnityEngine;

namespace EvteVex
{
	public class CLRUIWearEquipItem : CLRUIBaseItem
	{
		protected UISprite mIconBg;

		public override void Init()
		{
			base.Init();
			mAtlasIconSet = LuaUtil.GetItemIcon();
			mIconBg = (UISprite)Util.FindChildComponent(base.gameObject, "ItemDefaultIcon", "UISprite");
		}

		public void SetIconBg(string spriteName)
		{
			if (mIconBg == null)
			{
				return;
			}
			mIconBg.spriteName = spriteName;
		}

		public void SetIconBgEnabel(bool isEnabel)
		{
			if (mIconBg == null)
			{
				return;
			}
			mIconBg.enabled = isEnabel;
		}
	}
}
