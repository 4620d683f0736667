using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives all screens from OnGUI, with mState choosing which screen is drawn. Most members are
/// static, so other classes reach the UI through this type.
/// </summary>
public class Gui : MonoBehaviour
{
	public static Vector2 mCenter;
	public static Vector3 mCameraPosition;
	[NonSerialized]
	public static EGuiState mState = EGuiState.Init;
	private Matrix4x4 mMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
	[NonSerialized]
	public static int mTime = 0;
	[NonSerialized]
	public static float mDeltaTime = 0f;
	
	[NonSerialized]
	public static float mLastTime = 0f;
	[NonSerialized]
	public static GuiMain mMain = null;
	[NonSerialized]
	public static GuiButton mButtonWorkshop = null;
	[NonSerialized]
	public static GuiButton mButtonTasks = null;
	[NonSerialized]
	public static GuiButton mButtonOptions = null;
	[NonSerialized]
	public static GuiButton mButtonOrders = null;
	[NonSerialized]
	public static GuiButton mButtonService = null;
	[NonSerialized]
	public static GuiText mPartName = null;
	[NonSerialized]
	public static GuiOptions mOptions = null;
	[NonSerialized]
	public static GuiWorkshop mWorkshop = null;
	[NonSerialized]
	public static GuiTasks mTasks = null;
	[NonSerialized]
	public static GuiOrders mOrders = null;
	[NonSerialized]
	public static GuiWindow mWindowShowed = null;
	[NonSerialized]
	public static GuiCar mCar = null;
	[NonSerialized]
	public static GuiCarTime mCarTime = null;
	[NonSerialized]
	public static List<GuiWindow> mPopups = new List<GuiWindow>();
	[NonSerialized]
	public static GuiMessage mMessage = null;
	[NonSerialized]
	public static List<GuiInfo> mPopupsInfo = new List<GuiInfo>();
	[NonSerialized]
	public static GuiInfo mPopupInfo = null;
	[NonSerialized]
	public static GuiTutorial mTutorial = null;
	[NonSerialized]
	public static GuiOrderInfo mOrderInfo = null;
	[NonSerialized]
	public static GuiPartBuy mPartBuy = null;
	[NonSerialized]
	public static GuiPartClientBuy mPartClientBuy = null;
	[NonSerialized]
	public static GuiServiceComplete mServiceComplete = null;
	[NonSerialized]
	public static GuiDiagnostics mDiagnostics = null;
	[NonSerialized]
	public static GuiCoins mCoins = null;
	[NonSerialized]
	public static GuiTaskComplete mTaskComplete = null;
	[NonSerialized]
	public static GuiStatistics mStatistics = null;
	[NonSerialized]
	public static GuiServiceInfo mServiceInfo = null;
	[NonSerialized]
	public static GuiCareer mCareer = null;
	[NonSerialized]
	public static GuiLevel mLevel = null;
	[NonSerialized]
	public static GuiAchievement mAchievement = null;
	[NonSerialized]
	public static GuiWindow mInput = null;
	[NonSerialized]
	public static List<GuiWindow> mInputWindows = new List<GuiWindow>();
	public static int mMainHeight = 54;
	public static int mBackHeight = 52;

	private static float mTimeProgress = 0f;

	public static float mRatio = 1f;
	public static int mWidth = 1;
	public static int mHeight = 1;
	public static Transform mCameraPivot = null;

	public static GuiImage mLogo = null;
	public static float mLogoShowtime = 0f;
	public static int mLogoIndex = 0;
	public static int mLogoState = 0;

	public static GuiImage mLoading = null;
	public static GuiImage mBackground = null;
	public static GuiText mLoadingInfo = null;
	public static int mLoadingState = 0;

	void Awake()
	{
		// These are placeholders until Init works out the scaled size.
		mWidth = Screen.width + 1;
		mHeight = Screen.height + 1;

		mCameraPosition = Camera.main.transform.position;

		mCameraPivot = GameObject.Find ("/Pivot").transform;
	
		Application.runInBackground = false;

		AdMob.Init();
		GameCenter.Init();
		Payment.Init();

		Localization.Init();
		Content.Init();
		Achievement.Init();
		Player.Init();
		Part.Init();
		Unit.Init();
		UnitRepair.Init();
		CarData.Init();
		Career.Init();
		TaskData.Init();
		Task.Init();
		ServiceData.Init();
		Service.Init();

		// The Load calls come after every Init call above.
		Player.Load();
		Achievement.Load();
		Statistics.Load();
		Part.Load();
		Career.Load();
		TaskData.Load();

		// The music setting is scaled by 0.01, so a setting of 100 gives volume 1.
		Camera.main.audio.volume = (float)Player.mMusic * 0.01f;
	}

