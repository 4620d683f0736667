/*
 * Shows the detail view for one GuiStatisticsItem, sized to the window passed in. Set copies the
 * item's icon, collected text, achievement title and description, then lays out the collected text
 * beside the icon. Each frame, Render compares its cached value with the item's and refreshes the
 * text and achievement target when they differ. The achievement badge is drawn only when the item
 * has an achievement, and the done flag picks the on or off variant.
 */
using UnityEngine;

public class GuiStatisticInfo : GuiWindow
{
	private GuiImage mBackground;
	
	private GuiText mTitle;
	
	private GuiText mDescription;
	
	private GuiImage mIcon;
	
	private GuiText mCollected;
	
	private GuiImage mAchievementOff;
	
	private GuiText mAchievementOffInfo;
	
	private GuiImage mAchievementOn;
	
	private GuiText mAchievementOnInfo;
	
	private GuiStatisticsItem mItem;
	
	public GuiStatisticInfo(GuiWindow window)
	{
		SetPosition(0, 0, (int)window.mRect.width, (int)window.mRect.height);

		mBackground = new GuiImage(Content.mTextureMainMenu, 17, 0, 0);
		mBackground.SetSize(Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

		mTitle = new GuiText(Content.mFontBig, TextAnchor.UpperCenter, 600, 40, Content.mColorText, string.Empty);
		mTitle.SetPosition(mRect, 0, -150, EAlign.Center);
		
		mDescription = new GuiText(Content.mFontMedium, TextAnchor.UpperCenter, 600, 80, Content.mColorText, string.Empty);
		mDescription.SetPosition(mRect, 0, -90, EAlign.Center);

		mIcon = new GuiImage(Content.mTextureMainMenu, 34);
		
		mCollected = new GuiText(Content.mFontBig, TextAnchor.MiddleLeft, 300, 50, Content.mColorText, string.Empty);

		mAchievementOff = new GuiImage(Content.mTextureMainMenu, 140);
		// Offset left by half its own width. The on badge below reuses exactly this position.
		mAchievementOff.SetPosition(mRect, -(int)(mAchievementOff.GetWidth() * 0.5f), 50, EAlign.Center);
		mAchievementOffInfo = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 300, 60, Content.mColorText, string.Empty);
		mAchievementOffInfo.SetPosition(mAchievementOff, 2, 0, EAlign.Left);
		
		mAchievementOn = new GuiImage(Content.mTextureMainMenu, 138);
		mAchievementOn.SetPosition(mAchievementOff.GetX(), mAchievementOff.GetY());
		mAchievementOnInfo = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 300, 60, Content.mColorText, "100%");
		mAchievementOnInfo.SetPosition(mAchievementOn, 2, 0, EAlign.Left);
	}
	
	public void Set(GuiStatisticsItem item)
	{
		mItem = item;
		
		mIcon.SetImage(Content.mTextureMainMenu, item.mIconIndex);
		// The icon is repositioned after SetImage because its half-width offset depends on the
		// newly set image.
		mIcon.SetPosition(mRect, -(int)(mIcon.GetWidth() * 0.5f), -40, EAlign.Center);
		
		// The item's value is cached so that Render can spot later changes to the count.
		mCollected.mValue = item.mCollected.mValue;
		mCollected.SetText(item.mCollected.mText);
		mCollected.SetPosition(mIcon, 6, 0, EAlign.Left);
		
		mTitle.SetText(item.mAchievement != null ? Localization.Get(item.mAchievement.mTitle) : string.Empty);
		mDescription.SetText(Localization.Get(mItem.mTranslate));
		
		SetAchievementInfo();
	}
	
	public override void Render()
	{
		if (mCollected.mValue != mItem.mCollected.mValue)
		{
			mCollected.SetText(mItem.mCollected.mText);
			SetAchievementInfo();
		}
		
		GUI.BeginGroup(mRect);
		mBackground.Render();	
		mIcon.Render();
		mCollected.Render();
		mTitle.Render();
		mDescription.Render();
		
		if (mItem.mAchievement != null)
		{
			if (mItem.mAchievement.mDone != 0)
			{
				mAchievementOn.Render();
				mAchievementOnInfo.Render();
			}
			else
			{
				mAchievementOff.Render();
				mAchievementOffInfo.Render();
			}
		}
		
		GUI.EndGroup();
	}
	
	private void SetAchievementInfo()
	{
		// Only an unfinished achievement shows its target. Playing-time targets are formatted as
		// hours and others as cash, followed by the item's progress text on a second line.
		if (mItem.mAchievement != null && mItem.mAchievement.mDone == 0)
		{
			if (mItem.mAchievement.mType == EAchievement.PlayingTime)
			{
				mAchievementOffInfo.SetText(Helper.ToHoursTime(mItem.mAchievement.mCount) + "\n" + mItem.mAchievementInfo.mText);
			}
			else
			{
				mAchievementOffInfo.SetText(Helper.ToCash(mItem.mAchievement.mCount) + "\n" + mItem.mAchievementInfo.mText);
			}
		}
	}
}
