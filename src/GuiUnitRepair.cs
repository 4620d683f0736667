/*
 * A side panel shown while a unit is being repaired. It displays the unit's status percent, an
 * icon, and either a reposition or a repair button, chosen by the static UnitRepair.mReposition
 * flag that those two buttons toggle. A coins button offers an instant repair. CoinsShow
 * subscribes to events on the shared Gui.mCoins popup. Both the pay and the hide outcomes call
 * CoinsHide, which unsubscribes, so these handlers do not stay attached after the popup closes.
 */
using UnityEngine;

public class GuiUnitRepair : GuiWindow
{
	private GuiPopup mPopup;
	private GuiText mStatus;
	public GuiImage mIcon;
	private GuiButton mButtonReposition;
	private GuiButton mButtonRepair;
	private GuiButton mButtonCoins;

	public GuiUnitRepair()
	{
		SetPosition(0, 20, 98, 300, EAlign.Left);
		SetHided();
		mPopup = new GuiPopup(EPopup.Vertical, Content.mTextureMainMenu, new int[]{ 88, 86, 87 }, mRect.width, mRect.height);
		mStatus = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 98, 40, Color.gray, string.Empty);
		mStatus.SetPosition(mRect, -4, 10, EAlign.Up);
		mIcon = new GuiImage(Content.mTextureMainMenu, 116);
		mIcon.SetPosition(mRect, -4, 48, EAlign.Up);
		mButtonRepair = new GuiButton(Content.mTextureMainMenu, 31, 56);
		// Repair and reposition share one position; only one of them is drawn and receives input
		// at a time.
		mButtonRepair.SetPosition(mRect, -4, 0, EAlign.Center);
		mButtonRepair.AddIcon(Content.mTextureMainMenu, 49, 0, -6, EAlign.Center);
		mButtonRepair.onClick += onClickRepair;
		mButtonReposition = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonReposition.SetPosition(mRect, -4, 0, EAlign.Center);
		mButtonReposition.AddIcon(Content.mTextureMainMenu, 50, 0, -6, EAlign.Center);
		mButtonReposition.onClick += onClickReposition;
		mButtonCoins = new GuiButton(Content.mTextureMainMenu, 31, 56);
		// The coins button sits one button height plus 6 below the centre.
		mButtonCoins.SetPosition(mRect, -4, mButtonReposition.GetHeight() + 6, EAlign.Center);
		mButtonCoins.AddIcon(Content.mTextureMainMenu, 69, 0, -6, EAlign.Center);
		mButtonCoins.onClick += onClickCoins;
	}

	public void SetType(int type)
	{
		// Type 0 selects image 116; any other value selects 117.
		mIcon.SetImage(Content.mTextureMainMenu, type == 0 ? 116 : 117);
	}

	public void SetStatus(Unit unit)
	{
		mStatus.SetPercent(unit.mStatus);
		// The None case keeps the current colour, which ShowSilent sets to yellow.
		switch (unit.mStatusType)
		{
		case EUnitStatus.None:
			break;
		case EUnitStatus.Red:
			mStatus.SetColor(Color.red);
			break;
		case EUnitStatus.Yellow:
			mStatus.SetColor(Color.yellow);
			break;
		case EUnitStatus.Green:
			mStatus.SetColor(Color.green);
			break;
		}
	}

	public override void Input(Vector2 input)
	{
		// Unlike GuiUnit, input is also accepted while the panel is sliding in or out; only
		// Disabled blocks it.
		if (mWindowState == EWindowState.Disabled)
		{
			return;
		}
		input.x -= mRect.x;
		input.y -= mRect.y;
		// While the reposition flag is set, the repair button is offered; clicking it clears the
		// flag again.
		if (UnitRepair.mReposition)
		{
			mButtonRepair.Input(input);
		}
		else
		{
			mButtonReposition.Input(input);
		}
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
		mStatus.Render();
		if (UnitRepair.mReposition)
		{
			mButtonRepair.Render();
		}
		else
		{
			// The icon appears only alongside the reposition button.
			mIcon.Render();
			mButtonReposition.Render();
		}
		mButtonCoins.Render();
		GUI.EndGroup();
	}

	private void onClickRepair(GuiButton button, object tag)
	{
		UnitRepair.mReposition = false;
	}

	private void onClickReposition(GuiButton button, object tag)
	{
		UnitRepair.mReposition = true;
	}

	private void onClickCoins(GuiButton button, object tag)
	{
		CoinsShow();
	}

	private void onCoins()
	{
		// Handlers are unsubscribed before game state changes, so this handler cannot fire again
		// for this purchase.
		CoinsHide();
		// Charges the amount CoinsShow set from Player.mCoinsDeliveryOne, then forces the unit to
		// 100 and marks it repaired.
		Player.SetCoins(-Gui.mCoins.mCount);
		UnitRepair.mUnit.SetStatus(100);
		Player.mCar.SetRepaired(UnitRepair.mUnit);
		Player.mCar.ShowBack();
	}

	private void onCoinsHide()
	{
		CoinsHide();
	}

	private void CoinsShow()
	{
		Gui.mCoins.Set(Player.mCoinsDeliveryOne);
		// The repair price reuses the delivery coin amount.
		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsRepair, Player.mCoinsDeliveryOne));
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
		mButtonReposition.mInput = input;
		mButtonRepair.mInput = input;
		mButtonCoins.mInput = input;
	}

	public override void ShowSilent()
	{
		base.ShowSilent();
		// Resets the status colour every time the panel opens silently.
		mStatus.SetColor(Color.yellow);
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
		mRect.x = -mRect.width;
		// Parks the panel one full width to the left, so the slide-in starts fully off-screen.
		mWindowState = EWindowState.Disabled;
	}
}
