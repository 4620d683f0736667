/*
 * Runs the statistics screen: a list of counters in which each tile opens a detail view. Show
 * hides the ad banner and fills every counter except playing time from Highscore and Statistics.
 * Render updates playing time when flagged, runs the slide, and draws the list or the detail view
 * according to mState. From the detail view the back button returns to the list; from the list it
 * hides the window. The home button appears only in the detail view; it hides the window and
 * clears Gui.mWindowShowed. Once fully hidden, the window resets its own state and Gui.mState to
 * Main.
 */
using UnityEngine;

public class GuiStatistics : GuiWindow
{
	public enum EGuiStatisticsState
	{
		Main,
		Info
	}
	
	/// <summary>
	/// Main shows the list and Info shows mInfo; Render and Input both branch on it.
	/// </summary>
	public EGuiStatisticsState mState;
	
	private GuiImage mBackground;

	public GuiList mItems;
	
	private GuiStatisticsItem mHighscore;
	
	private GuiStatisticsItem mTasks;
	
	private GuiStatisticsItem mServices;
	
	private GuiStatisticsItem mServicesFast;
	
	private GuiStatisticsItem mServicesCarTown;
	
	private GuiStatisticsItem mServicesCarVan;
	
	private GuiStatisticsItem mServicesCarFamily;
	
	private GuiStatisticsItem mServicesCarSport;
	
	private GuiStatisticsItem mCash;
	
	private GuiStatisticsItem mCoins;
	
	private GuiStatisticsItem mPlayerPoints;
	
	private GuiStatisticsItem mWorkshopPoints;
	
	private GuiStatisticsItem mRepaired;
	
	private GuiStatisticsItem mReplaced;

	private GuiStatisticsItem mVulcanized;
	
	private GuiStatisticsItem mDiagnosed;
	
	private GuiStatisticsItem mPlayingTime;
	
	/// <summary>
	/// One detail view shared by all tiles; onClickItem fills it with the tapped item.
	/// </summary>
	GuiStatisticInfo mInfo;
	
	public GuiButton mButtonBack;
	
	public GuiButton mButtonHome;

	public GuiImage mPanelDown;
	
