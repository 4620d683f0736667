/*
 * Shows a strip along the bottom edge that sums up one Service: an icon and a units-to-fix count
 * for each group, then either an info line or a detached-units counter, then the remaining time.
 * Set builds the group widgets for a service, parks the strip just below the screen and calls
 * ShowSilent. Render moves the strip with Showing or Hiding according to the window state, then
 * draws everything inside mRect. A tap anywhere on the strip hides it silently. Callers then keep
 * it current through SetUnitsToFix, SetUnitsDetached, ShowInfo, HideInfo and Refresh.
 */
using UnityEngine;

public class GuiServiceInfoShort : GuiWindow
{
	private GuiImage mBackground;
	
	private GuiButton mButton;
	
	private GuiImage[] mServices;
	
	private GuiText[] mServicesCount;
	
	private GuiImage mUnitsDetachedIcon;
	
	private GuiText mUnitsDetached;
	
	private GuiTextFlicker mTime;
	
	private GuiImage mTimeIcon;
	
	private bool mShowInfo;
	
	private GuiText mInfo;
	
	private Service mService;
	
	public GuiServiceInfoShort()
	{
		// The strip is anchored to the bottom edge. The y that results becomes the rest position
		// that Showing slides up to and SetShowed snaps to.
		SetPosition(Gui.mWidth, 40, EAlign.Down);
		mDown = mRect.y;
		
		mBackground = new GuiImage(Content.mTextureMainMenu, 37);
		mBackground.SetSize(Gui.mWidth, (int)mRect.height);
		mBackground.mColor = new Color(1, 1, 1, 0.5f);
		
		mButton = new GuiButton();
		// The button covers the whole strip, so a tap anywhere inside mRect reaches onClickInfo.
		mButton.SetRect(0, 0, mRect.width, mRect.height);
		mButton.onClick += onClickInfo;
		
		mUnitsDetachedIcon = new GuiImage(Content.mTextureMainMenu, 32);
		mUnitsDetachedIcon.SetPosition(mRect, -10, 0, EAlign.Center);
		
		mUnitsDetached = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 100, (int)mRect.height, Content.mColorText, string.Empty);
		mUnitsDetached.SetPosition(mUnitsDetachedIcon, 4, 0, EAlign.Left);
		
