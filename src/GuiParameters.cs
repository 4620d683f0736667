/*
 * Settings panel that writes graphics quality, the rotation and zoom speed multipliers, and two
 * checkbox flags straight into Player fields as the controls change. The constructor reads the
 * current Player values into the controls and stacks them top to bottom. Each control is placed
 * from the GetDown of the one above, so moving or resizing one shifts everything below it. The
 * panel has no show animation; it renders and forwards input whenever its owner calls it.
 */
using UnityEngine;

public class GuiParameters : GuiWindow
{
	private GuiImage	mBackground;

	private GuiText		mQualityText;
	private GuiSlider	mQuality;
	private GuiText		mQualityInfo;

	private GuiText		mRotationText;
	private GuiSlider	mRotation;
	private GuiText		mRotationPercent;
	private GuiText		mZoomText;
	private GuiSlider	mZoom;
	private GuiText		mZoomPercent;
	private GuiCheckbox	mZoomAutomatic;
	private GuiCheckbox	mResetPosition;

	public GuiParameters(GuiWindow window)
	{
		// Sized to the parent window and placed at its origin, so mRect.x and mRect.y are zero.
		SetPosition(0, 0, (int)window.mRect.width, (int)window.mRect.height);

		mBackground = new GuiImage(Content.mTextureMainMenu, 17, 0.0f, 0.0f);
		// The background covers the area under the main bar, not mRect.
		mBackground.SetSize(Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

		mQualityText = new GuiText(Content.mFontMedium, TextAnchor.LowerCenter, 300, 30, Content.mColorText, Localization.Get(ETranslate.GraphicsQuality));
		mQualityText.SetPosition(mRect, 0, -180, EAlign.Center);

		mQuality = new GuiSlider(Content.mTextureMainMenu, 65, 64, 66, 63, 200, 40);
		mQuality.SetPosition(mRect, 0, mQualityText.GetDown() - 6, EAlign.Up);
		// Two areas give quality values 0 and 1, matching the two cases in onChangeQuality.
		mQuality.SetAreas(2);
		mQuality.SetArea(Player.mQuality);
		mQuality.onChanged += onChangeQuality;

		mQualityInfo = new GuiText(Content.mFontSmall, TextAnchor.UpperCenter, 300, 30, Content.mColorText, string.Empty);
		mQualityInfo.SetPosition(mRect, 0, mQuality.GetDown() - 12, EAlign.Up);

		// Called once by hand so the info text shows the current setting before any change; it
		// also passes the current value to Player.SetQuality again.
		onChangeQuality(mQuality, Player.mQuality);

		mRotationText = new GuiText(Content.mFontMedium, TextAnchor.LowerCenter, 300, 30, Content.mColorText, Localization.Get(ETranslate.RotationFaster));
		mRotationText.SetPosition(mRect, 0, mQualityInfo.GetDown(), EAlign.Up);

		mRotation = new GuiSlider(Content.mTextureMainMenu, 65, 64, 66, 63, 300, 40);
		mRotation.SetPosition(mRect, 0, mRotationText.GetDown() - 6, EAlign.Up);
		// Sliders work in whole percent: a multiplier of 1.25 becomes 125, and onChangeRotation
		// turns 125 back into 1.25.
		mRotation.SetValue(Mathf.RoundToInt(Player.mFasterRotation * 100.0f));
		mRotation.onChanged += onChangeRotation;

		mRotationPercent = new GuiText(Content.mFontSmall, TextAnchor.UpperCenter, 300, 30, Content.mColorText, Mathf.RoundToInt(Player.mFasterRotation * 100) + "%");
		mRotationPercent.SetPosition(mRect, 0, mRotation.GetDown() - 12, EAlign.Up);

		mZoomText = new GuiText(Content.mFontMedium, TextAnchor.LowerCenter, 300, 30, Content.mColorText, Localization.Get(ETranslate.ZoomFaster));
		mZoomText.SetPosition(mRect, 0, mRotationPercent.GetDown(), EAlign.Up);

		mZoom = new GuiSlider(Content.mTextureMainMenu, 65, 64, 66, 63, 300, 40);
		mZoom.SetPosition(mRect, 0, mZoomText.GetDown() - 6, EAlign.Up);
		mZoom.SetValue(Mathf.RoundToInt(Player.mFasterZoom * 100.0f));
		mZoom.onChanged += onChangeZoom;

		mZoomPercent = new GuiText(Content.mFontSmall, TextAnchor.UpperCenter, 300, 30, Content.mColorText, Mathf.RoundToInt(Player.mFasterZoom * 100) + "%");
		mZoomPercent.SetPosition(mRect, 0, mZoom.GetDown() - 12, EAlign.Up);

		mZoomAutomatic = new GuiCheckbox(Content.mTextureMainMenu, 61, 61, 62, 62);
		mZoomAutomatic.SetPosition(mRect, -80, mZoomPercent.GetDown(), EAlign.Up);
		mZoomAutomatic.SetText(Content.mFontSmall, TextAnchor.MiddleLeft, 300, 60, Content.mColorText, Localization.Get(ETranslate.AutomaticZoom), 6, -2);
		mZoomAutomatic.SetChecked(Player.mAutomaticZoom);
		mZoomAutomatic.onChecked += onCheckedAutomaticZoom;

		mResetPosition = new GuiCheckbox(Content.mTextureMainMenu, 61, 61, 62, 62);
		mResetPosition.SetPosition(mRect, -80, mZoomAutomatic.GetDown() + 20, EAlign.Up);
		mResetPosition.SetText(Content.mFontSmall, TextAnchor.MiddleLeft, 300, 60, Content.mColorText, Localization.Get(ETranslate.DoubleTapResetPosition), 6, -2);
		mResetPosition.SetChecked(Player.mResetPosition);
		mResetPosition.onChecked += onCheckedResetPosition;
	}

	public override void Render()
	{
		GUI.BeginGroup(mRect);

		mBackground.Render();

		mQualityText.Render();
		mQuality    .Render();
		mQualityInfo.Render();

		mRotationText   .Render();
		mRotation       .Render();
		mRotationPercent.Render();
		mZoomText   .Render();
		mZoom       .Render();
		mZoomPercent.Render();
		mZoomAutomatic.Render();
		mResetPosition.Render();

		GUI.EndGroup();
	}

	public override void Input(Vector2 input)
	{
		// No offset is subtracted because mRect sits at 0,0, so the coordinates are used as the
		// caller gives them.
		mQuality.Input(input);
		mRotation.Input(input);
		mZoom.Input(input);
		mZoomAutomatic.Input(input);
		mResetPosition.Input(input);
	}

	private void onChangeQuality(GuiItem sender, int value)
	{
		switch (value)
		{
		// Values other than 0 and 1 leave the info text unchanged but still reach
		// Player.SetQuality.
		case 0: mQualityInfo.SetText(Localization.Get(ETranslate.GraphicsQualityGood)     ); break;
		case 1: mQualityInfo.SetText(Localization.Get(ETranslate.GraphicsQualityBeautiful)); break;
		}

		Player.SetQuality(value);
	}

	private void onChangeRotation(GuiItem sender, int value)
	{
		// The label follows the slider; the multiplier is value times 0.01, so 80 gives 0.8.
		mRotationPercent.SetPercent(value);

		Player.mFasterRotation = value * 0.01f;
	}

	private void onChangeZoom(GuiItem sender, int value)
	{
		mZoomPercent.SetPercent(value);

		Player.mFasterZoom = value * 0.01f;
	}

	private void onCheckedAutomaticZoom(GuiItem item, bool value)
	{
		Player.mAutomaticZoom = value;
	}

	private void onCheckedResetPosition(GuiItem item, bool value)
	{
		Player.mResetPosition = value;
	}
}
