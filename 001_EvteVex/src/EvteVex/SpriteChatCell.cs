/*
 * Chat cell holding a UISprite; each OnDirty pushes the stored atlas, sprite name and truncated
 * size into it.
 */
using UnityEngine;

namespace EvteVex
{
	public class SpriteChatCell : ChatCell
	{
		public UISprite mSprite;

		protected UIAtlas mSpAtlas;

		protected string mSpName = string.Empty;

		public SpriteChatCell(GameObject parent)
			: base(parent)
		{
			if (null != mHostObject)
			{
				mSprite = mHostObject.AddComponent<UISprite>();
				mSprite.depth = 20;
			}
		}

		public override void OnDirty()
		{
			base.OnDirty();
			if (null != mSprite)
			{
				mSprite.width = (int)mSize.x;
				mSprite.height = (int)mSize.y;
				mSprite.atlas = mSpAtlas;
				mSprite.spriteName = mSpName;
			}
		}

		/// <summary>
		/// Stores and applies at once, so until Size is set the sprite uses the default 1 by 1
		/// size.
		/// </summary>
		public void SetSprite(UIAtlas atlas, string spName)
		{
			mSpAtlas = atlas;
			mSpName = spName;
			OnDirty();
		}
	}
}
