/*
 * A shared modal popup that asks the player to spend coins. Callers set it up with Set, SetPart,
 * SetCareer or SetNotEnought, subscribe to its events, and remove their handlers when done. In
 * info mode the pay button raises onCoins only when Player.mCoins covers mCount; otherwise it
 * switches to the not-enough view. In that view the button raises onHide and opens the workshop
 * coins screen. With a Part or Career attached, a countdown is drawn and onDone is raised on
 * frames where the time is up. Opening and closing scale the popup like the career popup.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// GuiCoins
//-----------------------------------------------------------------------------

public class GuiCoins : GuiWindow
{
	private	GuiPopup	mPopup;
	private	GuiText		mCoinsText;
	private GuiText		mNotEnoughtText;
	private	GuiText		mTimeText;
	public int			mCount;
	private	GuiButton	mButtonCoins;
	private	GuiButton	mButtonCoinsBuy;
	private	GuiButton	mButtonCancel;
	/// <summary>
	/// At most one of mPart and mCareer is set: Init clears both, then SetPart or SetCareer fills
	/// one.
	/// </summary>
	public	Part		mPart;
	public	Career		mCareer;
	public	int			mIndex;
	private bool		mInfo = true;
	private float		mScale = 1.0f;
	
	//-------------------------------------------------------------------------

	public event EventItem		onCoins;
	public event EventItem		onHide;
	public event EventItem		onDone;

	//-------------------------------------------------------------------------

	public GuiCoins()
	{
		SetPosition( 500, 260, EAlign.Center ); 
		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );

		mCoinsText = new GuiText( Content.mFontMedium, TextAnchor.MiddleCenter, 400, 200, Content.mColorText, string.Empty );
		mCoinsText.SetPosition( mRect, 0, -50, EAlign.Center );
		
		mNotEnoughtText = new GuiText( Content.mFontMedium, TextAnchor.MiddleCenter, 400, 200, Content.mColorText, Localization.Get( ETranslate.CoinsNotEnought ) );
		mNotEnoughtText.SetPosition( mRect, 0, -50, EAlign.Center );
		
		mTimeText = new GuiText( Content.mFontMedium, TextAnchor.MiddleCenter, 400, 60, Content.mColorText, string.Empty );
		mTimeText.SetPosition( mRect, 0, -40, EAlign.Down );
		
		mButtonCoins = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonCoins.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonCoins.AddIcon( Content.mTextureMainMenu, 69, 0, -6, EAlign.Center );
		mButtonCoins.onClick += onClickCoins;
		
		mButtonCoinsBuy = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonCoinsBuy.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonCoinsBuy.AddIcon( Content.mTextureMainMenu, 69, 0, -6, EAlign.Center );
		mButtonCoinsBuy.onClick += onClickCoinsBuy;
		
		mButtonCancel = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonCancel.SetPosition( mRect, -20, -24, EAlign.RightDown );
		mButtonCancel.AddIcon( Content.mTextureMainMenu, 101, 0, -6, EAlign.Center );
		mButtonCancel.onClick += onClickCancel;

	}
	
	//-------------------------------------------------------------------------

	public void Set( int count  )
	{
		// Every setup goes through Init, so a countdown left by a previous caller is never shown.
		Init( true );
		mCount = count;
	}
	
	public void SetPart( Part part, int count )
	{
		Init( true );
		
		mPart = part;

		// A null part is allowed and just means no countdown.
		if( part != null )
			mTimeText.SetTime( mPart.mDeliveryTime );
		
		mCount = count;
	}
	
	public void SetCareer( Career career )
	{
		Init( true );

		mCareer = career;
		// The price comes from the career's mCoinsFaster, and the countdown from its mWorkingTime.
		mCount = career.mCoinsFaster;
		
		mTimeText.SetTime( mCareer.mWorkingTime );
	}
	
	public void SetNotEnought()
	{
		// Switches to the not-enough view and keeps whatever mCount was set before.
		Init( false );
	}
	
	private void Init( bool info  )
	{
		mInfo = info;
		mPart = null;
		mCareer = null;
	}
	
	//-------------------------------------------------------------------------
	
	public void SetText( string message )
	{
		mCoinsText.SetText( message );
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickCoins( GuiItem sender, object tag )
	{
		// With too few coins the view switches instead of raising onCoins. For example, with
		// mCount 50 and 30 coins, the not-enough text and buy button appear.
		if( Player.mCoins >= mCount )
		{
			if( onCoins != null )
				onCoins();
		}
		else
		{
			mInfo = false;
		}
	}

	//-------------------------------------------------------------------------
	
	private void onClickCoinsBuy( GuiItem sender, object tag )
	{
		// onHide fires first so the caller can unsubscribe and close this popup before the
		// workshop coins screen opens.
		if( onHide != null )
			onHide();
		
		Gui.ShowWorkshopCoins();
	}
	
	//-------------------------------------------------------------------------

	private void onClickCancel( GuiItem sender, object tag )
	{
		if( onHide != null )
			onHide();
	}

	//-------------------------------------------------------------------------
	
	public override void Render()
	{
		// Input is polled on every rendered frame, and Input itself ignores clicks until the popup
		// is fully shown.
		Input( GuiInput.mPosition );

		// The matrix is saved because Showing and Hiding scale it, and it is restored after
		// drawing.
		Matrix4x4 oldMatrix = GUI.matrix;

		switch( mWindowState )
		{
		case EWindowState.Hide:	Hiding(); break;
		case EWindowState.Show:	Showing(); break;
		}

		GUI.BeginGroup( mRect );
		
		mPopup.Render();

		if( mInfo )
		{
			mCoinsText.Render();
			mButtonCoins.Render();
		}
		else
		{
			mNotEnoughtText.Render();
			mButtonCoinsBuy.Render();
		}

		mButtonCancel.Render();

		if( mPart != null )
		{
			mTimeText.Render();
			
			// While the time is above zero the text is refreshed. Once it isn't, onDone is raised
			// each frame until a handler closes the popup or clears the subscription.
			if( mPart.mDeliveryTime > 0 )
				mTimeText.SetTime( mPart.mDeliveryTime );
			else if( onDone != null )
				onDone();
		}

		if( mCareer != null )
		{
			mTimeText.Render();
			
			if( mCareer.mWorkingTime > 0 )
				mTimeText.SetTime( mCareer.mWorkingTime );
			else if( onDone != null )
				onDone();
		}
		
		GUI.EndGroup();
		
		GUI.matrix = oldMatrix;
	}
	
	//-------------------------------------------------------------------------
	
	public override void Input( Vector2 input )
	{
		if( mWindowState != EWindowState.Normal )
			return;

		input.x -= mRect.x;
		input.y -= mRect.y;
		
		// Only the button of the current view takes clicks, matching what Render draws; Cancel is
		// always live.
		if( mInfo )
			mButtonCoins.Input( input );
		else
			mButtonCoinsBuy.Input( input );
			
		mButtonCancel.Input( input );
	}
	
	//-------------------------------------------------------------------------
	
	public void Showing()
	{
		// The scale grows 5 per second from 0.01 to 1, in about 0.2 seconds, and Hiding reverses
		// it down to 0.01.
		mScale += Gui.mDeltaTime * 5;
		if( mScale >= 1.0f  )
		{
			SetShowed();
			mScale = 1.0f;
		}
		
		GUIUtility.ScaleAroundPivot( new Vector2( mScale, mScale ), Gui.mCenter );
	}
	
	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5;
		if( mScale <= 0.01f  )
		{
			SetHided();
			mScale = 0.01f;
		}
		
		GUIUtility.ScaleAroundPivot( new Vector2( mScale, mScale ), Gui.mCenter );
	}
	
	public override void Show()
	{
		base.Show();
		mScale = 0.01f;
	}

	public override void Hide()
	{
		base.Hide();
		mScale = 1.0f;
	}
	
	//-------------------------------------------------------------------------
	
}