	public GuiStatistics()
	{
		// The window starts at Gui.mHeight, below the visible area, and Showing slides it up to
		// Gui.mMainHeight.
		SetPosition(0, Gui.mHeight, Gui.mWidth, Gui.mHeight - Gui.mMainHeight);
		
		mBackground = new GuiImage(Content.mTextureMainMenu, 17);
		mBackground.SetSize((int)mRect.width, (int)mRect.height);
		
		// The list leaves Gui.mBackHeight free at the bottom, where the panel and buttons are
		// drawn.
		mItems = new GuiList(false, 0, 0, Gui.mWidth, (int)mRect.height - Gui.mBackHeight, 238);
		mItems.SetMultiItems(160, 2);
		mItems.SetOffset(0, true);
		
		// Each item takes an icon index, a key passed to Achievement.Get, and the translation used
		// for its description.
		mHighscore = new GuiStatisticsItem(mItems, 34, "X", ETranslate.StatsHighscore);
		mTasks = new GuiStatisticsItem(mItems, 110, "T", ETranslate.StatsTasks);
		mServices = new GuiStatisticsItem(mItems, 106, "SE", ETranslate.StatsServices);
		mServicesFast = new GuiStatisticsItem(mItems, 136, "SF", ETranslate.StatsServicesFast);
		mServicesCarTown = new GuiStatisticsItem(mItems, 19, "SCT", ETranslate.StatsServicesCarTown);
		mServicesCarVan = new GuiStatisticsItem(mItems, 111, "SCV", ETranslate.StatsServicesCarVan);
		mServicesCarFamily = new GuiStatisticsItem(mItems, 9, "SCF", ETranslate.StatsServicesCarFamily);
		mServicesCarSport = new GuiStatisticsItem(mItems, 10, "SCS", ETranslate.StatsServicesCarSport);
		mCash = new GuiStatisticsItem(mItems, 14, "CA", ETranslate.StatsCash);
		mCoins = new GuiStatisticsItem(mItems, 102, "CO", ETranslate.StatsCoins);
		mPlayerPoints = new GuiStatisticsItem(mItems, 103, "PP", ETranslate.StatsPlayerPoints);
		mWorkshopPoints = new GuiStatisticsItem(mItems, 104, "WP", ETranslate.StatsWorkshopPoints);
		mRepaired = new GuiStatisticsItem(mItems, 108, "RA", ETranslate.StatsRepaired);
		mReplaced = new GuiStatisticsItem(mItems, 109, "RL", ETranslate.StatsReplaced);
		mVulcanized = new GuiStatisticsItem(mItems, 135, "VU", ETranslate.StatsVulcanized);
		mDiagnosed = new GuiStatisticsItem(mItems, 134, "DI", ETranslate.StatsDiagnosed);
		mPlayingTime = new GuiStatisticsItem(mItems, 105, "PT", ETranslate.StatsPlayingTime);
		
		// Display order follows these Add calls, not the field order. Every tile routes taps to
		// onClickItem, which recovers the item from the button tag.
		mItems.Add(mHighscore);
		mHighscore.mButton.onClick += onClickItem;
		
		mItems.Add(mTasks);
		mTasks.mButton.onClick += onClickItem;
		
		mItems.Add(mCash);
		mCash.mButton.onClick += onClickItem;
		
		mItems.Add(mCoins);
		mCoins.mButton.onClick += onClickItem;
		
		mItems.Add(mPlayerPoints);
		mPlayerPoints.mButton.onClick += onClickItem;
		
		mItems.Add(mWorkshopPoints);
		mWorkshopPoints.mButton.onClick += onClickItem;

		mItems.Add(mServices);
		mServices.mButton.onClick += onClickItem;
		
		mItems.Add(mServicesFast);
		mServicesFast.mButton.onClick += onClickItem;
		
		mItems.Add(mServicesCarTown);
		mServicesCarTown.mButton.onClick += onClickItem;
		
		mItems.Add(mServicesCarVan);
		mServicesCarVan.mButton.onClick += onClickItem;

		mItems.Add(mServicesCarFamily);
		mServicesCarFamily.mButton.onClick += onClickItem;
		
		mItems.Add(mServicesCarSport);
		mServicesCarSport.mButton.onClick += onClickItem;

		mItems.Add(mReplaced);
		mReplaced.mButton.onClick += onClickItem;
		
		mItems.Add(mRepaired);
		mRepaired.mButton.onClick += onClickItem;
		
		mItems.Add(mVulcanized);
		mVulcanized.mButton.onClick += onClickItem;
		
		mItems.Add(mDiagnosed);
		mDiagnosed.mButton.onClick += onClickItem;

		mItems.Add(mPlayingTime);
		mPlayingTime.mButton.onClick += onClickItem;
		
		mInfo = new GuiStatisticInfo(this);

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
	}
	
	public void Refresh()
	{
		// Playing time is not set here; Render updates it separately when Statistics flags a
		// refresh.
		mHighscore.SetValue(Highscore.mCount);
		mTasks.SetValue(Statistics.mTasks);
		mServices.SetValue(Statistics.mServices);
		mServicesFast.SetValue(Statistics.mServicesFast);
		mServicesCarTown.SetValue(Statistics.mServicesCarTown);
		mServicesCarVan.SetValue(Statistics.mServicesCarVan);
		mServicesCarFamily.SetValue(Statistics.mServicesCarFamily);
		mServicesCarSport.SetValue(Statistics.mServicesCarSport);
		mCash.SetValue(Statistics.mCash);
		mCoins.SetValue(Statistics.mCoins);
		mPlayerPoints.SetValue(Statistics.mPlayerPoints);
		mWorkshopPoints.SetValue(Statistics.mWorkshopPoints);
		mRepaired.SetValue(Statistics.mRepaired);
		mReplaced.SetValue(Statistics.mReplaced);
		mVulcanized.SetValue(Statistics.mVulcanized);
		mDiagnosed.SetValue(Statistics.mDiagnosed);
	}
	
