/*
 * A coin shop panel with one button per coin pack; a click asks for confirmation through the
 * shared message window, and OK passes the chosen count to Payment.BuyCoins.
 */
using UnityEngine;

public class GuiCoinsBuy : GuiWindow
{
	/// <summary>
	/// Six packs: the first three form the upper row, the last three the lower row.
	/// </summary>
	public static int[] mCoins = { 100, 250, 500, 1000, 2500, 5000 };

	GuiButton[] mButtons;

	int mCount;

	public GuiCoinsBuy(GuiWindow window)
	{
		SetPosition(0, 0, (int)window.mRect.width, (int)window.mRect.height);

		int offsetYItem = (int)(Content.mTextureMainMenu.mFrames[77].mRect.height * 0.5f) + 10;
		int offsetYButton = (int)(Gui.mBackHeight * 0.5f) - 10;

		mButtons = new GuiButton[mCoins.Length];
		for (int i = 0; i < mCoins.Length; i++)
		{
			GuiButton button = new GuiButton(Content.mTextureMainMenu, 77, 78);
			// i % 3 - 1 gives columns -1, 0 and 1; for example i = 4 lands in the middle column of
			// the lower row.
			button.SetPosition(mRect, (i % 3 - 1) * (button.GetWidth() + 20), -offsetYButton + (i < 3 ? -offsetYItem : offsetYItem), EAlign.Center);
			button.AddIcon(Content.mTextureMainMenu, 58, 0, -16, EAlign.Center);
			button.AddText(Content.mFontMedium, TextAnchor.MiddleCenter, 200, 40, Content.mColorCoins, Helper.ToCash(mCoins[i]), 0, -8, EAlign.Down);
			// The tag carries the coin count, read back in onClickCoins.
			button.mTag = mCoins[i];
			button.onClick += onClickCoins;
			mButtons[i] = button;
		}
	}

	public override void Render()
	{
		foreach (GuiButton button in mButtons)
		{
			button.Render();
		}
	}

	public override void Input(Vector2 input)
	{
		foreach (GuiButton button in mButtons)
		{
			button.Input(input);
		}
	}

	void onClickCoins(GuiButton button, object tag)
	{
		// Kept in a field because the OK handler gets the message window's button, not this one.
		mCount = (int)button.mTag;

		Gui.mMessage.SetText(Localization.Get(ETranslate.SHOP_BUY_COINS_YES_NO, mCount));
		Gui.mMessage.mButtonOk.onClick += onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick += onClickMessageCancel;
		Gui.ShowMessage();
	}

	void onClickMessageOk(GuiButton button, object tag)
	{
		MessageHide();

		Payment.BuyCoins(mCount);
	}

	void onClickMessageCancel(GuiButton button, object tag)
	{
		MessageHide();
	}

	void MessageHide()
	{
		Gui.mMessage.mButtonOk.onClick -= onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick -= onClickMessageCancel;
		Gui.HideMessage();
	}
}
