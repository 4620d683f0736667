/*
 * A window that slides up, with a grid of six section buttons that switch mState, a back button, a
 * home button shown outside the main state, and a bottom strip. Render drives everything. It polls
 * input when this window is Gui.mInput, advances the slide animation, and then draws the
 * background, the current state's content and the bottom controls inside a group at mRect. Input
 * converts the pointer to window-local coordinates and forwards it only to visible controls.
 * Showing the window hides the ad banner, and hiding it shows the banner again and resets every
 * state to main.
 */
using UnityEngine;

public class GuiWorkshop : GuiWindow
{
	public EGuiWorkshopState mState;

	private GuiImage mBackground;

	public GuiButton mButtonPlayCoins;
	public GuiButton mButtonBuilding;
	public GuiButton mButtonEquipment;
	public GuiButton mButtonLicences;
	public GuiButton mButtonOffice;
	public GuiButton mButtonWarehouse;

	public GuiCoinsBuy mCoinsBuy;
	public GuiBuilding mBuilding;
	public GuiEquipment mEquipment;
	public GuiLicences mLicences;
	public GuiOffice mOffice;
	public GuiWarehouse mWarehouse;

	public GuiButton mButtonBack;
	public GuiButton mButtonHome;

	public GuiImage mDown;

	public GuiWorkshop()
	{
		SetPosition(0, Gui.mHeight, Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

		mBackground = new GuiImage(Content.mTextureMainMenu, 17);
		mBackground.SetSize((int)mRect.width, (int)mRect.height);

		// Each row center sits half a button height plus 10 from the middle, which leaves a
		// 20-unit gap between the rows. With 100-tall frames, the rows are at -60 and +60, shifted
		// up by offsetYButton.
		int offsetYItem = (int)(Content.mTextureMainMenu.mFrames[77].mRect.height * 0.5f) + 10;
		int offsetYButton = (int)(Gui.mBackHeight * 0.5f) - 10;

		mButtonPlayCoins = new GuiButton(Content.mTextureMainMenu, 77, 78);
		// The columns are one button width plus 20 apart, which leaves a 20-unit gap between
		// buttons.
		mButtonPlayCoins.SetPosition(mRect, -mButtonPlayCoins.GetWidth() - 20, -offsetYButton - offsetYItem, EAlign.Center);
		mButtonPlayCoins.AddIcon(Content.mTextureMainMenu, 58, 0, -4, EAlign.Center);
		mButtonPlayCoins.onClick += onClickCoins;

		mButtonBuilding = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonBuilding.SetPosition(mRect, 0, -offsetYButton - offsetYItem, EAlign.Center);
		mButtonBuilding.AddIcon(Content.mTextureMainMenu, 84, 0, -4, EAlign.Center);
		mButtonBuilding.onClick += onClickBuilding;

		mButtonEquipment = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonEquipment.SetPosition(mRect, mButtonEquipment.GetWidth() + 20, -offsetYButton - offsetYItem, EAlign.Center);
		mButtonEquipment.AddIcon(Content.mTextureMainMenu, 85, 0, -4, EAlign.Center);
		mButtonEquipment.onClick += onClickEquipment;

		mButtonLicences = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonLicences.SetPosition(mRect, -mButtonLicences.GetWidth() - 20, -offsetYButton + offsetYItem, EAlign.Center);
		mButtonLicences.AddIcon(Content.mTextureMainMenu, 83, 0, -4, EAlign.Center);
		mButtonLicences.onClick += onClickLicences;

		mButtonOffice = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonOffice.SetPosition(mRect, 0, -offsetYButton + offsetYItem, EAlign.Center);
		mButtonOffice.AddIcon(Content.mTextureMainMenu, 82, 0, -4, EAlign.Center);
		mButtonOffice.onClick += onClickOffice;

		mButtonWarehouse = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonWarehouse.SetPosition(mRect, mButtonWarehouse.GetWidth() + 20, -offsetYButton + offsetYItem, EAlign.Center);
		mButtonWarehouse.AddIcon(Content.mTextureMainMenu, 53, 0, -4, EAlign.Center);
		mButtonWarehouse.onClick += onClickWarehouse;

		mButtonBack = new GuiButton(Content.mTextureMainMenu, 16, 75);
		// Back sits at the bottom center, and Home sits at the bottom left, 20 units in.
		mButtonBack.SetPosition(mRect, 0, 0, EAlign.Down);
		mButtonBack.AddIcon(Content.mTextureMainMenu, 76, 0, 0, EAlign.Center);
		mButtonBack.onClick += onClickBack;

		mButtonHome = new GuiButton(Content.mTextureMainMenu, 16, 75);
		mButtonHome.SetPosition(mRect, 20, 0, EAlign.LeftDown);
		mButtonHome.AddIcon(Content.mTextureMainMenu, 43, 0, 0, EAlign.Center);
		mButtonHome.onClick += onClickHome;

		mDown = new GuiImage(Content.mTextureMainMenu, 80);
		// The width is set before aligning so the strip spans the whole window.
		mDown.SetWidth((int)mRect.width);
		mDown.SetPosition(mRect, 0, 0, EAlign.LeftDown);

		mCoinsBuy = new GuiCoinsBuy(this);
		mBuilding = new GuiBuilding(this);
		mEquipment = new GuiEquipment(this);
		mLicences = new GuiLicences(this);
		mOffice = new GuiOffice(this);
		mWarehouse = new GuiWarehouse(this);
	}

	public override void Render()
	{
		// Input runs before drawing, so a click changes the state before this frame is drawn.
		if (Gui.mInput == this)
		{
			Input(GuiInput.mPosition);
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

		Gui.Render();

		GUI.BeginGroup(mRect);
		
		mBackground.Render();

		switch (mState)
		{
		case EGuiWorkshopState.Main:
			mButtonPlayCoins.Render();
			mButtonBuilding.Render();
			mButtonEquipment.Render();
			mButtonLicences.Render();
			mButtonOffice.Render();
			mButtonWarehouse.Render();
			break;
		case EGuiWorkshopState.Coins:
			mCoinsBuy.Render();
			break;
		case EGuiWorkshopState.Building:
			mBuilding.Render();
			break;
		case EGuiWorkshopState.Equipment:
			mEquipment.Render();
			break;
		case EGuiWorkshopState.Licences:
			mLicences.Render();
			break;
		case EGuiWorkshopState.Office:
			mOffice.Render();
			break;
		case EGuiWorkshopState.Warehouse:
			mWarehouse.Render();
			break;
		}

		// The strip and the bottom buttons are drawn after the section content so they appear on
		// top of it.
		mDown.Render();
		
		mButtonBack.Render();

		if (mState != EGuiWorkshopState.Main)
		{
			mButtonHome.Render();
		}

		GUI.EndGroup();
	}

	public override void Input(Vector2 input)
	{
		// Input is ignored while the window is sliding.
		if (mWindowState != EWindowState.Normal)
		{
			return;
		}
		
		// Child rects are local to the window's group, so the pointer is shifted into the same
		// space.
		input.x -= mRect.x;
		input.y -= mRect.y;

		// Back and Home are polled first, so they claim the pointer before any section content
		// beneath them.
		mButtonBack.Input(input);

		if (mState != EGuiWorkshopState.Main)
		{
			mButtonHome.Input(input);
		}

		switch (mState)
		{
		case EGuiWorkshopState.Main:
			mButtonPlayCoins.Input(input);
			mButtonBuilding.Input(input);
			mButtonEquipment.Input(input);
			mButtonLicences.Input(input);
			mButtonOffice.Input(input);
			mButtonWarehouse.Input(input);
			break;
		case EGuiWorkshopState.Coins:
			mCoinsBuy.Input(input);
			break;
		case EGuiWorkshopState.Building:
			mBuilding.Input(input);
			break;
		case EGuiWorkshopState.Equipment:
			mEquipment.Input(input);
			break;
		case EGuiWorkshopState.Licences:
			mLicences.Input(input);
			break;
		case EGuiWorkshopState.Office:
			mOffice.Input(input);
			break;
		case EGuiWorkshopState.Warehouse:
			mWarehouse.Input(input);
			break;
		}
	}

	private void onClickCoins(GuiButton button, object tag)
	{
		mState = EGuiWorkshopState.Coins;
	}

	private void onClickBuilding(GuiButton button, object tag)
	{
		mState = EGuiWorkshopState.Building;
	}

	private void onClickEquipment(GuiButton button, object tag)
	{
		mState = EGuiWorkshopState.Equipment;
	}

	private void onClickLicences(GuiButton button, object tag)
	{
		mState = EGuiWorkshopState.Licences;
	}

	private void onClickOffice(GuiButton button, object tag)
	{
		mState = EGuiWorkshopState.Office;
	}

	private void onClickWarehouse(GuiButton button, object tag)
	{
		// While the tutorial is active, opening the warehouse advances it.
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("Parts");
		}
		
		mState = EGuiWorkshopState.Warehouse;
	}

	private void onClickBack(GuiButton button, object tag)
	{
		// In Main, Back hides the window. In Warehouse, it leaves only when mWarehouse.Back()
		// returns true. Every other state returns to Main.
		switch (mState)
		{
		case EGuiWorkshopState.Main:
			Hide();
			break;
		case EGuiWorkshopState.Warehouse:
			if (!mWarehouse.Back())
			{
				return;
			}
			break;
		}

		mState = EGuiWorkshopState.Main;
	}

	private void onClickHome(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			Gui.mTutorial.SetNext("PartsHome");
		}

		// The state reset happens in SetHided once the slide finishes.
		Hide();
		
		Gui.mWindowShowed = null;
	}

