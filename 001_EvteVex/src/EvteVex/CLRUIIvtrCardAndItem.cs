/*
 * Item slot that can also show a card icon: after the base setup it looks up the icon sprite,
 * which it then sets from a named atlas or clears.
 */
using UnityEngine;

namespace EvteVex
{
	public class CLRUIIvtrCardAndItem : CLRUIBaseItem
	{
		public override void Init()
		{
			base.Init();
			mIconItemSp = (UISprite)Util.FindChildComponent(base.gameObject, "ItemIcon", "UISprite");
		}

		public void SetCardIconBySpriteName(string spriteName, string atlasName)
		{
			if (mIconItemSp == null)
			{
				return;
			}
			LuaUtil.SetCardIconWithAtlasName(mIconItemSp, spriteName, atlasName);
		}

		public void ClearIcon()
		{
			if (mIconItemSp != null)
			{
				mIconItemSp.spriteName = string.Empty;
			}
		}
	}
}
