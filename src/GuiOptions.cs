/*
 * Runs the options screen, which slides up over the main menu and switches among a main grid of
 * six buttons and four sub-panels chosen by mState. Render drives everything each frame. If this
 * window owns Gui.mInput it calls Input first, then advances the slide animation from
 * mWindowState, then draws everything inside a GUI group at mRect. Input is ignored until the
 * slide finishes. It is shifted into the group's local coordinates and sent only to the widgets of
 * the current state. Showing the screen hides the AdMob banner and hiding it shows the banner
 * again. When the slide-out completes, both this screen and Gui.mState return to Main.
 */
using UnityEngine;

public class GuiOptions : GuiWindow
{
	/// <summary>
	/// Selects which panel Render and Input handle; Back and SetHided both reset it to Main.
	/// </summary>
	public EGuiOptionsState mState;
	
	private GuiImage mBackground;

	private GuiButton mButtonMusic;
	private GuiButton mButtonParameters;
	private GuiButton mButtonCredits;
	private GuiButton mButtonAchievements;
	private GuiButton mButtonHighscore;
	private GuiButton mButtonAdvertisement;

	public GuiMusic mMusic;
	public GuiParameters mParameters;
	public GuiCredits mCredits;
	public GuiAdvertisement mAdvertisement;

	public GuiButton mButtonBack;
	public GuiButton mButtonHome;
	public GuiImage mPanelDown;
	
	public GuiOptions()
	{
		// Starts at y = Gui.mHeight and is Gui.mMainHeight shorter than the screen, which is the
		// top edge it slides up to in Showing.
		SetPosition(0, Gui.mHeight, Gui.mWidth, Gui.mHeight - Gui.mMainHeight);
		
		mBackground = new GuiImage(Content.mTextureMainMenu, 17);
		mBackground.SetSize((int)mRect.width, (int)mRect.height);
		
		// Frame 77 is the grid button image. Rows are its height plus 20 px apart, centred at
		// -offsetYButton, in the same 3x2 layout as the office panel.
		int offset = (int)(Content.mTextureMainMenu.mFrames[77].mRect.height * 0.5f) + 10;
		int offsetYButton = (int)(Gui.mBackHeight * 0.5f) - 10;
		
		mButtonMusic = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonMusic.SetPosition(mRect, -mButtonMusic.GetWidth() - 20, -offsetYButton - offset, EAlign.Center);
		mButtonMusic.AddIcon(Content.mTextureMainMenu, 119, -4, -4, EAlign.Center);
		mButtonMusic.onClick += onClickMusic;

		mButtonParameters = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonParameters.SetPosition(mRect, 0, -offsetYButton - offset, EAlign.Center);
		mButtonParameters.AddIcon(Content.mTextureMainMenu, 120, 0, -4, EAlign.Center);
		mButtonParameters.onClick += onClickParameters;
		
		mButtonCredits = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonCredits.SetPosition(mRect, mButtonCredits.GetWidth() + 20, -offsetYButton - offset, EAlign.Center);
		mButtonCredits.AddIcon(Content.mTextureMainMenu, 121, 0, -4, EAlign.Center);
		mButtonCredits.onClick += onClickCredits;

		mButtonAchievements = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonAchievements.SetPosition(mRect, -mButtonAchievements.GetWidth() - 20, -offsetYButton + offset, EAlign.Center);
		mButtonAchievements.AddIcon(Content.mTextureMainMenu, 122, 0, -4, EAlign.Center);
		mButtonAchievements.onClick += onClickAchievements;
		
		mButtonHighscore = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonHighscore.SetPosition(mRect, 0, -offsetYButton + offset, EAlign.Center);
		mButtonHighscore.AddIcon(Content.mTextureMainMenu, 123, 0, -4, EAlign.Center);
		mButtonHighscore.onClick += onClickHighscore;
		
		mButtonAdvertisement = new GuiButton(Content.mTextureMainMenu, 77, 78);
		mButtonAdvertisement.SetPosition(mRect, mButtonAdvertisement.GetWidth() + 20, -offsetYButton + offset, EAlign.Center);
		mButtonAdvertisement.AddIcon(Content.mTextureMainMenu, 124, 0, -4, EAlign.Center);
		mButtonAdvertisement.onClick += onClickAdvertisement;
		
		// Back is always active; Home, in the lower-left corner, is drawn and takes input only
		// inside a sub-panel.
		mButtonBack = new GuiButton(Content.mTextureMainMenu, 16, 75);
		mButtonBack.SetPosition(mRect, 0, 0, EAlign.Down);
		mButtonBack.AddIcon(Content.mTextureMainMenu, 76, 0, 0, EAlign.Center);
		mButtonBack.onClick += onClickBack;
		
		mButtonHome = new GuiButton(Content.mTextureMainMenu, 16, 75);
		mButtonHome.SetPosition(mRect, 20, 0, EAlign.LeftDown);
		mButtonHome.AddIcon(Content.mTextureMainMenu, 43, 0, 0, EAlign.Center);
		mButtonHome.onClick += onClickHome;
		
		mPanelDown = new GuiImage(Content.mTextureMainMenu, 80);
		mPanelDown.SetWidth((int)mRect.width);
		mPanelDown.SetPosition(mRect, 0, 0, EAlign.LeftDown);
		
		// Sub-panels receive this window so they can lay themselves out inside it.
		mMusic = new GuiMusic(this);
		mParameters = new GuiParameters(this);
		mCredits = new GuiCredits(this);
		mAdvertisement = new GuiAdvertisement(this);
	}
	
