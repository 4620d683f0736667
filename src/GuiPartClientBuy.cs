using UnityEngine;

/// <summary>
/// Single-part purchase popup. It has the same frame, scaling and matrix handling as GuiPartBuy,
/// but no quantity controls.
/// </summary>
public class GuiPartClientBuy : GuiWindow
{
	private GuiPopup	mPopup;

	private GuiImage	mIcon;
	private GuiText		mPrice;
	private GuiText		mInfo;

	private Part		mPart;

	public GuiButton	mButtonBuy;
	public GuiButton	mButtonBuyFaster;
	public GuiButton	mButtonCancel;

	public int			mCount;

	private float		mScale = 1.0f;

	public GuiPartClientBuy()
	{
		SetPosition(500, 300, EAlign.Center);

		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8}, mRect.width, mRect.height);

		mIcon  = new GuiImage();

		mPrice = new GuiText(Content.mFontBig,   TextAnchor.UpperRight, 400, 40, Content.mColorCash, string.Empty); mPrice.SetPosition(mRect, -10, 4, EAlign.RightUp);
		mInfo  = new GuiText(Content.mFontSmall, TextAnchor.UpperCenter, 400, 80, Content.mColorText, Localization.Get(ETranslate.PartClientBuy)); mInfo.SetPosition(mRect, 0, 140, EAlign.Up);

		mButtonBuy = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonBuy.SetPosition(mRect, 20, -20, EAlign.LeftDown);
		mButtonBuy.AddIcon(Content.mTextureMainMenu, 57, 0, -6, EAlign.Center);
		mButtonBuyFaster = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonBuyFaster.SetPosition(mRect, 30 + mButtonBuy.GetWidth(), -20, EAlign.LeftDown);
		mButtonBuyFaster.AddIcon(Content.mTextureMainMenu, 18, 0, -6, EAlign.Center);

		mButtonCancel = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonCancel.SetPosition(mRect, -20, -20, EAlign.RightDown);
		mButtonCancel.AddIcon(Content.mTextureMainMenu, 101, 0, -6, EAlign.Center);
	}

	public void SetPart(Part part)
	{
		mPart = part;

		mPrice.SetText(Helper.ToCashSign(mPart.mPrice));
		mIcon.SetData(Content.mTextureParts, mPart.mIcon, 0f, 0f);
		mIcon.SetPosition(mRect, 0, 30, EAlign.Up);
	}

	public override void Render()
	{
		// Input is read every frame, and the window ignores it unless the state is Normal.
		Input(GuiInput.mPosition);

		// GUI.matrix is saved because Showing and Hiding scale it around Gui.mCenter, and it is
		// restored after drawing.
		Matrix4x4 matrix = GUI.matrix;

		switch (mWindowState)
		{
		case EWindowState.Hide: Hiding(); break;
		case EWindowState.Show: Showing(); break;
		}

		GUI.BeginGroup(mRect);

		mPopup.Render();

		mIcon .Render();
		mPrice.Render();
		mInfo .Render();

		mButtonBuy      .Render();
		mButtonBuyFaster.Render();

		mButtonCancel.Render();

		GUI.EndGroup();

		GUI.matrix = matrix;
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal) return;

		input.x -= mRect.x;
		input.y -= mRect.y;

		mButtonBuy      .Input(input);
		mButtonBuyFaster.Input(input);
		mButtonCancel   .Input(input);
	}

	public void Showing()
	{
		// Scales 5 per second, about 0.2 seconds from 0.01 to full size. The value is clamped at 1
		// on arrival.
		mScale += Gui.mDeltaTime * 5.0f;

		if (mScale >= 1.0f)
		{
			SetShowed();
			mScale = 1.0f;
		}

		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5.0f;

		if (mScale <= 0.01f)
		{
			SetHided();
			mScale = 0.01f;
		}

		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	public override void Show()
	{
		base.Show();

		// Starts nearly invisible so the show animation grows from the center.
		mScale = 0.01f;
	}

	public override void Hide()
	{
		base.Hide();

		mScale = 1.0f;
	}
}
