/*
 * Extends the base slot setup by finding the ItemQuality and ItemBG children and registering each
 * under its own name for lookup by string.
 */
using UnityEngine;

namespace EvteVex
{
	public class CLRUIAchievementAward : CLRUIBaseItem
	{
		private GameObject mItemBG;
		private GameObject mItemQuality;

		public override void Init()
		{
			base.Init();
			mItemBG = Util.FindChildBreadth(base.gameObject, "ItemQuality");
			GameObjectDictionary.Add("ItemQuality", mItemBG);
			mItemQuality = Util.FindChildBreadth(base.gameObject, "ItemBG");
			GameObjectDictionary.Add("ItemBG", mItemQuality);
		}
	}
}
