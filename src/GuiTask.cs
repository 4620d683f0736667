/*
 * Draws a list row for one Task and registers itself on the task as mTask.mGui. It shows a popup,
 * tinted while the task is new, with the task text and coin reward. Only cyclic tasks also show a
 * percentage and progress statistics. UpdateData refreshes those progress fields, and SetShowed
 * clears the new flag and the tint.
 */
using UnityEngine;

public class GuiTask : GuiListItem
{
	private GuiPopup mPopup;
	
	private GuiText mInfo;
	
	private GuiText mExecutedPercent;
	
	private GuiText mExecutedCount;
	
	private GuiImage mIcon;
	
	private GuiText mCoins;
	
	public Task mTask;
	
	public GuiTask(GuiList list, Task task, float width, float height)
	{
		mList = list;
		mTask = task;
		mTask.mGui = this;
		
		mRect.width = width;
		mRect.height = height;
		
		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[]{ 99, 98, 100, 96, 92, 97, 94, 93, 95 }, width, height);
		mPopup.SetColor(mTask.mNew ? Content.mColorNew : Color.white);
		
		mInfo = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 600, 80, Content.mColorText, string.Empty);
		// Cyclic tasks move the text up 10 px; their progress line sits at the bottom edge.
		mInfo.SetPosition(mRect, 0, mTask.mData.mType == ETask.Cyclic ? -10 : 0, EAlign.Center);
		// Career task text is used as is; other types format the translation with the task's
		// count.
		mInfo.SetText(mTask.mData.mType == ETask.Career ? Localization.Get(mTask.mData.mTranslate) : Localization.Get(mTask.mData.mTranslate, mTask.mCount));
		
		mIcon = new GuiImage(Content.mTextureMainMenu, 69);
		mIcon.SetPosition(mRect, 10, 0, EAlign.Left);
		
		mCoins = new GuiText(Content.mFontBig, TextAnchor.LowerLeft, 80, 40, Content.mColorCoins, string.Empty);
		mCoins.SetPosition(mIcon, 4, 0, EAlign.Left);
		mCoins.SetValue(mTask.mCoins);
		
		// Shows 0% until UpdateData sets the real percentage.
		mExecutedPercent = new GuiText(Content.mFontBig, TextAnchor.MiddleRight, 80, 40, Content.mColorText, "0%");
		mExecutedPercent.SetPosition(mRect, -10, 0, EAlign.Right);

		mExecutedCount = new GuiText(Content.mFontSmall, TextAnchor.LowerCenter, 300, 32, Content.mColorText, mTask.GetStatistics());
		mExecutedCount.SetPosition(mRect, 0, -4, EAlign.Down);
	}
	
	public void UpdateData()
	{
		// Non-cyclic tasks never draw these fields, so they are left untouched.
		if (mTask.mData.mType == ETask.Cyclic)
		{
			mExecutedPercent.SetPercent(mTask.mPercent);
			mExecutedCount.SetText(mTask.GetStatistics());
		}
	}
	
	public override void Render()
	{
		GUI.BeginGroup(mRect);
		mPopup.Render();
		mInfo.Render();
		mIcon.Render();
		mCoins.Render();
		
		if (mTask.mData.mType == ETask.Cyclic)
		{
			mExecutedPercent.Render();
			mExecutedCount.Render();
		}
		GUI.EndGroup();
	}
	
	public void SetShowed()
	{
		// Clears the flag on the task itself, so a row built for it later starts untinted.
		mTask.mNew = false;
		mPopup.SetColor(Color.white);
	}
}
