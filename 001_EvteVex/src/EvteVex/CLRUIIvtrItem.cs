/*
 * Inventory slot that adds a lock sprite, a hidden Promote marker and its own number label, all
 * found after the base setup.
 */
using UnityEngine;

namespace EvteVex
{
	public class CLRUIIvtrItem : CLRUIBaseItem
	{
		private GameObject mitemNum;
		private UILabel mItemNumLbl;
		private UISprite mIconLockSp;
		private GameObject mPromoteGb;

		public override void Init()
		{
			base.Init();
			mitemNum = Util.FindChildBreadth(base.gameObject, "ItemNumber");
			GameObjectDictionary.Add("ItemNumber", mitemNum);
			if (mitemNum != null)
			{
				mItemNumLbl = mitemNum.GetComponent<UILabel>();
			}
			mIconLockSp = (UISprite)Util.FindChildComponent(base.gameObject, "ItemOpenButton", "UISprite");
			mPromoteGb = Util.FindChildBreadth(base.gameObject, "Promote");
			GameObjectDictionary.Add("Promote", mPromoteGb);
			SetItemActive("Promote", false);
		}

		public void SetIconLockEnabel(bool isEnabel)
		{
			if (mIconLockSp == null)
			{
				return;
			}
			mIconLockSp.enabled = isEnabel;
		}

		/// <summary>
		/// Hides rather than overrides the base SetNumTxt: a call through a CLRUIBaseItem reference
		/// writes mNumLbl instead of mItemNumLbl.
		/// </summary>
		public void SetNumTxt(string context)
		{
			if (mItemNumLbl == null)
			{
				return;
			}
			mItemNumLbl.text = context;
		}
	}
}
