/*
 * A side panel for the vulcanization step. It shows an info text, an optional icon, and a coins
 * button. Paying through the shared Gui.mCoins popup completes the step at once through
 * Player.mVulcanization.Done. Handlers are added in CoinsShow and removed in CoinsHide, and both
 * popup outcomes go through CoinsHide. The panel slides in and out like the unit panels.
 */
using UnityEngine;

public class GuiVulcanization : GuiWindow
{
	private GuiPopup mPopup;
	private GuiText mInfo;
	public GuiImage mIcon;
	/// <summary>
	/// Only controls whether the icon is drawn; HideIcon keeps the image that was set.
	/// </summary>
	private bool mIconShow;
	private GuiButton mButtonCoins;

	public GuiVulcanization()
	{
		SetPosition(0, 20, 98, 250, EAlign.Left);
		SetHided();
		mPopup = new GuiPopup(EPopup.Vertical, Content.mTextureMainMenu, new int[]{ 88, 86, 87 }, mRect.width, mRect.height);
		mInfo = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 98, 40, Content.mColorText, string.Empty);
		mInfo.SetPosition(mRect, -4, 20, EAlign.Up);
		mIcon = new GuiImage(Content.mTextureMainMenu, 116);
		mIcon.SetPosition(mRect, -4, 58, EAlign.Up);
		mButtonCoins = new GuiButton(Content.mTextureMainMenu, 31, 56);
		// The coins button sits half a button height plus 6 below the centre.
		mButtonCoins.SetPosition(mRect, -4, (int)(mButtonCoins.GetHeight() * 0.5f) + 6, EAlign.Center);
		mButtonCoins.AddIcon(Content.mTextureMainMenu, 69, 0, -6, EAlign.Center);
		mButtonCoins.onClick += onClickCoins;
	}

	public void SetInfo(string info)
	{
		mInfo.SetText(info);
	}

	public void ShowIcon(int index)
	{
		mIcon.SetImage(Content.mTextureMainMenu, index);
		mIconShow = true;
	}

	public void HideIcon()
	{
		mIconShow = false;
	}

	public override void Input(Vector2 input)
	{
		// Input is ignored while the panel slides or is disabled.
		if (mWindowState != EWindowState.Normal)
		{
			return;
		}
		input.x -= mRect.x;
		input.y -= mRect.y;
		mButtonCoins.Input(input);
	}

	public override void Render()
	{
		if (mWindowState == EWindowState.Disabled)
		{
			return;
		}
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
		mPopup.Render();
		mInfo.Render();
		if (mIconShow)
		{
			mIcon.Render();
		}
		mButtonCoins.Render();
		GUI.EndGroup();
	}

	private void onClickCoins(GuiButton button, object tag)
	{
		CoinsShow();
	}

	private void onCoins()
	{
		// Unsubscribing first keeps these handlers from lingering on the shared popup.
		CoinsHide();
		// Charges the amount CoinsShow set from Player.mCoinsDeliveryOne.
		Player.SetCoins(-Gui.mCoins.mCount);
		Player.mVulcanization.Done();
	}

	private void onCoinsHide()
	{
		CoinsHide();
	}

	private void CoinsShow()
	{
		Gui.mCoins.Set(Player.mCoinsDeliveryOne);
		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsVulcanization, Player.mCoinsDeliveryOne));
		Gui.mCoins.onCoins += onCoins;
		Gui.mCoins.onHide += onCoinsHide;
		Gui.ShowPopup(Gui.mCoins);
	}

	private void CoinsHide()
	{
		Gui.mCoins.onCoins -= onCoins;
		Gui.mCoins.onHide -= onCoinsHide;
		Gui.HidePopup(Gui.mCoins);
	}

	public void SetInput(bool input)
	{
		mButtonCoins.mInput = input;
	}

	public override void ShowSilent()
	{
		// Adds nothing beyond the base behaviour.
		base.ShowSilent();
	}

	public void Showing()
	{
		mRect.x += 500 * Gui.mDeltaTime;
		if (mRect.x >= 0)
		{
			SetShowed();
		}
	}

	public void Hiding()
	{
		mRect.x -= 500 * Gui.mDeltaTime;
		if (mRect.x <= -mRect.width)
		{
			SetHided();
		}
	}

	public override void SetShowed()
	{
		mRect.x = 0;
		mWindowState = EWindowState.Normal;
	}

	public override void SetHided()
	{
		// Parks the panel one full width to the left, in the Disabled state.
		mRect.x = -mRect.width;
		mWindowState = EWindowState.Disabled;
	}
}