	//////////////////////////////////////////////////
	// RENDER
	//////////////////////////////////////////////////
	
	public override void Render()
	{
		// Input is polled from Render, and only while Gui.mInput points at this window.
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

		// The main GUI is drawn before the group, so the options panel is drawn over it.
		Gui.Render();
		
		GUI.BeginGroup(mRect);
		mBackground.Render();
		
		switch (mState)
		{
			case EGuiOptionsState.Main:
				mButtonMusic.Render();
				mButtonParameters.Render();
				mButtonCredits.Render();
				mButtonAchievements.Render();
				mButtonHighscore.Render();
				// When advertisements are off, the button is still drawn but tinted inactive, and
				// Input skips it.
				if (!Player.mAdvertisementOff)
				{
					mButtonAdvertisement.Render();
				}
				else
				{
					mButtonAdvertisement.Render(Content.mColorInactive);
				}
				break;
			case EGuiOptionsState.Music:
				mMusic.Render();
				break;
			case EGuiOptionsState.Parameters:
				mParameters.Render();
				break;
			case EGuiOptionsState.Credits:
				mCredits.Render();
				break;
			case EGuiOptionsState.Advertisement:
				mAdvertisement.Render();
				break;
		}
		
		mPanelDown.Render();
		
		mButtonBack.Render();
		if (mState != EGuiOptionsState.Main)
		{
			mButtonHome.Render();
		}
		GUI.EndGroup();
	}
	
	public override void Input(Vector2 input)
	{
		// No input is accepted during the slide animation or while disabled.
		if (mWindowState != EWindowState.Normal)
		{
			return;
		}

		// Buttons were positioned inside the mRect group, so the screen position is made
		// group-relative first.
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButtonBack.Input(input);
		if (mState != EGuiOptionsState.Main)
		{
			mButtonHome.Input(input);
		}
		
		switch (mState)
		{
			case EGuiOptionsState.Main:
				mButtonMusic.Input(input);
				mButtonParameters.Input(input);
				mButtonCredits.Input(input);
				mButtonAchievements.Input(input);
				mButtonHighscore.Input(input);
				if (!Player.mAdvertisementOff)
				{
					mButtonAdvertisement.Input(input);
				}
				break;
			case EGuiOptionsState.Music:
				mMusic.Input(input);
				break;
			case EGuiOptionsState.Parameters:
				mParameters.Input(input);
				break;
			case EGuiOptionsState.Credits:
				mCredits.Input(input);
				break;
			case EGuiOptionsState.Advertisement:
				mAdvertisement.Input(input);
				break;
		}
	}
	
	//////////////////////////////////////////////////
	// EVENTS
	//////////////////////////////////////////////////
	
	private void onClickMusic(GuiButton button, object tag)
	{
		mState = EGuiOptionsState.Music;
	}

	private void onClickParameters(GuiButton button, object tag)
	{
		mState = EGuiOptionsState.Parameters;
	}

	private void onClickCredits(GuiButton button, object tag)
	{
		mState = EGuiOptionsState.Credits;
	}

	private void onClickAchievements(GuiButton button, object tag)
	{
		GameCenter.ShowAchievements();
	}

	private void onClickHighscore(GuiButton button, object tag)
	{
		GameCenter.ShowLeaderboard();
	}

	private void onClickAdvertisement(GuiButton button, object tag)
	{
		mState = EGuiOptionsState.Advertisement;
	}
	
	private void onClickBack(GuiButton button, object tag)
	{
		Back();
	}
	
	/// <summary>
	/// From Main it closes the window. From any sub-panel it returns to Main without hiding,
	/// because the state is reset after the switch in both cases.
	/// </summary>
	public void Back()
	{
		switch (mState)
		{
			case EGuiOptionsState.Main:
				Hide();
				break;
		}
		
		mState = EGuiOptionsState.Main;
	}

	/// <summary>
	/// Closes the whole options screen from a sub-panel. Clearing Gui.mWindowShowed means no other
	/// window is marked as shown.
	/// </summary>
	private void onClickHome(GuiButton button, object tag)
	{
		Hide();
		Gui.mWindowShowed = null;
	}

	//////////////////////////////////////////////////
	// FUNCTIONS
	//////////////////////////////////////////////////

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
		// Moves 2500 px per second, for example 40 px at a 0.016 s frame. Once past
		// Gui.mMainHeight it snaps there through SetShowed.
		mRect.y -= 2500.0f * Gui.mDeltaTime;
		if (mRect.y < Gui.mMainHeight)
		{
			SetShowed();
		}
	}
	
	public void Hiding()
	{
		mRect.y += 2500.0f * Gui.mDeltaTime;
		// Slides back down until y passes the window's own height, then SetHided snaps it there
		// and disables the window.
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
		mState = EGuiOptionsState.Main;
		// Returns both this screen and the global GUI state to Main, so the next Show starts on
		// the main grid.
		Gui.mState = EGuiState.Main;
	}
}
