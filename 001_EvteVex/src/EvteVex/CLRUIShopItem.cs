/*
 * Shop slot that rebinds the name label to the ItemName child after the base setup, registers
 * ItemQuality by name, and can recolour the number label.
 */
using UnityEngine;

namespace EvteVex
{
	public class CLRUIShopItem : CLRUIBaseItem
	{
		private GameObject mItemQualityObj;

		public override void Init()
		{
			base.Init();
			mNameLbl = (UILabel)Util.FindChildComponent(base.gameObject, "ItemName", "UILabel");
			mItemQualityObj = Util.FindChildBreadth(base.gameObject, "ItemQuality");
			GameObjectDictionary.Add("ItemQuality", mItemQualityObj);
		}

		public void SetItemNumberColor(Color color)
		{
			if (mNumLbl == null)
			{
				return;
			}
			mNumLbl.color = color;
		}
	}
}
