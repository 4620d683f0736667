/*
 * List cell for one part: a button with the part's icon and price, the part's count, and a
 * delivery count and time while a delivery is running. SetActive locks the button while the
 * player's level is below the part's and unlocks it once the level is reached. Update refreshes
 * the labels only on the tick the part was stamped with the current Gui.mTime.
 */
using UnityEngine;

public class GuiPartItem : GuiListItem
{
	public Part		mPart;

	public GuiButton	mButton;
	private  GuiText	mCount;
	private  GuiText	mDeliveryCount;
	private  GuiText	mDeliveryTime;

	public GuiPartItem(GuiList list, Part part)
	{
		mList    = list;
		mPart    = part;

		mRect.width  = list.mMultiItemSize;
		mRect.height = list.mItemSize;

		mButton = new GuiButton(Content.mTextureMainMenu, 15, 22, 112);
		mButton.SetPosition(0, 0, EAlign.LeftUp);
		mButton.AddIcon(Content.mTextureParts, mPart.mIcon, 0, 0, EAlign.Center);
		mButton.AddIcon(Content.mTextureMainMenu, 44, 8, 8, EAlign.LeftUp, 1);
		mButton.AddText(Content.mFontSmall, TextAnchor.MiddleLeft, 150, 22, Content.mColorCash, Helper.ToCash(mPart.mPrice), 25, 8, EAlign.LeftUp, 2);

		mCount         = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft , 8, (int)mRect.height - 40, 100, 40, Content.mColorParts, mPart.mCount.ToString());
		mDeliveryCount = new GuiText(Content.mFontSmall , TextAnchor.MiddleRight, (int)mRect.width - 108, (int)mRect.height - 48, 100, 20, Content.mColorText, string.Empty);
		mDeliveryTime  = new GuiText(Content.mFontSmall , TextAnchor.MiddleRight, (int)mRect.width - 108, (int)mRect.height - 28, 100, 20, Content.mColorText, string.Empty);
	}

	public void SetActive(bool init)
	{
		if (init)
		{
			if (Player.mLevel < mPart.mLevel)
			{
				mButton.mActive = false;

				// These two items are appended last, and the unlock branch removes the final two
				// entries of mItems, so nothing may be added to the button after them.
				mButton.AddIcon(Content.mTextureMainMenu, 20, 0, 0, EAlign.Center);
				mButton.AddText(Content.mFontMedium, TextAnchor.MiddleLeft, 50, 30, Color.black, mPart.mLevel.ToString(), 25, 16, EAlign.Center);

				mButton.SetIcon(1, Content.mTextureMainMenu, 67);
				mButton.SetText(2, Content.mColorGray);
			}
		}
		else if (!mButton.mActive)
		{
			if (Player.mLevel >= mPart.mLevel)
			{
				mButton.mActive = true;

				mButton.mItems.RemoveAt(mButton.mItems.Count - 1);
				mButton.mItems.RemoveAt(mButton.mItems.Count - 1);
			}
		}
	}

	public override void Refresh()
	{
		mCount.SetValue(mPart.mCount);

		if (mPart.mDeliveryTime > 0)
		{
			mDeliveryCount.SetValue(mPart.mDeliveryCount);
			mDeliveryTime.SetTime(mPart.mDeliveryTime);
		}
	}

	public override void Input(Vector2 input, bool scroll)
	{
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButton.Input(input, scroll);
	}

	public override void Update()
	{
		if (mPart.mRefresh == Gui.mTime)
		{
			// While a delivery runs only its time is redrawn; otherwise the count is reread.
			if (mPart.mDeliveryTime > 0)
			{
				mDeliveryTime.SetTime(mPart.mDeliveryTime);
			}
			else
			{
				mCount.SetValue(mPart.mCount);
			}
		}
	}

	public override void Render()
	{
		GUI.BeginGroup(mRect);

		mButton.Render();

		if (mPart.mDeliveryTime > 0)
		{
			mDeliveryCount.Render();
			mDeliveryTime.Render();
		}

		// The count label is hidden when the part's count is zero or less.
		if (mPart.mCount > 0) mCount.Render();

		GUI.EndGroup();
	}
}
