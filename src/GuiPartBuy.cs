/*
 * Popup for buying several units of one part with a volume discount. SetPart loads the part and
 * resets the count to zero. Plus and minus step the count through SetCount, which uses CheckCash
 * to price the count and to check whether one more unit is still affordable. Buttons that cannot
 * act are drawn in the inactive colour and skipped by Input. Buy, BuyFaster and Cancel are public
 * and get no handlers here, so their clicks are wired by the owner. Show and Hide scale the popup
 * around the screen centre.
 */
using UnityEngine;

public class GuiPartBuy : GuiWindow
{
	private GuiPopup	mPopup;

	private GuiImage	mIcon;
	private GuiText		mName;
	private GuiText		mPrice;
	private GuiText		mPromotion;

	private Part		mPart;

	public GuiButton	mButtonPlus;
	public GuiButton	mButtonMinus;

	public GuiText		mBuyCount;
	public GuiText		mBuyPrice;

	private bool		mMax;

	public GuiButton	mButtonBuy;
	public GuiButton	mButtonBuyFaster;
	public GuiButton	mButtonCancel;

	public int			mCount;
	public int			mCost;

	private float		mScale = 1.0f;
	public  int			mPercent = 5;

	public GuiPartBuy()
	{
		SetPosition(500, 360, EAlign.Center);

		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8}, mRect.width, mRect.height);

		mIcon = new GuiImage();

		mName = new GuiText(Content.mFontSmall, TextAnchor.UpperCenter, 400, 40, Content.mColorText, string.Empty); mName.SetPosition(mRect, 0, 8, EAlign.Up);
		mPrice = new GuiText(Content.mFontBig, TextAnchor.MiddleRight, 400, 40, Content.mColorCash, string.Empty);
		mPromotion = new GuiText(Content.mFontSmall, TextAnchor.MiddleLeft, 400, 40, Content.mColorText, Localization.Get(ETranslate.PartDiscount, 5));

		mButtonPlus = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonPlus.SetPosition(mRect, -100, 30, EAlign.Center);
		mButtonPlus.AddIcon(Content.mTextureMainMenu, 55, 0, -6, EAlign.Center);
		mButtonPlus.onClick += onClickPlus;

		mButtonMinus = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonMinus.SetPosition(mRect, 100, 30, EAlign.Center);
		mButtonMinus.AddIcon(Content.mTextureMainMenu, 54, 0, -6, EAlign.Center);
		mButtonMinus.onClick += onClickMinus;

		mBuyCount = new GuiText(Content.mFontSmall, TextAnchor.MiddleCenter, 400, 30, Content.mColorText, "0"); mBuyCount.SetPosition(mRect, 0, 8, EAlign.Center);
		mBuyPrice = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 400, 30, Content.mColorCash, "$0"); mBuyPrice.SetPosition(mRect, 0, 32, EAlign.Center);

		mButtonBuy = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonBuy.SetPosition(mRect, 20, -24, EAlign.LeftDown);
		mButtonBuy.AddIcon(Content.mTextureMainMenu, 57, 0, -6, EAlign.Center);
		mButtonBuyFaster = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonBuyFaster.SetPosition(mRect, 30 + mButtonBuy.GetWidth(), -24, EAlign.LeftDown);
		mButtonBuyFaster.AddIcon(Content.mTextureMainMenu, 18, 0, -6, EAlign.Center);

		mButtonCancel = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonCancel.SetPosition(mRect, -20, -24, EAlign.RightDown);
		mButtonCancel.AddIcon(Content.mTextureMainMenu, 101, 0, -6, EAlign.Center);
	}

	public void SetPart(Part part)
	{
		mPart = part;

		mName.SetText(Localization.Get(mPart.mTranslate));
		mIcon.SetData(Content.mTextureParts, mPart.mIcon, 0f, 0f);
		mIcon.SetPosition(mRect, 0, 50, EAlign.Up);
		mPrice.SetText(Helper.ToCashSign(mPart.mPrice));
		mPrice.SetPosition(mIcon, -20, 0, EAlign.Right);
		mPromotion.SetPosition(mIcon, 20, 0, EAlign.Left);

		SetCount(0);
	}

	public override void Render()
	{
		Input(GuiInput.mPosition);

		// Showing and Hiding apply ScaleAroundPivot to GUI.matrix; the saved matrix is restored
		// after drawing so the scale does not carry over to later GUI calls.
		Matrix4x4 matrix = GUI.matrix;

		switch (mWindowState)
		{
		case EWindowState.Hide: Hiding(); break;
		case EWindowState.Show: Showing(); break;
		}

		GUI.BeginGroup(mRect);

		mPopup.Render();

		mIcon     .Render();
		mName     .Render();
		mPrice    .Render();
		mPromotion.Render();

		if (!mMax) mButtonPlus.Render(); else mButtonPlus.Render(Content.mColorInactive);
		if (mCount > 0) mButtonMinus.Render(); else mButtonMinus.Render(Content.mColorInactive);

		mBuyCount.Render();
		mBuyPrice.Render();

		if (mCount > 0)
		{
			mButtonBuy      .Render();
			mButtonBuyFaster.Render();
		}
		else
		{
			mButtonBuy      .Render(Content.mColorInactive);
			mButtonBuyFaster.Render(Content.mColorInactive);
		}

		mButtonCancel.Render();

		GUI.EndGroup();

		GUI.matrix = matrix;
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal) return;

		input.x -= mRect.x;
		input.y -= mRect.y;

		if (!mMax) mButtonPlus.Input(input);
		if (mCount > 0) mButtonMinus.Input(input);
		if (mCount > 0)
		{
			mButtonBuy.Input(input);
			mButtonBuyFaster.Input(input);
		}
		mButtonCancel.Input(input);
	}

	private void onClickPlus(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("PartPlus");
		}

		SetCount(mCount + 1);
	}

	private void onClickMinus(GuiButton button, object tag)
	{
		SetCount(mCount - 1);
	}

	private void SetCount(int count)
	{
		// Checks count + 1 first to decide whether plus is enabled. The second CheckCash then
		// recomputes mPercent and mCost for count itself, so the displayed values belong to the
		// chosen count. A negative or unaffordable count is ignored.
		mMax = !CheckCash(count + 1);

		if (count < 0 || !CheckCash(count)) return;

		mCount = count;

		mBuyCount.SetValue(mCount);
		mPromotion.SetPercent(mPercent);
		mBuyPrice.SetText(Helper.ToCashSign(mCost));
	}

	/// <summary>
	/// Returns whether the player can pay for count units, and stores that count's discount and
	/// cost in mPercent and mCost as a side effect, which SetCount relies on.
	/// </summary>
	private bool CheckCash(int count)
	{
		// Discount is 5% at zero, count + 4 from 1 to 44, then a flat 50% from 45. For a price of
		// 100 and a count of 3 this gives 7%, so the cost is (int)(3 × 100 × 0.93) = 279, with any
		// fraction truncated.
		mPercent = (count >= 45 ? 50 : (count > 0 ? count + 4 : 5));

		mCost = (int)(count * mPart.mPrice * (1.0f - mPercent / 100.0f));

		return Player.mCash >= mCost ? true : false;
	}

	public void SetInput(bool input)
	{
		mButtonPlus.mInput		= input;
		mButtonMinus.mInput		= input;
		mButtonBuy.mInput		= input;
		mButtonBuyFaster.mInput	= input;
		mButtonCancel.mInput	= input;
	}

	public void Showing()
	{
		// Grows from 0.01 at 5 per second, reaching full size in about 0.2 seconds, then clamps to
		// 1.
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

		// Starts the grow-in from 0.01 and resets the discount label to the zero-count 5%.
		mScale  = 0.01f;
		mPercent = 5;
		mPromotion.SetPercent(mPercent);
	}

	public override void Hide()
	{
		base.Hide();

		// Hiding shrinks from full size.
		mScale = 1.0f;
	}
}
