/*
 * The warehouse screen, sized to its parent window. In the Main state it shows three category
 * buttons, and each one switches mState to a list of chassis, engine or wheel parts; the lists are
 * built once from the Part collections. Clicking a part opens either the shared buy popup or the
 * shared coins popup for faster delivery. Because those popups are shared, handlers are attached
 * on show and detached on hide. Back returns to Main and reports true only when the screen was
 * already there.
 */
using UnityEngine;

public class GuiWarehouse : GuiWindow
{
	public EGuiWarehouse mState;
	public GuiButton mButtonChassis;
	public GuiButton mButtonEngine;
	public GuiButton mButtonWheel;
	public GuiList mChassisParts;
	public GuiList mEngineParts;
	public GuiList mWheelParts;
	/// <summary>
	/// Set on a part click and read later by the buy and delivery handlers.
	/// </summary>
	private GuiPartItem mPartItemSelected;

	public GuiWarehouse(GuiWindow window)
	{
		SetPosition(0, 0, (int)window.mRect.width, (int)window.mRect.height);
		mButtonChassis = new GuiButton(Content.mTextureMainMenu, 15, 15);
		mButtonChassis.SetPosition(mRect, 0, -(int)(Gui.mBackHeight * 0.5f), EAlign.Center);
		mButtonChassis.AddIcon(Content.mTextureMainMenu, 48, 0, 0, EAlign.Center);
		mButtonChassis.onClick += onClickChassis;
		mButtonEngine = new GuiButton(Content.mTextureMainMenu, 15, 15);
		// Engine sits left and wheel right of the central chassis button, each a button width plus
		// 20 away.
		mButtonEngine.SetPosition(mRect, -mButtonEngine.GetWidth() - 20, -(int)(Gui.mBackHeight * 0.5f), EAlign.Center);
		mButtonEngine.AddIcon(Content.mTextureMainMenu, 47, 0, 0, EAlign.Center);
		mButtonEngine.onClick += onClickEngine;
		mButtonWheel = new GuiButton(Content.mTextureMainMenu, 15, 15);
		mButtonWheel.SetPosition(mRect, mButtonWheel.GetWidth() + 20, -(int)(Gui.mBackHeight * 0.5f), EAlign.Center);
		mButtonWheel.AddIcon(Content.mTextureMainMenu, 46, 0, 0, EAlign.Center);
		mButtonWheel.onClick += onClickWheel;
		mChassisParts = new GuiList(true, 6, 6, Gui.mWidth - 12, (int)mRect.height, 126);
		mChassisParts.SetMultiItems(206);
		mChassisParts.SetOffset(Gui.mBackHeight, true);
		mEngineParts = new GuiList(true, 6, 6, Gui.mWidth - 12, (int)mRect.height, 126);
		mEngineParts.SetMultiItems(206);
		mEngineParts.SetOffset(Gui.mBackHeight, true);
		mWheelParts = new GuiList(true, 6, 6, Gui.mWidth - 12, (int)mRect.height, 126);
		mWheelParts.SetMultiItems(206);
		mWheelParts.SetOffset(Gui.mBackHeight, true);
		foreach (Part part in Part.mChassis)
		{
			AddPart(mChassisParts, part);
		}
		foreach (Part part in Part.mEngine)
		{
			AddPart(mEngineParts, part);
		}
		foreach (Part part in Part.mWheel)
		{
			AddPart(mWheelParts, part);
		}
		SetLevelAvailable(true);
	}

	private void AddPart(GuiList list, Part part)
	{
		GuiPartItem item = new GuiPartItem(list, part);
		item.mButton.onClick += onClickPart;
		// The item travels in the tag so onClickPart can cast it back.
		item.mButton.mTag = item;
		list.Add(item);
	}

	/// <summary>
	/// Applies the flag to every item in all three lists; the constructor passes true.
	/// </summary>
	public void SetLevelAvailable(bool init)
	{
		foreach (GuiPartItem item in mChassisParts.mList)
		{
			item.SetActive(init);
		}
		foreach (GuiPartItem item in mEngineParts.mList)
		{
			item.SetActive(init);
		}
		foreach (GuiPartItem item in mWheelParts.mList)
		{
			item.SetActive(init);
		}
	}

	public override void Input(Vector2 input)
	{
		// Only the current state's controls receive input, with no offset applied to the
		// coordinates.
		switch (mState)
		{
		case EGuiWarehouse.Main:
			mButtonChassis.Input(input);
			mButtonEngine.Input(input);
			mButtonWheel.Input(input);
			break;
		case EGuiWarehouse.Chassis:
			mChassisParts.Input(input);
			break;
		case EGuiWarehouse.Engine:
			mEngineParts.Input(input);
			break;
		case EGuiWarehouse.Wheel:
			mWheelParts.Input(input);
			break;
		}
	}