	#region Render / Input
	
	public override void Render()
	{
		// Input is polled here only while this window owns Gui.mInput.
		if (Gui.mInput == this)
		{
			Input(GuiInput.mPosition);
		}

		// The playing-time text is rebuilt only on the frame whose time matches
		// Statistics.mPlayingTimeRefresh. The value is copied first so the detail view sees the
		// change.
		if (Statistics.mPlayingTimeRefresh == Gui.mTime)
		{
			mPlayingTime.mCollected.mValue = Statistics.mPlayingTime;
			mPlayingTime.SetTime(Statistics.mPlayingTime);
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
		
		// Drawn before this window's group, so whatever it draws lies underneath.
		Gui.Render();
		
		GUI.BeginGroup(mRect);
		
		mBackground.Render();
		
		switch (mState)
		{
		case EGuiStatisticsState.Main:
			mItems.Render();
			break;
		
		case EGuiStatisticsState.Info:
			mInfo.Render();
			break;
		}

		mPanelDown.Render();
		mButtonBack.Render();

		// The home button exists only for the detail view; Input applies the same check.
		if (mState != EGuiStatisticsState.Main)
		{
			mButtonHome.Render();
		}

		GUI.EndGroup();
	}
	
	public override void Input(Vector2 input)
	{
		// Input is ignored while the window is sliding or disabled.
		if (mWindowState != EWindowState.Normal) return;
		
		input.x -= mRect.x;
		input.y -= mRect.y;
		
		mButtonBack.Input(input);

		if (mState != EGuiStatisticsState.Main)
		{
			mButtonHome.Input(input);
		}
		
		// Only the view being drawn receives input.
		switch (mState)
		{
		case EGuiStatisticsState.Main:
			mItems.Input(input);
			break;
		
		case EGuiStatisticsState.Info:
			mInfo.Input(input);
			break;
		}
	}
	
	#endregion
	
	#region On Click
	
	private void onClickItem(GuiButton button, object tag)
	{
		// The tag is the GuiStatisticsItem that its constructor stored as mButton.mTag.
		mState = EGuiStatisticsState.Info;
		mInfo.Set((GuiStatisticsItem) tag);
	}

	private void onClickBack(GuiButton button, object tag)
	{
		// When a tutorial is running, it advances the step keyed by this button.
		if (Gui.mTutorial.mActive) Gui.mTutorial.SetNext("StatisticsBack");
		
		// From the list this hides the window. From the detail view nothing hides, and the reset
		// below returns to the list.
		switch (mState)
		{
		case EGuiStatisticsState.Main:
			Hide();
			break;
		}
		
		mState = EGuiStatisticsState.Main;
	}
	
	private void onClickHome(GuiButton button, object tag)
	{
		Hide();
		// Besides hiding, this clears the shown-window reference, which Back does not.
		Gui.mWindowShowed = null;
	}
	
	#endregion

	public override void Show()
	{
		base.Show();
		// The ad banner is hidden while this screen is open; Hide shows it again.
		AdMob.Hide();
		Refresh();
	}

	public override void Hide()
	{
		base.Hide();
		AdMob.Show();
	}

	#region Change State
	
	public void Showing()
	{
		// The window moves 2500 px per second, which is 40 px at 0.016 s per frame. It snaps to
		// Gui.mMainHeight on the frame it passes that point.
		mRect.y -= 2500 * Gui.mDeltaTime;
		
		if (mRect.y < Gui.mMainHeight) SetShowed();
	}
	
	public void Hiding()
	{
		mRect.y += 2500 * Gui.mDeltaTime;
		
		// Hiding ends once y passes the window's own height, where SetHided parks it.
		if (mRect.y > mRect.height) SetHided();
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
		
		// Resets to the list so the next Show opens on it, and returns the global GUI state to
		// Main.
		mState = EGuiStatisticsState.Main;
		Gui.mState = EGuiState.Main;
	}
	
	#endregion
}
