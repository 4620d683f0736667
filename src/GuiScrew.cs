/*
 * Small panel on the left edge showing an icon and a text, such as a percentage, that slides in
 * from off-screen and back out. It starts hidden at x = -width and disabled, draws nothing while
 * disabled, and ShowSilent resets the text to 0%.
 */
using UnityEngine;

public class GuiScrew : GuiWindow
{
	private GuiPopup	mPopup;
	private GuiText		mInfo;
	public GuiImage		mIcon;

	public GuiScrew()
	{
		SetPosition(0, 20, 98, 200, EAlign.Left);
		SetHided();

		mPopup = new GuiPopup(EPopup.Vertical, Content.mTextureMainMenu, new int[] { 88, 86, 87 }, mRect.width, mRect.height);
		mIcon = new GuiImage(Content.mTextureMainMenu, 132);
		mIcon.SetPosition(mRect, -4, 10, EAlign.Center);
		mInfo = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 98, 40, Content.mColorText, string.Empty);
		mInfo.SetPosition(mRect, -4, - (int)(mIcon.GetHeight() * 0.5f) - 20, EAlign.Center);
	}

	public void SetInfo(string info)
	{
		mInfo.SetText(info);
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal) return;

		input.x -= mRect.x;
		input.y -= mRect.y;
	}

	public override void Render()
	{
		if (mWindowState == EWindowState.Disabled) return;

		switch (mWindowState)
		{
		case EWindowState.Hide: Hiding(); break;
		case EWindowState.Show: Showing(); break;
		}

		GUI.BeginGroup(mRect);

		mPopup.Render();
		mInfo .Render();
		mIcon .Render();

		GUI.EndGroup();
	}

	public override void ShowSilent()
	{
		base.ShowSilent();

		SetInfo("0%");
	}

	public void Showing()
	{
		// At 500 pixels per second the 98-pixel panel is fully in within about 0.2 seconds, then
		// SetShowed snaps x to 0.
		mRect.x += 500.0f * Gui.mDeltaTime;

		if (mRect.x >= 0.0f)
		{
			SetShowed();
		}
	}

	public void Hiding()
	{
		mRect.x -= 500.0f * Gui.mDeltaTime;

		if (mRect.x <= -mRect.width)
		{
			SetHided();
		}
	}

	public override void SetShowed()
	{
		mRect.x      = 0;
		mWindowState = EWindowState.Normal;
	}

	public override void SetHided()
	{
		mRect.x      = - mRect.width;
		mWindowState = EWindowState.Disabled;
	}
}