	public override void Render()
	{
		switch (mState)
		{
		case EGuiWarehouse.Main:
			mButtonChassis.Render();
			mButtonEngine.Render();
			mButtonWheel.Render();
			break;
		case EGuiWarehouse.Chassis:
			mChassisParts.Render();
			break;
		case EGuiWarehouse.Engine:
			mEngineParts.Render();
			break;
		case EGuiWarehouse.Wheel:
			mWheelParts.Render();
			break;
		}
	}

	private void onClickPart(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("PartSelected");
		}
		mPartItemSelected = (GuiPartItem)tag;
		// Zero delivery time opens the buy popup; otherwise the coins popup offers to speed up
		// this part's delivery.
		if (mPartItemSelected.mPart.mDeliveryTime == 0)
		{
			Gui.mPartBuy.SetPart(mPartItemSelected.mPart);
			PartBuyShow();
		}
		else
		{
			DeliveryShow(mPartItemSelected.mPart);
		}
	}

	private void onClickPartBuy(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("PartBought");
		}
		PartBuyHide();
		// Buys with the count and cost the popup holds, then refreshes the item's display.
		mPartItemSelected.mPart.Buy(Gui.mPartBuy.mCount, Gui.mPartBuy.mCost, false);
		mPartItemSelected.Refresh();
	}

	private void onClickPartBuyFaster(GuiButton button, object tag)
	{
		PartBuyHide();
		// Passing null marks the buy-faster path; the delivery handlers tell the two paths apart
		// by whether Gui.mCoins.mPart is null.
		DeliveryShow(null);
	}

	private void onClickPartCancel(GuiButton button, object tag)
	{
		PartBuyHide();
	}

	private void PartBuyShow()
	{
		Gui.mPartBuy.mButtonBuy.onClick += onClickPartBuy;
		Gui.mPartBuy.mButtonBuyFaster.onClick += onClickPartBuyFaster;
		Gui.mPartBuy.mButtonCancel.onClick += onClickPartCancel;
		Gui.ShowPopup(Gui.mPartBuy);
	}

	private void PartBuyHide()
	{
		Gui.mPartBuy.mButtonBuy.onClick -= onClickPartBuy;
		Gui.mPartBuy.mButtonBuyFaster.onClick -= onClickPartBuyFaster;
		Gui.mPartBuy.mButtonCancel.onClick -= onClickPartCancel;
		Gui.HidePopup(Gui.mPartBuy);
	}

	private void onDeliveryCoins()
	{
		DeliveryHide();
		Player.SetCoins(-Gui.mCoins.mCount);
		if (Gui.mCoins.mPart == null)
		{
			// Reads the buy popup's count and cost, which are still stored after that popup was
			// hidden.
			mPartItemSelected.mPart.Buy(Gui.mPartBuy.mCount, Gui.mPartBuy.mCost, true);
		}
		else
		{
			Gui.mCoins.mPart.DeliveryFaster();
		}
	}

	private void onDeliveryHide()
	{
		DeliveryHide();
		// Cancelling the buy-faster path returns to the buy popup; cancelling a delivery speed-up
		// just closes.
		if (Gui.mCoins.mPart == null)
		{
			PartBuyShow();
		}
	}

	private void onDone()
	{
		// Closes the coins popup without charging.
		DeliveryHide();
	}

	private void DeliveryShow(Part part)
	{
		Gui.mCoins.SetPart(part, Player.mCoinsDeliveryOne);
		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsDelivery, Player.mCoinsDeliveryOne));
		Gui.mCoins.onCoins += onDeliveryCoins;
		Gui.mCoins.onDone += onDone;
		Gui.mCoins.onHide += onDeliveryHide;
		Gui.ShowPopup(Gui.mCoins);
	}

	private void DeliveryHide()
	{
		Gui.mCoins.onCoins -= onDeliveryCoins;
		Gui.mCoins.onDone -= onDone;
		Gui.mCoins.onHide -= onDeliveryHide;
		Gui.HidePopup(Gui.mCoins);
	}

	private void onClickChassis(GuiButton button, object tag)
	{
		// Refreshes the list before showing it.
		mChassisParts.Refresh();
		mState = EGuiWarehouse.Chassis;
	}

	private void onClickEngine(GuiButton button, object tag)
	{
		mEngineParts.Refresh();
		mState = EGuiWarehouse.Engine;
	}

	private void onClickWheel(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("PartsWheel");
		}
		mWheelParts.Refresh();
		mState = EGuiWarehouse.Wheel;
	}

	public void SetInput(bool input)
	{
		mButtonChassis.mInput = input;
		mButtonEngine.mInput = input;
		mButtonWheel.mInput = input;
	}

	public bool Back()
	{
		if (mState == EGuiWarehouse.Main)
		{
			// True tells the caller that this screen has no inner state left to step back from.
			return true;
		}
		mState = EGuiWarehouse.Main;
		return false;
	}
}