	/// <summary>
	/// Affects only this window's own buttons, not the section panels.
	/// </summary>
	public void SetInput(bool input)
	{
		mButtonPlayCoins.mInput = input;
		mButtonBuilding.mInput = input;
		mButtonEquipment.mInput = input;
		mButtonLicences.mInput = input;
		mButtonOffice.mInput = input;
		mButtonWarehouse.mInput = input;
		
		mButtonBack.mInput = input;
		mButtonHome.mInput = input;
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
		// The window moves 2500 units per second and snaps to Gui.mMainHeight once it passes that
		// height.
		mRect.y -= 2500.0f * Gui.mDeltaTime;
		if (mRect.y < Gui.mMainHeight)
		{
			SetShowed();
		}
	}
	
	public void Hiding()
	{
		// Once y passes mRect.height, SetHided pins it there.
		mRect.y += 2500.0f * Gui.mDeltaTime;
		if (mRect.y > mRect.height)
		{
			SetHided();
		}
	}

	public override void SetShowed()
	{
		mRect.y = Gui.mMainHeight;
		mWindowState = EWindowState.Normal;
	}
	
	public override void SetHided()
	{
		mRect.y = mRect.height;
		mWindowState = EWindowState.Disabled;

		// Resetting the section, the nested warehouse state and the global Gui.mState makes the
		// next show start at the main grid.
		mState = EGuiWorkshopState.Main;
		mWarehouse.mState = EGuiWarehouse.Main;
		Gui.mState = EGuiState.Main;
	}
}