	void Start()
	{
		mLastTime = Time.time;
	}

	void OnApplicationPause(bool pause)
	{
		if( pause )
		{
			Save ();
		}
	}

	void OnApplicationQuit()
	{
		Save ();
	}

	public static void Save()
	{
		// Nothing is saved until the tutorial is done and loading has reached Main. Before that, a
		// pause or quit keeps the old files.
		if( !Player.mTutorial || mState < EGuiState.Main )
			return;

		Player.Save();
		Achievement.Save();
		Statistics.Save();
		Part.Save();
		Career.Save();
		TaskData.Save();
		Task.Save();
		Service.Save();
		Car.Save();
	}

	void OnGUI()
	{
		// Unity calls OnGUI several times per frame while Time.time stays the same. The first call
		// gets the whole step and later calls get 0, so time is not counted twice.
		mDeltaTime = Time.time - mLastTime;
		mLastTime = Time.time;

		GuiInput.Process();

		GUI.matrix = mMatrix;

		switch( mState )
		{
			case EGuiState.Init:
				Init();
				// The startup screens return early, so they get no clock ticks, popups or
				// tutorial.
				return;

			case EGuiState.Logos:
				Logos();
				return;
			case EGuiState.Loading:
				Loading();
				return;
			case EGuiState.Main:
				MainGui();
				break;
			case EGuiState.Options:
				mOptions.Render();
				break;
			case EGuiState.Workshop:
				mWorkshop.Render();
				break;
			case EGuiState.Tasks:
				mTasks.Render();
				break;
			case EGuiState.Orders:
				mOrders.Render();
				break;
			case EGuiState.Statistics:
				mStatistics.Render();
				break;
			case EGuiState.ServiceInfo:
				mServiceInfo.Render();
				break;
		}

		UpdateTime();

		// Walking backwards lets RemoveAt run without skipping entries. Index 0 holds the newest
		// popup, so it is drawn last and ends up on top.
		for( int a = mPopups.Count - 1; a >= 0; a-- )
		{
			if( mPopups[a].mWindowState != EWindowState.Hided )
			{
				mPopups[a].Render();
			}
			else
			{
				mPopups.RemoveAt( a );
			}
		}

		mTutorial.Render();
	}

	void Init()
	{
		// Small screens scale down to fit 800x480 and large ones scale up to 1280x800; screens in
		// between keep ratio 1. For example, 400x480 gives min(0.5, 1) = 0.5.
		if( Screen.width < 800 || Screen.height < 480 )
		{
			float w = (float)Screen.width / 800.0f;
			float h = (float)Screen.height / 480.0f;

			mRatio = w < h ? w : h;
		}
		else if( Screen.width > 1280 || Screen.height > 800 )
		{
			float w = (float)Screen.width / 1280.0f;
			float h = (float)Screen.height / 800.0f;
			
			mRatio = w < h ? w : h;
		}

		// The layout size is in unscaled units. For 400 wide at ratio 0.5 this gives ceil(800) + 1
		// = 801.
		mWidth = Mathf.CeilToInt( (float)Screen.width / mRatio ) + 1;
		mHeight = Mathf.CeilToInt( (float)Screen.height / mRatio ) + 1;

		// From here on, all GUI drawing is scaled by mRatio, so positions use mWidth/mHeight
		// units.
		mMatrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( mRatio, mRatio, 1f ) );

		Debug.Log( "Resolution " + mWidth + " | " + mHeight + " || " +  mRatio );

		mCenter = new Vector2( (float)mWidth * 0.5f, (float)mHeight * 0.5f );
		
		mMain = new GuiMain();
		mOptions = new GuiOptions();
		mWorkshop = new GuiWorkshop();
		mTasks = new GuiTasks();
		mOrders = new GuiOrders();

