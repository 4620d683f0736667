/*
 * Slide-up list of service orders. Each order's button opens the shared order-info popup, whose
 * three buttons do one of three things: take the service onto the car and close the list, pay
 * coins to extend the order's time, or cancel. Popup handlers are attached when a popup opens and
 * detached when it closes, and service time stays frozen while a popup is up. Showing and Hiding
 * move the window each frame until SetShowed or SetHided snaps it into place.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiOrders : GuiWindow
{
	private GuiImage	mBackground;

	public    GuiButton	mButtonBack;
	public    GuiList	mOrders;

	public    GuiOrder	mOrder;

	public GuiOrders()
	{
		// Starts just below the screen at y = Gui.mHeight, with the height of the area under the
		// main bar; Showing raises it to Gui.mMainHeight.
		SetPosition(0, Gui.mHeight, Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

		mBackground = new GuiImage(Content.mTextureMainMenu, 17, 0.0f, 0.0f);
		mBackground.SetSize((int)mRect.width, (int)mRect.height);

		mOrders = new GuiList(true, 6.0f, 6.0f, Gui.mWidth - 12, (int)mRect.height, 100);
		mOrders.SetOffset(Gui.mBackHeight, false);

		mButtonBack = new GuiButton(Content.mTextureMainMenu, 16, 75);
		mButtonBack.SetPosition(mRect, 0, 0, EAlign.Down);
		mButtonBack.AddIcon(Content.mTextureMainMenu, 76, 0, 0, EAlign.Center);
		mButtonBack.onClick += onClickBack;
	}

	public void Add(Service service)
	{
		var order = new GuiOrder(mOrders, service);

		order.mButton.onClick += onClickService;

		// The tag carries the order itself, so onClickService receives it as its tag argument.
		order.mButton.mTag = order;

		mOrders.Add(order);
	}

	public override void Render()
	{
		if (Gui.mInput == this) Input(GuiInput.mPosition);

		switch (mWindowState)
		{
		case EWindowState.Hide: Hiding(); break;
		case EWindowState.Show: Showing(); break;
		}

		Gui.Render();

		GUI.BeginGroup(mRect);

		mBackground.Render();

		mOrders.Render();

		mButtonBack.Render();

		GUI.EndGroup();
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal) return;

		// Children are placed inside the GUI group, so the pointer is shifted into window-local
		// coordinates.
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButtonBack.Input(input);
		mOrders.Input(input);
	}

	private void onClickService(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("Order");
		}

		OrderInfoShow((GuiOrder)tag);
	}

	private void onClickOrderInfoService(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("SetOrder");
		}

		OrderInfoHide();

		Car.SetCar(mOrder.mService);

		Service.Remove(mOrder.mService);

		HideOrders();
	}

	private void onClickOrderInfoProlongation(GuiButton button, object tag)
	{
		OrderInfoHide();

		CoinsShow();
	}

	private void onClickOrderInfoCancel(GuiButton button, object tag)
	{
		OrderInfoHide();
	}

	private void OrderInfoShow(GuiOrder order)
	{
		mOrder = order;

		Service.mTimeFreeze = true;

		Gui.mOrderInfo.Set(mOrder.mService, true);

		// Gui.mOrderInfo is shared, so these handlers are added on every open and removed in
		// OrderInfoHide. Without the removal, each later open would add another copy, and one
		// click would run the handler several times.
		Gui.mOrderInfo.mButtonService.onClick      += onClickOrderInfoService;
		Gui.mOrderInfo.mButtonProlongation.onClick += onClickOrderInfoProlongation;
		Gui.mOrderInfo.mButtonCancel.onClick       += onClickOrderInfoCancel;

		Gui.ShowPopup(Gui.mOrderInfo);
	}

	private void OrderInfoHide()
	{
		Service.mTimeFreeze = false;

		Gui.mOrderInfo.mButtonService.onClick      -= onClickOrderInfoService;
		Gui.mOrderInfo.mButtonProlongation.onClick -= onClickOrderInfoProlongation;
		Gui.mOrderInfo.mButtonCancel.onClick       -= onClickOrderInfoCancel;

		Gui.HidePopup(Gui.mOrderInfo);
	}

	private void onCoins()
	{
		CoinsHide();

		// Deducts the popup's coin count, stamps the order with the current Gui.mTime and resets
		// its service's available time to 3599; unlike cancelling, paying does not reopen the
		// order info.
		Player.SetCoins(-Gui.mCoins.mCount);

		mOrder.mRefresh = Gui.mTime;
		mOrder.mService.mAvailableTime = 3599;
	}

	private void onCoinsHide()
	{
		CoinsHide();

		// Closing the coins popup without paying reopens the same order's info, which freezes time
		// again and reattaches its handlers.
		OrderInfoShow(mOrder);
	}

	private void CoinsShow()
	{
		// OrderInfoHide has just unfrozen service time, so it is frozen again for the coins popup.
		Service.mTimeFreeze = true;

		Gui.mCoins.Set(Player.mCoinsProlongation);

		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsProlongation, Player.mCoinsProlongation));

		Gui.mCoins.onCoins += onCoins;
		Gui.mCoins.onHide  += onCoinsHide;

		Gui.ShowPopup(Gui.mCoins);
	}

	private void CoinsHide()
	{
		Service.mTimeFreeze = false;

		Gui.mCoins.onCoins -= onCoins;
		Gui.mCoins.onHide  -= onCoinsHide;

		Gui.HidePopup(Gui.mCoins);
	}

	private void ShowMessage()
	{
		Gui.mMessage.mButtonOk.onClick     += onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick += onClickMessageCancel;

		Gui.ShowMessage();
	}

	private void HideMessage()
	{
		Gui.mMessage.mButtonOk.onClick     -= onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick -= onClickMessageCancel;

		Gui.HideMessage();
	}

	private void onClickMessageOk(GuiButton button, object tag)
	{
		HideMessage();
	}

	private void onClickMessageCancel(GuiButton button, object tag)
	{
		HideMessage();
	}

	private void onClickBack(GuiButton button, object tag)
	{
		HideOrders();
	}

	public void HideOrders()
	{
		Hide();

		Gui.SetNewOrder(false);

		// Closing the list clears the new-order flag and marks every listed order as seen.
		foreach (GuiOrder order in mOrders.mList)
		{
			order.SetShowed();
		}

		Gui.mWindowShowed = null;
	}

	public override void Show()
	{
		base.Show();

		AdMob.Hide();
	}

	public override void Hide()
	{
		base.Hide();

		AdMob.Show();
	}

	public void Showing()
	{
		// Moves 2500 pixels per second of frame time; once y drops below Gui.mMainHeight,
		// SetShowed snaps it exactly there and enables input.
		mRect.y -= 2500.0f * Gui.mDeltaTime;

		if (mRect.y < Gui.mMainHeight)
		{
			SetShowed();
		}
	}

	public void Hiding()
	{
		mRect.y += 2500.0f * Gui.mDeltaTime;

		if (mRect.y > mRect.height)
		{
			SetHided();
		}
	}

	public override void SetShowed()
	{
		mRect.y      = Gui.mMainHeight;
		mWindowState = EWindowState.Normal;
	}

	public override void SetHided()
	{
		mRect.y      = mRect.height;
		mWindowState = EWindowState.Disabled;

		Gui.mState = EGuiState.Main;
	}
}
