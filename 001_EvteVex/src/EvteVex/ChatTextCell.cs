/*
 * Chat cell holding a UILabel on its host object; text, font size and size are pushed into the
 * label on every change.
 */
using UnityEngine;

namespace EvteVex
{
	public class ChatTextCell : ChatCell
	{
		public UILabel mLab;

		protected string mText = string.Empty;

		protected int mFontSize = 28;

		public string Text
		{
			get
			{
				return mText;
			}
			set
			{
				// Unlike Position and Size, Text and FontSize refresh the label even when the new
				// value equals the old one.
				mText = value;
				OnDirty();
			}
		}

		public int FontSize
		{
			get
			{
				return mFontSize;
			}
			set
			{
				mFontSize = value;
				OnDirty();
			}
		}

		public ChatTextCell(GameObject parent)
			: base(parent)
		{
			if (null != mHostObject)
			{
				mLab = mHostObject.AddComponent<UILabel>();
				mLab.overflowMethod = UILabel.Overflow.ClampContent;
				mLab.fontSize = mFontSize;
				mLab.alignment = NGUIText.Alignment.Left;
				mLab.depth = 20;
			}
		}

		public ChatTextCell()
		{
			if (null != mHostObject)
			{
				mLab = mHostObject.AddComponent<UILabel>();
				mLab.overflowMethod = UILabel.Overflow.ClampContent;
				mLab.fontSize = mFontSize;
				mLab.alignment = NGUIText.Alignment.Left;
				mLab.depth = 20;
			}
		}

		public virtual void SetFont(Font uFont)
		{
			mLab.trueTypeFont = uFont;
		}

		public override void OnDirty()
		{
			base.OnDirty();
			if (null != mLab)
			{
				// Width and height are truncated to int and held at least 1; for example a Size of
				// (290.7, 0) gives a label 290 wide and 1 high.
				mLab.width = ((mSize.x > 0f) ? ((int)mSize.x) : 1);
				mLab.height = ((mSize.y > 0f) ? ((int)mSize.y) : 1);
				mLab.fontSize = mFontSize;
				mLab.text = mText;
			}
		}
	}
}