		mButtonOptions = new GuiButton( Content.mTextureMainMenu, 28, 72 );
		mButtonOptions.onClick += onClickOptions;
		mButtonOptions.AddIcon( Content.mTextureMainMenu, 38, 6, -6, EAlign.Center );

		mButtonWorkshop = new GuiButton( Content.mTextureMainMenu, 29, 73 );
		mButtonWorkshop.onClick += onClickWorkshop;
		mButtonWorkshop.AddIcon ( Content.mTextureMainMenu, 36, 0, -6, EAlign.Center );

		mButtonTasks = new GuiButton( Content.mTextureMainMenu, 29, 73 );
		mButtonTasks.onClick += onClickTasks;
		mButtonTasks.AddIcon ( Content.mTextureMainMenu, 39, 0, -6, EAlign.Center, 1 );

		mButtonOrders = new GuiButton( Content.mTextureMainMenu, 29, 73 );
		mButtonOrders.onClick += onClickOrders;
		mButtonOrders.AddIcon ( Content.mTextureMainMenu, 35, 0, -6, EAlign.Center, 1 );

		mButtonService = new GuiButton( Content.mTextureMainMenu, 30, 74, 30 );
		mButtonService.onClick += onClickService;
		mButtonService.AddIcon ( Content.mTextureMainMenu, 126, -6, -6, EAlign.Center, 1 );
		mButtonService.SetActive( false );

		// Tasks starts half a button left of centre. Workshop and Options chain leftward from it,
		// and Orders and Service chain rightward, so each position depends on the one set before
		// it.
		mButtonTasks.SetPosition( (int)( (float)mWidth * 0.5f ) - (int)( mButtonWorkshop.GetWidth() * 0.5f ), mMainHeight );
		mButtonWorkshop.SetPosition( mButtonTasks.GetX(), mMainHeight, EAlign.RightUp );
		mButtonOptions.SetPosition( mButtonWorkshop.GetX(), mMainHeight, EAlign.RightUp );
		mButtonOrders.SetPosition( mButtonTasks.GetRight(), mMainHeight );
		mButtonService.SetPosition( mButtonOrders.GetRight(), mMainHeight );

		mPartName = new GuiText( Content.mFontSmall, TextAnchor.UpperCenter, mWidth, 30, Content.mColorText, string.Empty );
		mPartName.SetPosition( 0, mButtonService.GetDown() - 6 );

		mCar = new GuiCar();
		mCarTime = new GuiCarTime( mButtonService );

		mMessage = new GuiMessage();

		mTutorial = new GuiTutorial();

		mOrderInfo = new GuiOrderInfo();
		
		mPartBuy = new GuiPartBuy();
		mPartClientBuy = new GuiPartClientBuy();

		mServiceComplete = new GuiServiceComplete();

		mDiagnostics = new GuiDiagnostics();

		mCoins = new GuiCoins();

		mTaskComplete = new GuiTaskComplete();

		mStatistics = new GuiStatistics();

		mServiceInfo = new GuiServiceInfo();

		mCareer = new GuiCareer();
		mLevel = new GuiLevel();

		mAchievement = new GuiAchievement();

		mLevel.mButtonOk.onClick += onClickLevel;
		mTaskComplete.mButtonOk.onClick += onClickTaskComplete;
		mAchievement.mButtonOk.onClick += onClickAchievementComplete;

		mLogo = new GuiImage();
		SetLogo( 0 );

		mLoading = new GuiImage( Content.mTextureLogos, 2 );
		mLoading.mColor.a = 0f;
		mLoading.SetPosition( (int)( (float)mWidth * 0.5f ), (int)( (float)mHeight * 0.5f ), EAlign.Center );

		mLoadingInfo = new GuiText( Content.mFontMedium, TextAnchor.MiddleCenter, 800, 40, Content.mColorText, Localization.Get( ETranslate.Loading ) );
		mLoadingInfo.SetPosition( (int)( (float)mWidth * 0.5f ), mHeight - 40, EAlign.Center );

		mBackground = new GuiImage();
		mBackground.SetData( (Texture2D)Resources.Load( "Textures/Background", typeof( Texture2D ) ), 0f, 0f );
		mBackground.SetSize( mWidth, mHeight );

