/*
 * Gives a UI item slot a shared set of widgets found by child name, plus setters that change them.
 * Init must run first: it caches sprites, labels and colliders, and registers named child objects
 * in GameObjectDictionary, which GetItemGameObject, SetItemActive and ItemAddClick then read by
 * string. Most setters return without effect when their widget was not found, so a prefab may
 * leave out any child. Subclasses call base.Init and then look up or register their own children.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace EvteVex
{
	public class CLRUIBaseItem : MonoBehaviour
	{
		protected UISprite mBackgroundSp;
		protected UISprite mIconItemSp;
		protected UISprite mItemQualitySp;
		protected UILabel mNumLbl;
		protected UILabel mNameLbl;
		protected GameObject mSelectedSp;
		protected GameObject mSelected;
		protected BoxCollider mBoxCollider;
		protected SphereCollider mSphereCollider;
		protected GameObject mSuitMarkGb;
		protected GameObject mItemTipsBox;
		protected GameObject mFullLevel;
		protected UIAtlas mAtlasIconSet;
		protected UIAtlas mEquipIconSet;
		protected GameObject mItemAdd;
		protected GameObject mItemBox;
		protected GameObject mDetails;
		/// <summary>
		/// Maps child names to the objects found in Init. Dictionary.Add throws on a repeated key,
		/// so Init may run only once per instance and subclasses must not register a name already
		/// used here; the unconditional Adds can store null values.
		/// </summary>
		protected Dictionary<string, GameObject> GameObjectDictionary = new Dictionary<string, GameObject>();

		public virtual void Init()
		{
			mBackgroundSp = (UISprite)Util.FindChildComponent(base.gameObject, "ItemBG", "UISprite");
			mIconItemSp = (UISprite)Util.FindChildComponent(base.gameObject, "ItemIcon", "UISprite");
			mItemQualitySp = (UISprite)Util.FindChildComponent(base.gameObject, "ItemQuality", "UISprite");
			mNumLbl = (UILabel)Util.FindChildComponent(base.gameObject, "ItemNumber", "UILabel");
			mNameLbl = (UILabel)Util.FindChildComponent(base.gameObject, "Label_Name", "UILabel");
			// The name label starts empty until a caller sets it.
			SetNameTxt(string.Empty);
			mSelectedSp = Util.FindChildBreadth(base.gameObject, "Sprite_Selected");
			GameObjectDictionary.Add("Sprite_Selected", mSelectedSp);
			// The selection marks, colliders, suit mark and tips box all start hidden or disabled;
			// FullLevel is registered but keeps whatever state the prefab gave it.
			SetSelected(false);
			mSelected = Util.FindChildBreadth(base.gameObject, "Selected");
			GameObjectDictionary.Add("Selected", mSelected);
			SetItemSelected(false);
			mBoxCollider = base.gameObject.GetComponent<BoxCollider>();
			mSphereCollider = base.gameObject.GetComponent<SphereCollider>();
			SetBoxClliderEnabel(false);
			mSuitMarkGb = Util.FindChildBreadth(base.gameObject, "Suit");
			GameObjectDictionary.Add("Suit", mSuitMarkGb);
			SetItemActive("Suit", false);
			mItemTipsBox = Util.FindChildBreadth(base.gameObject, "ItemTipsBox");
			GameObjectDictionary.Add("ItemTipsBox", mItemTipsBox);
			mFullLevel = Util.FindChildBreadth(base.gameObject, "FullLevel");
			GameObjectDictionary.Add("FullLevel", mFullLevel);
			SetItemActive("ItemTipsBox", false);
			mAtlasIconSet = LuaUtil.GetItemIcon();
			mEquipIconSet = LuaUtil.GetEquipIcon();
			mItemAdd = Util.FindChildBreadth(base.gameObject, "ItemAdd");
			// These three are registered only when found, unlike the earlier entries, so on a
			// prefab without them the lookup misses the key and returns null.
			if (mItemAdd != null)
			{
				GameObjectDictionary.Add("ItemAdd", mItemAdd);
			}
			mItemBox = Util.FindChildBreadth(base.gameObject, "ItemBox");
			if (mItemBox != null)
			{
				GameObjectDictionary.Add("ItemBox", mItemBox);
			}
			mDetails = Util.FindChildBreadth(base.gameObject, "Details");
			if (mDetails != null)
			{
				GameObjectDictionary.Add("Details", mDetails);
			}
		}

		/// <summary>
		/// Returns null both for a name never registered and for one registered with a null object.
		/// </summary>
		public GameObject GetItemGameObject(string objName)
		{
			if (!GameObjectDictionary.ContainsKey(objName))
			{
				return null;
			}
			return GameObjectDictionary[objName];
		}

		/// <summary>
		/// Hooks luaFunc to a click on the root object through the given behaviour; a null
		/// behaviour does nothing.
		/// </summary>
		public void AddGameObjectClick(LuaBehaviour behaviour, LuaFunction luaFunc)
		{
			if (behaviour == null)
			{
				return;
			}
			behaviour.AddClick(base.gameObject, luaFunc);
		}

		public void RemoveGameObjectClick(LuaBehaviour behaviour)
		{
			if (behaviour == null)
			{
				return;
			}
			behaviour.RemoveClick(base.gameObject);
		}

		/// <summary>
		/// Applies the same state to whichever of the box and sphere colliders exist on the root.
		/// </summary>
		public void SetBoxClliderEnabel(bool isEnabel)
		{
			if (mBoxCollider == null && mSphereCollider == null)
			{
				return;
			}
			if (mBoxCollider != null)
			{
				mBoxCollider.enabled = isEnabel;
			}
			if (mSphereCollider != null)
			{
				mSphereCollider.enabled = isEnabel;
			}
		}

		/// <summary>
		/// Names missing from the dictionary or bound to null are ignored.
		/// </summary>
		public void SetItemActive(string objName, bool isActive)
		{
			GameObject itemGameObject = GetItemGameObject(objName);
			if (itemGameObject == null)
			{
				return;
			}
			itemGameObject.SetActive(isActive);
		}

		/// <summary>
		/// Attaches the click to a named child rather than the root; nothing happens if the name is
		/// unknown or behaviour is null.
		/// </summary>
		public void ItemAddClick(string objName, LuaBehaviour behaviour, LuaFunction luaFunc)
		{
			GameObject itemGameObject = GetItemGameObject(objName);
			if (itemGameObject != null && behaviour != null)
			{
				behaviour.AddClick(itemGameObject, luaFunc);
			}
		}

		public void SetBgColor(Color color)
		{
			if (mBackgroundSp == null)
			{
				return;
			}
			mBackgroundSp.color = color;
		}

		public void SetIconEnabel(bool isEnabel)
		{
			if (mIconItemSp == null)
			{
				return;
			}
			mIconItemSp.enabled = isEnabel;
		}

		public void SetIconColor(Color color)
		{
			if (mIconItemSp == null)
			{
				return;
			}
			mIconItemSp.color = color;
		}

		public void SetItemQuality(string spriteName)
		{
			if (mItemQualitySp == null)
			{
				return;
			}
			mItemQualitySp.spriteName = spriteName;
		}

		public void SetItemBG(string spriteName)
		{
			if (mBackgroundSp == null)
			{
				return;
			}
			mBackgroundSp.spriteName = spriteName;
		}

		/// <summary>
		/// Hands the icon sprite straight to LuaUtil, which picks atlas and sprite; there is no
		/// local null check here.
		/// </summary>
		public void SetIconBySpriteName(string spriteName)
		{
			LuaUtil.SetSpriteAltasAndIconBySpriteName(mIconItemSp, spriteName);
		}

		public void SetIconByItemId(int mTid, string iconFile)
		{
			LuaUtil.SetSpriteNameById(mIconItemSp, mTid, iconFile);
		}

		public void SetNumTxt(string context)
		{
			if (mNumLbl == null)
			{
				return;
			}
			mNumLbl.text = context;
		}

		public void SetNameTxt(string nameDesc)
		{
			if (mNameLbl == null)
			{
				return;
			}
			mNameLbl.text = nameDesc;
		}

		public void SetItemSelected(bool isSelect)
		{
			if (mSelected == null)
			{
				return;
			}
			mSelected.SetActive(isSelect);
		}

		public void SetSelected(bool isSelect)
		{
			if (mSelectedSp == null)
			{
				return;
			}
			mSelectedSp.SetActive(isSelect);
		}

		/// <summary>
		/// Sets the atlas from LuaUtil.GetItemIcon, fetched again on each call, before naming the
		/// sprite, so the money icon comes from that atlas whatever the icon held before.
		/// </summary>
		public void SetIconByMoney(string moneySpriteName)
		{
			if (mIconItemSp == null)
			{
				return;
			}
			mIconItemSp.atlas = LuaUtil.GetItemIcon();
			mIconItemSp.spriteName = moneySpriteName;
		}

		protected void SetGameObjectActive(GameObject go, bool isActive)
		{
			if (go == null)
			{
				return;
			}
			go.SetActive(isActive);
		}

		/// <summary>
		/// Drops the name-to-object entries when Unity destroys the component.
		/// </summary>
		protected void OnDestroy()
		{
			GameObjectDictionary.Clear();
		}
	}
}
