/*
 * A popup listing the current car's detached units. Picking an item sets mUnit, and which buttons
 * appear depends on its status: replace for red, repair for yellow, attach for unknown or green.
 * Replacing uses a client-bought or stocked part, or else offers to buy one, optionally faster for
 * coins. Repair passes the unit to vulcanization or to UnitRepair, and attaching may first ask for
 * another unit through mItemFirst. Show and Hide animate the window's scale.
 */
using UnityEngine;

public class GuiDetached : GuiWindow
{
	private GuiPopup mPopup;
	private GuiText mStatus;
	private GuiAttachedFirst mItemFirst;
	public GuiList mItems;
	public GuiButton mButtonReplace;
	public GuiButton mButtonRepair;
	public GuiButton mButtonAttach;
	public GuiButton mButtonCancel;
	public Unit mUnit;

	private float mScale = 1f;

	public GuiDetached()
	{
		SetPosition(640, 300, EAlign.Center);
		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height);

		mItems = new GuiList(false, 16, 16, (int)mRect.width - 32, 126, 206);

		mStatus = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 200, 40, Color.gray, string.Empty);
		mStatus.SetPosition(mRect, 0, 150, EAlign.Up);

		mButtonReplace = AddButton(51, 20, onClickReplace);
		mButtonRepair = AddButton(49, 20, onClickRepair);
		mButtonAttach = AddButton(41, 108, onClickAttach);
		mButtonCancel = AddButton(101, -20, onClickCancel);

		mItemFirst = new GuiAttachedFirst();
		mItemFirst.mButtonOk.onClick += onClickItemFirstOk;
		mItemFirst.mButtonCancel.onClick += onClickItemFirstCancel;
	}

	private GuiButton AddButton(int icon, int x, EventButtonOnClick onClick)
	{
		GuiButton button = new GuiButton(Content.mTextureMainMenu, 31, 56);
		// A negative x anchors the button to the lower right; only cancel uses one.
		button.SetPosition(mRect, x, -24, x < 0 ? EAlign.RightDown : EAlign.LeftDown);
		button.AddIcon(Content.mTextureMainMenu, icon, 0, -6, EAlign.Center);
		button.onClick += onClick;
		return button;
	}

	/// <summary>
	/// The inactive variant colours items that are not selected; a unit with no status gets the
	/// normal colours.
	/// </summary>
	public static Color GetColor(Unit unit, bool active)
	{
		switch (unit.mStatusType)
		{
		case EUnitStatus.Red: return active ? Content.mColorUnitRed : Content.mColorUnitRedInactive;
		case EUnitStatus.Yellow: return active ? Content.mColorUnitYellow : Content.mColorUnitYellowInactive;
		case EUnitStatus.Green: return active ? Content.mColorUnitGreen : Content.mColorUnitGreenInactive;
		}
		return active ? Content.mColorUnitNormal : Content.mColorUnitNormalInactive;
	}

	public void Refresh()
	{
		// The selection is dropped because the list is rebuilt from scratch.
		mUnit = null;
		mItems.Clear();

		foreach (Unit unit in Player.mCar.mUnits)
		{
			if (!unit.mAttached)
				mItems.Add(new GuiDetachedItem(mItems, unit, onClickItem));
		}
	}

	public void SetStatus(Unit unit)
	{
		// Ignores updates for any unit other than the selected one; Car calls this after replace,
		// repair and vulcanization.
		if (unit != mUnit)
			return;

		mStatus.SetPercent(unit.mStatus);
		mStatus.SetColor(GetColor(unit, true));
	}

	public void SetInput(bool input)
	{
		mButtonReplace.mInput = input;
		mButtonRepair.mInput = input;
		mButtonAttach.mInput = input;
		mButtonCancel.mInput = input;
	}

	private bool CanAttach()
	{
		return mUnit.mStatusType == EUnitStatus.Unknown || mUnit.mStatusType == EUnitStatus.Green;
	}

	public override void Render()
	{
		// Polls the pointer only while this window holds GUI input.
		if (Gui.mInput == this)
			Input(GuiInput.mPosition);

		// Saved because Showing and Hiding scale GUI.matrix; it is restored after drawing.
		Matrix4x4 matrix = GUI.matrix;

		switch (mWindowState)
		{
		case EWindowState.Hide: Hiding(); break;
		case EWindowState.Show: Showing(); break;
		}

		GUI.BeginGroup(mRect);

		mPopup.Render();
		mItems.Render();

		if (mUnit != null)
		{
			// These status checks must match the ones in Input, or buttons would draw without
			// responding, or respond without being seen.
			if (mUnit.mStatusType != EUnitStatus.Unknown) mStatus.Render();
			if (mUnit.mStatusType == EUnitStatus.Red) mButtonReplace.Render();
			if (mUnit.mStatusType == EUnitStatus.Yellow) mButtonRepair.Render();
			if (CanAttach()) mButtonAttach.Render();
		}

		mButtonCancel.Render();

		GUI.EndGroup();
		GUI.matrix = matrix;
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal)
			return;

		input.x -= mRect.x;
		input.y -= mRect.y;

		mItems.Input(input);

		if (mUnit != null)
		{
			if (mUnit.mStatusType == EUnitStatus.Red) mButtonReplace.Input(input);
			if (mUnit.mStatusType == EUnitStatus.Yellow) mButtonRepair.Input(input);
			if (CanAttach()) mButtonAttach.Input(input);
		}

		mButtonCancel.Input(input);
	}

	//-------------------------------------------------------------------------

	private void onClickItem(GuiButton button, object tag)
	{
		mUnit = (Unit)tag;
		SetStatus(mUnit);

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("SelectUnit");
	}

	private void onClickCancel(GuiButton button, object tag)
	{
		Gui.HidePopup(this);
	}

	private void onClickReplace(GuiButton button, object tag)
	{
		Part part = mUnit.mService.mData.mPart;

		// Three cases: a client-bought part whose delivery count is zero is used, an unbought part
		// is taken from stock if any is left, and otherwise the buy popup opens.
		if (mUnit.mBoughtByClient != 0 && part.mDeliveryCount == 0)
		{
			part.TakesClient();
			Replace();
		}
		else if (mUnit.mBoughtByClient == 0 && part.mCount > 0)
		{
			part.Take();
			Replace();
		}
		else
		{
			Gui.mPartClientBuy.SetPart(part);
			Gui.mPartClientBuy.mButtonBuy.onClick += onClickClientBuy;
			Gui.mPartClientBuy.mButtonBuyFaster.onClick += onClickClientBuyFaster;
			Gui.mPartClientBuy.mButtonCancel.onClick += onClickClientBuyCancel;
			Gui.ShowPopup(Gui.mPartClientBuy);
		}
	}

	private void Replace()
	{
		Player.mCar.SetReplaced(mUnit);

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("ReplaceUnit");
	}

	private void onClickClientBuy(GuiButton button, object tag)
	{
		onClickClientBuyCancel(button, tag);

		// Marks the unit as client-bought, so a later replace takes the first branch once the
		// part's delivery count is zero.
		mUnit.mBoughtByClient = 1;
		mUnit.mService.mData.mPart.Buy(1, 0, false);
	}

	private void onClickClientBuyFaster(GuiButton button, object tag)
	{
		onClickClientBuyCancel(button, tag);

		Gui.mCoins.Set(Player.mCoinsDeliveryOne);
		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsDelivery, Player.mCoinsDeliveryOne));
		Gui.mCoins.onCoins += onCoins;
		Gui.mCoins.onHide += onCoinsHide;
		Gui.ShowPopup(Gui.mCoins);
	}

	private void onClickClientBuyCancel(GuiButton button, object tag)
	{
		Gui.mPartClientBuy.mButtonBuy.onClick -= onClickClientBuy;
		Gui.mPartClientBuy.mButtonBuyFaster.onClick -= onClickClientBuyFaster;
		Gui.mPartClientBuy.mButtonCancel.onClick -= onClickClientBuyCancel;
		Gui.HidePopup(Gui.mPartClientBuy);
	}

	private void onCoins()
	{
		onCoinsHide();
		// Spends the amount held by the coin window.
		Player.SetCoins(-Gui.mCoins.mCount);

		Part part = mUnit.mService.mData.mPart;

		// Buys only when no delivery is pending, then replaces at once.
		if (part.mDeliveryCount == 0)
			part.Buy(1, 0, true);

		mUnit.mBoughtByClient = 1;
		part.TakesClient();
		Replace();
	}

	private void onCoinsHide()
	{
		Gui.mCoins.onCoins -= onCoins;
		Gui.mCoins.onHide -= onCoinsHide;
		Gui.HidePopup(Gui.mCoins);
	}

	private void onClickRepair(GuiButton button, object tag)
	{
		// Closes the popup and clears the selection before switching the place.
		Gui.HidePopup(this);
		Player.mCar.SelectUnit(null);

		if (mUnit.mService.mData.mPart.mRepair == EPartRepair.Vulcanization)
		{
			Player.mCar.SetPlace(ECarPlace.Vulcanization);
			Player.mVulcanization.Show(mUnit);
		}
		else
		{
			Player.mCar.SetPlace(ECarPlace.Repair);
			UnitRepair.Set(mUnit);
		}
	}

	private void onClickAttach(GuiButton button, object tag)
	{
		// If the unit can't go on yet, the unit it needs first is shown for confirmation.
		if (mUnit.mCanBeAttached)
		{
			Attach(mUnit);
		}
		else
		{
			mItemFirst.Set(mUnit.GetFirstAttached());
			Gui.ShowPopup(mItemFirst);
		}
	}

	private void Attach(Unit unit)
	{
		unit.Attach();
		// The shared counter is lowered by one instead of recounted; the popup closes when the
		// last unit is attached.
		Car.mUnitsDetached--;
		Refresh();

		if (Car.mUnitsDetached == 0)
			Gui.HidePopup(this);

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("AttachUnit");
	}

	private void onClickItemFirstOk(GuiButton button, object tag)
	{
		Gui.HidePopup(mItemFirst);
		Attach(mItemFirst.mUnit);
	}

	private void onClickItemFirstCancel(GuiButton button, object tag)
	{
		Gui.HidePopup(mItemFirst);
	}

	//-------------------------------------------------------------------------

	public void Showing()
	{
		// Grows by 5 per second, so from 0.01 the window reaches full size in about 0.2 s.
		mScale += Gui.mDeltaTime * 5f;

		if (mScale >= 1f)
		{
			SetShowed();
			mScale = 1f;
		}

		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5f;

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
		// Starts almost at zero, so Showing grows it from there.
		mScale = 0.01f;
	}

	public override void Hide()
	{
		base.Hide();
		mScale = 1f;
	}
}

public class GuiDetachedItem : GuiListItem
{
	private GuiButton mButton;

	public GuiDetachedItem(GuiList list, Unit unit, EventButtonOnClick onClick)
	{
		mList = list;

		// Width comes from the list's item size, height from the list itself.
		mRect.width = list.mItemSize;
		mRect.height = list.mRect.height;

		mButton = new GuiButton(Content.mTextureMainMenu, 112, 113);
		mButton.AddIcon(Content.mTextureParts, unit.mService.mData.mPart.mIcon, 0, 0, EAlign.Center);
		mButton.mTag = unit;
		mButton.onClick += onClick;
	}

	public override void Input(Vector2 input, bool scroll)
	{
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButton.Input(input, scroll);
	}

	public override void Render()
	{
		Unit unit = (Unit)mButton.mTag;

		GUI.BeginGroup(mRect);
		// Highlighted when its unit is the one selected in the detached window.
		mButton.SetColor(GuiDetached.GetColor(unit, unit == Gui.mCar.mDetached.mUnit));
		mButton.Render();
		GUI.EndGroup();
	}
}