		mState = EGuiState.Logos;
	}

	void Logos()
	{	
		switch( mLogoState )
		{
			// Fading at 2 per second takes 0.5 s. The logo then holds for 3 s or until a tap, and
			// fades out again.
			case 0:
				mLogo.mColor.a += mDeltaTime * 2f;

				if( mLogo.mColor.a >= 1f )
				{
					mLogo.mColor.a = 1f;
					mLogoState = 1;
				}
				break;
			case 1:
				mLogoShowtime += mDeltaTime;

				if( mLogoShowtime >= 3f || GuiInput.mDown )
				{
					mLogoState = 2;
				}
				break;
			case 2:
				mLogo.mColor.a -= mDeltaTime * 2f;

				if( mLogo.mColor.a <= 0f )
				{
					mLogo.mColor.a = 0f;

					// SetLogo raises mLogoIndex. After SetLogo(0) it is 1, so logo 1 follows.
					// After that it is 2, and Loading starts.
					if( mLogoIndex == 1 )
					{
						SetLogo( 1 );
					}
					else
					{
						mState = EGuiState.Loading;
					}
				}
				break;
		}

		mBackground.Render();

		mLogo.Render();
	}

	private void SetLogo( int index )
	{
		mLogo.SetImage( Content.mTextureLogos, index );
		mLogo.SetPosition( (int)( (float)mWidth * 0.5f ), (int)( (float)mHeight * 0.5f ), EAlign.Center  );
		mLogo.mColor.a = 0f;

		mLogoIndex++;
		mLogoState = 0;
		mLogoShowtime = 0f;
	}

	void Loading()
	{
		switch( mLoadingState)
		{
			// State 0 fades in and state 1 shows the "Loading" object. State 2 only waits: nothing
			// in this method moves it on to 3.
			case 0:
				mLoading.mColor.a += mDeltaTime * 2f;
				
				if( mLoading.mColor.a >= 1f )
				{
					mLoading.mColor.a = 1f;
					mLoadingState = 1;
				}

				mBackground.Render();
				mLoading.Render();
				break;
			case 1:
				mBackground.Render();
				mLoading.Render();
				mLoadingInfo.Render();

				GameObject loading = GameObject.Find( "Loading" );
				
				if( loading != null )
				{
					loading.SetActive( true );
				}

				mLoadingState = 2;
				break;
			case 2:
				mBackground.Render();
				mLoading.Render();
				mLoadingInfo.Render();
				break;
			// Tasks, services and cars are loaded here rather than in Awake.
			case 3:
			{
				Achievement.ShowDone();

				Task.Load();
				Service.Load();
				Car.Load();

				// There is always at least one task available.
				if( Task.mAvailable.Count == 0 )
				{
					Task.Add();
				}

				// On a first run, the tutorial service and 2 more are added. Otherwise 3 are added
				// only when none were loaded.
				if( Player.mTutorial == false )
				{
					Service.AddTutorial();
					Service.Add ( 2 );
					mTutorial.Start();
				}
				else if( Service.mAvailable.Count == 0 )
				{
					Service.Add ( 3 );
				}

				mBackground.Render();
				mLoading.Render();
				mLoadingInfo.Render();
				mLoadingInfo.SetText( Localization.Get( ETranslate.Continue ) );

				Player.mWorkshop.enabled = false;

				mLoadingState = 4;
				break;
			}
			case 4:
				if( GuiInput.mDown )
				{
					mLoadingState = 5;
				}

				mBackground.Render();
				mLoading.Render();
				mLoadingInfo.Render();

				// Input is cleared every frame, so the tap that leaves this screen does not reach
				// the game.
				GuiInput.Clear();

				Player.mWorkshop.enabled = true;
				break;
			case 5:
				mLoading.mColor.a -= mDeltaTime * 2f;
				
				if( mLoading.mColor.a <= 0f )
				{
					mLoading.mColor.a = 0f;
					mState = EGuiState.Main;
					AdMob.Show();
					Payment.Restore();
				}
				// The background fades together with the loading image while the main screen is
				// drawn underneath.
				mBackground.mColor.a = mLoading.mColor.a;
				
				Render();
				mBackground.Render();
				mLoading.Render();

				if( mState != EGuiState.Loading )
				{
					// The logo texture is released once loading ends, so the logo screens cannot
					// be shown again.
					Content.mTextureLogos.mTexture = null;
				}
				break;
		}
	}

	void UpdateTime()
	{
		mTimeProgress += mDeltaTime;

		// Game logic advances in whole one-second steps and keeps the remainder. For example, 0.7
		// + 0.5 gives one tick with 0.2 left. At most one tick runs per call.
		if( mTimeProgress >= 1f )
		{			
			mTime++;
			mTimeProgress--;

			Player.UpdateTime();
			Part.UpdateTime();
			Task.UpdateTime();
			Service.UpdateTime();
			Career.UpdateTime();

			// Service time for the current car does not run while the tutorial is active.
			if( Player.mCar != null && mTutorial.mActive == false )
			{
				Player.mCar.mService.UpdateServiceTime();
			}
		}
	}

	private static void MainGui()
	{
		// While a window holds input, the main bar and car ignore the pointer but are still drawn.
		if( mInput == null )
		{
			mMain.Input( GuiInput.mPosition );
			mButtonOptions.Input( GuiInput.mPosition );
			mButtonWorkshop.Input( GuiInput.mPosition );
			mButtonTasks.Input( GuiInput.mPosition );
			mButtonOrders.Input( GuiInput.mPosition );
			mButtonService.Input( GuiInput.mPosition );
			mCar.Input( GuiInput.mPosition );
		}

		Render();
	}

	public static void Render()
	{
		mCarTime.Render();
		mButtonOptions.Render();
		mButtonWorkshop.Render();
		mButtonTasks.Render();
		mButtonOrders.Render();
		mButtonService.Render();
		mPartName.Render();
		mMain.Render();
		mCar.Render();
	}

	public static void ShowWorkshopCoins()
	{		
		mWorkshop.mState = EGuiWorkshopState.Coins;

		ShowWorkshop();
	}

	private static void ShowWorkshop()
	{
		// The previous window is hidden and put straight into its hidden state before the workshop
		// takes over.
		if( mWindowShowed != mWorkshop )
		{
			if( mWindowShowed != null )
			{
				mWindowShowed.Hide();

				mWindowShowed.SetHided();
			}

			mState = EGuiState.Workshop;
			mWorkshop.Show();

			mWorkshop.SetShowed();
			mWindowShowed = mWorkshop;
		}
	}

	public static void ShowWindow( GuiWindow window )
	{		
		mInput = window;
		// Windows are kept as a stack with the newest at index 0, and that one gets the input.
		mInputWindows.Insert( 0, window );
	}

	public static void HideWindow( GuiWindow window )
	{
		mInputWindows.Remove( window );
		// Input goes back to the next window down, or to the main screen when the stack is empty.
		mInput = mInputWindows.Count > 0 ? mInputWindows[0] : null;
	}

	public static void ShowMessage()
	{
		ShowPopup( mMessage );
	}

	public static void ShowPopup( GuiWindow popup )
	{
		ShowWindow( popup );
		popup.Show();

		mPopups.Insert( 0, popup );
	}

	public static void HideMessage()
	{
		HidePopup( mMessage );
	}

	public static void HidePopup( GuiWindow popup )
	{
		HideWindow( popup );
		popup.Hide();

		// Input is cleared so the release that closed the popup does not act on what is
		// underneath.
		GuiInput.Clear();
	}

	public static void ShowPopupInfo( EGuiInfoState state, object data )
	{
		GuiInfo info = new GuiInfo(  state, data );

		// Info popups are queued and shown one at a time in the order added. The next one appears
		// only when HidePopupInfo runs.
		mPopupsInfo.Add( info );

		if( mPopupInfo == null )
		{
			ShowPopupInfo( info );
		}
	}

	public static void ShowPopupInfo( GuiInfo info )
	{
		mPopupInfo = info;
		// The shown info is taken out of the queue before it is displayed.
		mPopupsInfo.Remove( info );

		switch( info.mState )
		{
			case EGuiInfoState.Player:
				mLevel.ShowPlayer();
				break;
			case EGuiInfoState.Workshop:
				mLevel.ShowWorkshop();
				break;
			case EGuiInfoState.Task:
				mTaskComplete.Show( (Task)info.mTag );
				break;
			case EGuiInfoState.Achievement:
				mAchievement.Show( (Achievement)info.mTag );
				break;
		}
	}

	public static void HidePopupInfo()
	{
		mPopupInfo = null;

		if( mPopupsInfo.Count > 0 )
		{
			ShowPopupInfo( mPopupsInfo[ 0 ] );
		}
	}

	private static void onClickLevel( GuiButton sender, object tag )
	{
		HidePopup( mLevel );

		if( mLevel.mWorkshop && mLevel.mItems.mList.Count > 0 )
		{
			GuiLevelItem item = (GuiLevelItem)mLevel.mItems.mList[ 0 ];

			// The first letter of the career code picks the workshop page. Other letters keep the
			// current page.
			switch( ((Career)item.mTag).mCode[ 0 ] )
			{
			case 'L':
				mWorkshop.mState = EGuiWorkshopState.Licences;
				break;
			case 'B':
				mWorkshop.mState = EGuiWorkshopState.Building;
				break;
			case 'T':
				mWorkshop.mState = EGuiWorkshopState.Equipment;
				break;
			case 'V':
				mWorkshop.mState = EGuiWorkshopState.Equipment;
				break;
			case 'R':
				mWorkshop.mState = EGuiWorkshopState.Office;
				break;
			case 'A':
				mWorkshop.mState = EGuiWorkshopState.Office;
				break;
			}

			ShowWorkshop();
		}
	}

	private static void onClickTaskComplete( GuiButton sender, object tag )
	{
		mTaskComplete.mTask.Done();

		HidePopup( mTaskComplete );
	}

	private static void onClickAchievementComplete( GuiButton sender, object tag )
	{
		mAchievement.mAchievement.Showed();

		HidePopup( mAchievement );
	}

	void onClickWorkshop( GuiButton button, object tag )
	{
		if( mTutorial.mActive )
		{
			mTutorial.SetNext( "Workshop" );
		}

		mState = EGuiState.Workshop;

		mWindowShowed = mWorkshop;
		mWorkshop.Show();
	}

	void onClickTasks( GuiButton button, object tag )
	{
		if( mTutorial.mActive )
		{
			mTutorial.SetNext( "Tasks" );
		}

		mState = EGuiState.Tasks;

		mWindowShowed = mTasks;
		mTasks.Show();
	}
	
	void onClickOptions( GuiButton button, object tag )
	{
		mState = EGuiState.Options;

		mWindowShowed = mOptions;
		mOptions.Show();
	}

	void onClickOrders( GuiButton button, object tag )
	{
		if( Gui.mTutorial.mActive )
		{
			Gui.mTutorial.SetNext( "Orders" );
		}

		mState = EGuiState.Orders;
		
		mWindowShowed = mOrders;
		mOrders.Show();
	}

	void onClickService( GuiButton button, object tag )
	{
		if( Gui.mTutorial.mActive )
		{
			Gui.mTutorial.SetNext( "Service" );
		}

		mState = EGuiState.ServiceInfo;
		mWindowShowed = mServiceInfo;
		mServiceInfo.Show();
	}

	public static void ShowStatistics()
	{
		if( mTutorial.mActive )
		{
			mTutorial.SetNext( "Statistics" );
		}

		mState = EGuiState.Statistics;

		mWindowShowed = mStatistics;
		mStatistics.Show();
	}

	public static void SetButtonService( bool active )
	{
		mButtonService.SetActive( active );
		// Icon code 1 uses frame 125 when active and 126 when inactive, the same frame Init starts
		// with.
		mButtonService.SetIcon( 1, Content.mTextureMainMenu, active ? 125 : 126 );
	}

	public static void SetPartName( string name )
	{
		mPartName.SetText( name );
	}

	public static void SetNewOrder( bool value )
	{
		mButtonOrders.SetIcon( value ? Content.mColorNew : Color.white );
	}

	public static void SetNewTask( bool value )
	{
		mButtonTasks.SetIcon( value ? Content.mColorNew : Color.white );
	}

	/// <summary>
	/// Only the main bar buttons are switched; popups and the car are not.
	/// </summary>
	public static void SetInput( bool input )
	{
		mMain.mButton.mInput = input;
		mButtonWorkshop.mInput = input;
		mButtonTasks.mInput = input;
		mButtonOptions.mInput = input;
		mButtonOrders.mInput = input;
		mButtonService.mInput = input;
	}
}
