/*
 * Lays out chat content under a parent: it clears the parent's children, splits the text on pic
 * tags, and stacks text and sprite cells downward from currentPosY. Each Add method returns where
 * the next cell goes, and ParseContet returns the final Y so callers can size the content.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace EvteVex
{
	public class PackUtil
	{
		public static float ParseContet(string content, GameObject contentParent, Font lblFont, float currentPosY)
		{
			Transform transform = contentParent.transform;
			int childCount = transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				// Destroy runs at the end of the frame, so DetachChildren also unparents the old
				// cells at once and the child list holds only new cells.
				Object.Destroy(transform.GetChild(i).gameObject);
			}
			transform.DetachChildren();
			Regex regex = new Regex("(<pic.+?/>)");
			// The pattern has a capture group, so Split keeps the tags in the result:
			// "Hi<picx|y/>yo" gives "Hi", "<picx|y/>", "yo"; empty pieces are skipped by
			// AddTextCell.
			string[] array = regex.Split(content);
			string[] array2 = array;
			foreach (string text in array2)
			{
				if (regex.IsMatch(text))
				{
					// Strips the 4-character prefix and the 2-character "/>", so "<picx|y/>"
					// becomes "x|y": sprite x, then text y placed to its right.
					string[] array3 = text.Substring(4, text.Length - 6).Split('|');
					if (array3.Length >= 2)
					{
						Vector3 vector = AddSpriteCell(array3[0], contentParent, 0f, currentPosY);
						AddTextCell(array3[1], contentParent, lblFont, vector.x, currentPosY);
						// The next cell starts below the sprite; the height of the text beside it
						// is not counted.
						currentPosY = vector.y;
					}
					else
					{
						currentPosY = AddSpriteCell(array3[0], contentParent, 0f, currentPosY).y;
					}
				}
				else
				{
					currentPosY = AddTextCell(text, contentParent, lblFont, 0f, currentPosY).y;
				}
			}
			return currentPosY;
		}

		private static Vector3 AddTextCell(string info, GameObject contentParent, Font lblFont, float posX, float paramPosY)
		{
			if (string.IsNullOrEmpty(info))
			{
				return new Vector3(posX, paramPosY, 0f);
			}
			ChatTextCell chatTextCell = new ChatTextCell(contentParent);
			// ResizeHeight with the fixed 290 width set below lets the label grow in height; the
			// height of 2 is only a start value.
			chatTextCell.mLab.overflowMethod = UILabel.Overflow.ResizeHeight;
			chatTextCell.mLab.keepCrispWhenShrunk = UILabel.Crispness.Never;
			chatTextCell.mLab.pivot = UIWidget.Pivot.TopLeft;
			chatTextCell.mLab.effectStyle = UILabel.Effect.Outline;
			chatTextCell.mLab.spacingX = 1;
			chatTextCell.mLab.spacingY = 2;
			chatTextCell.FontSize = 20;
			chatTextCell.SetFont(lblFont);
			chatTextCell.Size = new Vector3(290f, 2f, 1f);
			chatTextCell.Position = new Vector3(posX, paramPosY, 0f);
			chatTextCell.Text = info;
			chatTextCell.mLab.UpdateNGUIText();
			BoxCollider boxCollider = chatTextCell.mLab.gameObject.AddComponent<BoxCollider>();
			// The pivot is top-left, so the label spreads right and down from its position; the
			// collider is centred at half width and minus half height, padded by 5 and 10.
			boxCollider.size = new Vector3(chatTextCell.mLab.width + 5, chatTextCell.mLab.height + 10, 0f);
			boxCollider.center = new Vector3((float)chatTextCell.mLab.width * 0.5f, (0f - (float)chatTextCell.mLab.height) * 0.5f, 0f);
			chatTextCell.mLab.gameObject.AddComponent<UIDragScrollView>();
			// The next cell goes directly below this label.
			return new Vector3(posX, paramPosY - (float)chatTextCell.mLab.height, 0f);
		}

		private static Vector3 AddSpriteCell(string iconName, GameObject contentParent, float posX, float paramPosY)
		{
			SpriteChatCell spriteChatCell = new SpriteChatCell(contentParent);
			UIAtlas itemIcon = Bean<AtlasManager>.Instance.GetItemIcon();
			spriteChatCell.SetSprite(itemIcon, iconName);
			if (itemIcon != null && itemIcon.GetSprite(iconName) != null)
			{
				// Size comes from the atlas sprite, or 32 by 32 when the atlas or sprite is
				// missing.
				spriteChatCell.Size = new Vector3(itemIcon.GetSprite(iconName).width, itemIcon.GetSprite(iconName).height, 0f);
			}
			else
			{
				spriteChatCell.Size = new Vector3(32f, 32f, 0f);
			}
			// Position is the sprite's centre, using integer halves plus an 11 offset; a 32 by 32
			// sprite at (0, 0) lands at (16, -5) and the method returns (35, -35).
			spriteChatCell.Position = new Vector3(posX + spriteChatCell.mSprite.width / 2, paramPosY - spriteChatCell.mSprite.height / 2 + 11f, 0f);
			spriteChatCell.mSprite.gameObject.AddComponent<BoxCollider>().size = new Vector3(spriteChatCell.mSprite.width, spriteChatCell.mSprite.height, 0f);
			spriteChatCell.mSprite.gameObject.AddComponent<UIDragScrollView>();
			return new Vector3((float)posX + (float)spriteChatCell.mSprite.width + 3f, (float)paramPosY - (float)spriteChatCell.mSprite.height - 3f, 0f);
		}
	}
}
