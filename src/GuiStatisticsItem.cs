/*
 * Draws one tile of the statistics list: a full-size button tagged with this item, the stat icon
 * and the collected value. When Achievement.Get finds an achievement for the key, it adds a badge
 * with progress text. The achievement widgets exist only when mAchievement is not null.
 * GuiStatistics fills the tile through SetValue or SetTime, and GuiStatisticInfo reads its public
 * fields for the detail view.
 */
using UnityEngine;

public class GuiStatisticsItem : GuiListItem
{
	public GuiButton mButton;
	
	public GuiImage mIcon;
	
	public GuiText mCollected;
	
	public GuiImage mAchievementIcon;
	
	public GuiImage mAchievementIconDisabled;
	
	public GuiText mAchievementInfo;
	
	public int mIconIndex;

	public ETranslate mTranslate;
	
	public Achievement mAchievement;
	
	public GuiStatisticsItem(GuiList list, int icon, string achievement, ETranslate translate)
	{
		mList = list;
		mIconIndex = icon;
		mAchievement = Achievement.Get(achievement);
		mTranslate = translate;
		mRect.width = list.mItemSize;
		mRect.height = list.mMultiItemSize;

		mButton = new GuiButton(Content.mTextureMainMenu, 77, 78);
		// The tag lets the shared click handler find out which tile was tapped.
		mButton.mTag = this;
		
		mIcon = new GuiImage(Content.mTextureMainMenu, icon);
		mIcon.SetPosition(mRect, 0, -20, EAlign.Center);

		mCollected = new GuiText(Content.mFontBig, TextAnchor.UpperCenter, (int)mRect.width, 40, Content.mColorText, "0");
		mCollected.SetPosition(mRect, 0, -18, EAlign.Down);
		
		// Without an achievement these widgets stay null, and Render and SetValue both skip them.
		if (mAchievement != null)
		{
			mAchievementIcon = new GuiImage(Content.mTextureMainMenu, 137, 10, 10);
			mAchievementIconDisabled = new GuiImage(Content.mTextureMainMenu, 139, 10, 10);
			
			mAchievementInfo = new GuiText(Content.mFontSmall, TextAnchor.MiddleLeft, 60, 26, Content.mColorText, "0%");
			mAchievementInfo.SetPosition(mAchievementIcon, 2, 0, EAlign.Left);
		}
	}
	
	#region Render / Input
	
	public override void Render()
	{
		GUI.BeginGroup(mRect);
		mButton.Render();
		mIcon.Render();
		mCollected.Render();
		
		if (mAchievement != null)
		{
			if (mAchievement.mDone != 0)
			{
				mAchievementIcon.Render();
			}
			else
			{
				mAchievementIconDisabled.Render();
				mAchievementInfo.Render();
			}
		}
		GUI.EndGroup();
	}
	
	public override void Input(Vector2 input, bool scroll)
	{
		input.x -= mRect.x;
		input.y -= mRect.y;
		// Coordinates are made local to the tile; the scroll flag passes through unchanged.
		mButton.Input(input, scroll);
	}
	
	#endregion

	public void SetValue(int value)
	{
		mCollected.SetCash(value);

		// Progress text is updated only while the achievement is unfinished. Once it is done,
		// Render shows only the done badge.
		if (mAchievement != null && mAchievement.mDone == 0)
		{
			mAchievementInfo.SetPercent(mAchievement.mPercent);
		}
	}

	public void SetTime(int value)
	{
		// Formats the value as hours rather than a cash-style number. It does not touch
		// mCollected.mValue, which the caller sets.
		mCollected.SetText(Helper.ToHoursTime(value));
	}
}
