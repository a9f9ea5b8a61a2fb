/*
 * Item slot whose widgets can live under an optional ItemSlot child.
 */
using LuaInterface;
using UnityEngine;

namespace EvteVex
{
	public class CLRUIIvtrCardAndItemAlone : CLRUIBaseItem
	{
		private GameObject mItemSlotGb;

		public override void Init()
		{
			base.Init();
			mItemSlotGb = Util.FindChildBreadth(base.gameObject, "ItemSlot");
		}

		/// <summary>
		/// Falls back to the root when there is no ItemSlot child, shows the slot, then rebinds
		/// background, icon, quality and number to the slot's children so the base setters act on
		/// them; call it before those setters.
		/// </summary>
		public void SetState(bool isCard)
		{
			if (mItemSlotGb == null)
			{
				mItemSlotGb = base.gameObject;
			}
			SetGameObjectActive(mItemSlotGb, true);
			mBackgroundSp = (UISprite)Util.FindChildComponent(mItemSlotGb, "ItemBG", "UISprite");
			mIconItemSp = (UISprite)Util.FindChildComponent(mItemSlotGb, "ItemIcon", "UISprite");
			mItemQualitySp = (UISprite)Util.FindChildComponent(mItemSlotGb, "ItemQuality", "UISprite");
			mNumLbl = (UILabel)Util.FindChildComponent(mItemSlotGb, "ItemNumber", "UILabel");
		}

		public void SetCardIconBySpriteName(string spriteName)
		{
			LuaUtil.SetCardNormalIconBySpriteName(mIconItemSp, spriteName);
		}
	}
}