		mInfo = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 100, (int)mRect.height, Content.mColorText, string.Empty);
		mInfo.SetPosition(mRect, 0, 0, EAlign.Center);
		
		mTimeIcon = new GuiImage(Content.mTextureMainMenu, 21);
		mTimeIcon.SetPosition(mRect, -10, 0, EAlign.Right);
		
		mTime = new GuiTextFlicker(Content.mFontSmall, TextAnchor.MiddleRight, 200, (int)mRect.height, Content.mColorText, "0");
		mTime.SetPosition(mTimeIcon, -4, 0, EAlign.Right);
	}
	
	/// <summary>
	/// Because this is static, every instance shares the rest position from the last constructor
	/// that ran.
	/// </summary>
	private static float mDown = 0;
	
	public void Set(Service service)
	{
		mService = service;
		
		// Icons go left to right, starting 6 px in. Each step adds the icon width, a 6 px gap and
		// the measured width of the count text. For example, a 30 px icon with a 12 px count moves
		// the next icon from 6 to 54.
		float servicesX = 6;
		// Both arrays are rebuilt on each call and sized by mGroupsCount, which SetUnitsToFix
		// loops over again later.
		mServices = new GuiImage[mService.mGroupsCount];
		mServicesCount = new GuiText[mService.mGroupsCount];
		
		for (int i = 0; i < mService.mGroupsCount; i++)
		{
			mServices[i] = new GuiImage(Content.mTextureMainMenu, Service.mIcons[mService.mGroups[i]], servicesX, 5, Color.white);
			servicesX += mServices[i].GetWidth() + 6;
			
			mServicesCount[i] = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 30, Content.mColorText, mService.GetUnitsToFix(mService.mGroups[i]).ToString());
			mServicesCount[i].SetPosition(mServices[i], 2, 0, EAlign.Left);
			servicesX += mServicesCount[i].GetTextWidth();
		}
		
		mTime.SetColor(Content.mColorText);
		mTime.SetTime(mService.mTime);
		mTime.SetFlicker(false);
		// Zero keeps the detached-units icon and count hidden in Render until SetUnitsDetached
		// sets a non-zero value.
		mUnitsDetached.mValue = 0;
		
		// Start below the screen so that Showing slides the strip up to mDown.
		mRect.y = Gui.mHeight;
		
		ShowSilent();
	}
	
	public void Refresh()
	{
		// A time of zero or less is not pushed, so the display keeps the last positive value.
		if (mService.mTime > 0)
		{
			mTime.SetTime(mService.mTime);
		}
	}
	
	public override void Render()
	{		
		if (mWindowState == EWindowState.Disabled) return;
		
		// Input is polled here only while no window holds Gui.mInput.
		if (Gui.mInput == null) Input(GuiInput.mPosition);
		
		switch (mWindowState)
		{
		case EWindowState.Hide:
			Hiding();
			break;
			
		case EWindowState.Show:
			Showing();
			break;
		}
		
		GUI.BeginGroup(mRect);
		mBackground.Render();
		
		foreach (GuiImage image in mServices) image.Render();
		foreach (GuiText text in mServicesCount) text.Render();
		
		// The info line takes priority over the detached-units counter; both share the middle of
		// the strip.
		if (mShowInfo)
		{
			mInfo.Render();
		}
		else if (mUnitsDetached.mValue != 0)
		{
			mUnitsDetachedIcon.Render();
			mUnitsDetached.Render();
		}
		
		mTimeIcon.Render();
		mTime.Render();
		GUI.EndGroup();
	}
	
	public override void Input(Vector2 input)
	{		
		if (mWindowState == EWindowState.Disabled) return;
		
		// Convert to strip-local coordinates, matching the GUI group the button is drawn in.
		input.x -= mRect.x;
		input.y -= mRect.y;
		
		mButton.Input(input);
	}
	
	private void onClickInfo(GuiButton button, object tag)
	{
		HideSilent();
	}
	
	public void SetUnitsToFix()
	{
		for (int i = 0; i < mService.mGroupsCount; i++)
		{
			mServicesCount[i].SetText(mService.GetUnitsToFix(mService.mGroups[i]).ToString());
		}
	}
	
	public void SetUnitsDetached(int units)
	{
		mUnitsDetached.mValue = units;
		// A count of zero or less shows empty text. Only an exact zero also hides the icon in
		// Render.
		mUnitsDetached.SetText(units > 0 ? units.ToString() : string.Empty);
	}
	
	public void ShowInfo(string info)
	{
		mShowInfo = true;
		mInfo.SetText(info);
	}
	
	public void HideInfo()
	{
		mShowInfo = false;
	}
	
	public void SetInfo(string info)
	{
		// Changes the text without turning the info line on, unlike ShowInfo.
		mInfo.SetText(info);
	}
	
	public override void ShowSilent()
	{
		base.ShowSilent();
		Refresh();
	}
	
	public void Showing()
	{
		// The strip rises 250 px per second; at 0.02 s per frame that is 5 px. It snaps to mDown
		// once it passes that point.
		mRect.y -= 250 * Gui.mDeltaTime;
		
		if (mRect.y < mDown) SetShowed();
	}
	
	public void Hiding()
	{
		mRect.y += 250 * Gui.mDeltaTime;
		
		// Once the strip is fully below the screen, SetHided disables it, so Render and Input
		// return early.
		if (mRect.y > Gui.mHeight) SetHided();
	}
	
	public override void SetShowed()
	{
		mRect.y = mDown;
		mWindowState = EWindowState.Normal;
	}
	
	public override void SetHided()
	{
		mRect.y = Gui.mHeight;
		mWindowState = EWindowState.Disabled;
	}
}
