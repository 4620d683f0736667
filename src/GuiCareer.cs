/*
 * A modal popup for one career upgrade, identified by codes "B1" to "V3" that map to workshop,
 * toolbox and vulcanization levels 1 to 3. Show fills the name, info and prices from the Career,
 * remembers the button that opened it, and calls Gui.ShowPopup. An unbought career offers cash and
 * coins purchase. A bought one shows Ok, plus a change prompt when that level isn't the one
 * currently set. Purchases go through the shared Gui.mMessage confirmation, with mIndex marking
 * the currency. Confirming charges the player, applies the level through SetCareer and calls
 * Career.Bought. Opening and closing scale the GUI matrix around Gui.mCenter.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// GuiCareer
//-----------------------------------------------------------------------------

public class GuiCareer : GuiWindow
{
	GuiPopup 	mPopup;
	GuiText 	mName;
	GuiText 	mInfo;
	GuiImage	mCashIcon;
	GuiImage	mCoinsIcon;
	GuiText 	mCashPrice;
	GuiText 	mCoinsPrice;
	bool		mShowChange;
	GuiText		mTextChange;

	public		GuiButton	mButtonOk;
	public		GuiButton	mButtonCancel;
	public		GuiButton	mButtonBuyCash;
	public		GuiButton	mButtonBuyCoins;
	
	public int	mIndex;
	public int	mValue;
	
	GuiButton 		mButtonCareer;
	private Career	mCareer;
	public float	mScale = 1.0f;
	
	//-------------------------------------------------------------------------
	
	public GuiCareer()
	{
		// A 500 by 300 centered popup, in the Normal state from the start.
		SetPosition( 500, 300, EAlign.Center ); 
		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );

		mName = new GuiText( Content.mFontMedium, TextAnchor.MiddleCenter, 400, 60, Content.mColorText, string.Empty );
		mName.SetPosition( mRect, 0, 20, EAlign.Up );

		mInfo = new GuiText( Content.mFontSmall, TextAnchor.MiddleCenter, 400, 140, Content.mColorText, string.Empty );
		mInfo.SetPosition( mRect, 0, -20, EAlign.Center );

		
		mButtonOk = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonOk.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonOk.AddIcon( Content.mTextureMainMenu, 57, 0, -6, EAlign.Center );
		mButtonOk.onClick += onClickOk;
		
		
		mButtonBuyCash = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		// Buy-cash takes the same slot as Ok; mCareer.mBought decides which one is drawn and
		// clickable.
		mButtonBuyCash.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonBuyCash.AddIcon( Content.mTextureMainMenu, 68, 0, -6, EAlign.Center );
		mButtonBuyCash.onClick += onClickBuyCash;
		
		mButtonBuyCoins = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		// Buy-coins sits 10 pixels right of buy-cash at the same height.
		mButtonBuyCoins.SetPosition( mButtonBuyCash.GetRight()+ 10, mButtonBuyCash.GetY() );
		mButtonBuyCoins.AddIcon( Content.mTextureMainMenu, 69, 0, -6, EAlign.Center );
		mButtonBuyCoins.onClick += onClickBuyCoins;
		
		mButtonCancel = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonCancel.SetPosition( mRect, -20, -24, EAlign.RightDown );
		mButtonCancel.AddIcon( Content.mTextureMainMenu, 101, 0, -6, EAlign.Center );
		mButtonCancel.onClick += onClickCancel;
		
		
		mCashIcon = new GuiImage( Content.mTextureMainMenu, 44 );
		// Both currency icons are placed relative to the buy-coins button, at vertical offsets -20
		// and 8, and each price text is placed relative to its icon.
		mCashIcon.SetPosition( mButtonBuyCoins, 6, -20, EAlign.Left );
		mCoinsIcon = new GuiImage( Content.mTextureMainMenu, 59 );
		mCoinsIcon.SetPosition( mButtonBuyCoins, 6, 8, EAlign.Left );
		
		mTextChange = new GuiText( Content.mFontSmall, TextAnchor.MiddleCenter,  300, 60, Content.mColorText, string.Empty );
		mTextChange.SetPosition( mRect, 0, -40, EAlign.Down );

		mCashPrice 	= new GuiText( Content.mFontMedium, TextAnchor.MiddleLeft,  400, 40, Content.mColorCash, string.Empty );
		mCashPrice.SetPosition( mCashIcon, 2, 0, EAlign.Left );

		mCoinsPrice = new GuiText( Content.mFontMedium, TextAnchor.MiddleLeft,  400, 40, Content.mColorCoins, string.Empty );
		mCoinsPrice.SetPosition( mCoinsIcon, 2, 0, EAlign.Left );
	}
	
	//-------------------------------------------------------------------------

	public void Show( GuiButton button, Career career )
	{
		mButtonCareer = button;
		mCareer = career;
		
		mName.SetText( Localization.Get( career.mName ) );
		
		// The count is passed into the info text only when it is nonzero.
		if( mCareer.mCount != 0 )
			mInfo.SetText( Localization.Get( career.mInfo, career.mCount ) );
		else
			mInfo.SetText( Localization.Get( career.mInfo ) );
		
		if( !mCareer.mBought)
		{
			mCashPrice.SetText( Helper.ToCash( mCareer.mCash ) );
			mCoinsPrice.SetText( Helper.ToCash( mCareer.mCoins ) );
		}
		else
		{
			// mShowChange is reset only here, but Render and Input read it only for bought
			// careers, so the unbought path never uses a stale value.
			mShowChange = false;
			
			// The change prompt appears only when this level differs from the one set for its
			// category. For example, opening "T2" while Player.mToolboxSet is 3 shows
			// CareerToolboxChange, and Ok then switches the toolbox to 2. Any other code leaves
			// mShowChange false.
			switch( career.mCode )
			{
			case "B1": if( Player.mWorkshopSet != 1 ) ShowChange( ETranslate.CareerBuildingChange ); break;
			case "B2": if( Player.mWorkshopSet != 2 ) ShowChange( ETranslate.CareerBuildingChange ); break;
			case "B3": if( Player.mWorkshopSet != 3 ) ShowChange( ETranslate.CareerBuildingChange ); break;

			case "T1": if( Player.mToolboxSet != 1 ) ShowChange( ETranslate.CareerToolboxChange ); break;
			case "T2": if( Player.mToolboxSet != 2 ) ShowChange( ETranslate.CareerToolboxChange ); break;
			case "T3": if( Player.mToolboxSet != 3 ) ShowChange( ETranslate.CareerToolboxChange ); break;

			case "V1": if( Player.mVulcanizationSet != 1 ) ShowChange( ETranslate.CareerVulcanizationChange ); break;
			case "V2": if( Player.mVulcanizationSet != 2 ) ShowChange( ETranslate.CareerVulcanizationChange ); break;
			case "V3": if( Player.mVulcanizationSet != 3 ) ShowChange( ETranslate.CareerVulcanizationChange ); break;
			}
		}
		
		Gui.ShowPopup( this );
	}
	
	private void ShowChange( ETranslate translate )
	{
		mShowChange = true;
		mTextChange.SetText( Localization.Get( translate ) );
	}
	
	//-------------------------------------------------------------------------
	
	public override void Render()
	{
		// Input is polled from Render, and only while this popup is Gui.mInput, so stacked popups
		// don't take the same click.
		if( Gui.mInput == this )
			Input( GuiInput.mPosition );
			
		// Showing and Hiding change GUI.matrix through ScaleAroundPivot, so it is saved and
		// restored at the end to keep the scale from leaking into later GUI drawing.
		Matrix4x4 oldMatrix = GUI.matrix;

		switch( mWindowState )
		{
		case EWindowState.Hide:	Hiding(); break;
		case EWindowState.Show:	Showing(); break;
		}
		
		GUI.BeginGroup( mRect );
		
		mPopup.Render();
		
		mName.Render();
		mInfo.Render();

		if( mCareer.mBought )
		{	
			mButtonOk.Render();
			
			if( mShowChange )
			{
				mTextChange.Render();
				
				mButtonCancel.Render();
			}
		}
		else
		{
			mCashIcon.Render();
			mCoinsIcon.Render();

			mCashPrice.Render();
			mCoinsPrice.Render();
	
			// Buy-cash is drawn inactive and ignored by Input when cash is short. Buy-coins stays
			// live and sends the player to the coins popup instead.
			if( Player.mCash >= mCareer.mCash )
				mButtonBuyCash.Render();
			else
				mButtonBuyCash.Render( Content.mColorInactive );
				
			mButtonBuyCoins.Render();
			mButtonCancel.Render();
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
		
		if( mCareer.mBought )
		{	
			mButtonOk.Input( input );
			
			if( mShowChange )
				mButtonCancel.Input( input );
		}
		else
		{
			if( Player.mCash >= mCareer.mCash )
				mButtonBuyCash.Input( input );
			
			mButtonBuyCoins.Input( input );
			mButtonCancel.Input( input );
		}
		
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickOk( GuiButton sender, object tag )
	{
		// Ok applies the level only when the change prompt was shown; otherwise it just closes.
		if( mShowChange )
		{
			SetCareer(mCareer.mCode );
		}
	
		Gui.HidePopup( this );
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickCancel( GuiButton sender, object tag )
	{
		Gui.HidePopup( this );
	}
	
	//-------------------------------------------------------------------------

	private void onClickBuyCash( GuiButton sender, object tag )
	{
		// This popup closes before the confirmation opens, so only one is up at a time. Cancelling
		// the confirmation reopens it.
		Gui.HidePopup( this );
		MessageShow( 1 );
	}
	
	//-------------------------------------------------------------------------

	private void onClickBuyCoins( GuiButton sender, object tag )
	{
		Gui.HidePopup( this );
		
		// With too few coins, the shared coins popup opens in its not-enough view instead of the
		// confirmation.
		if( Player.mCoins >= mCareer.mCoins )
		{
			MessageShow( 2 );
		}
		else
		{
			CoinsShow();
		}
	}
	
	//-------------------------------------------------------------------------
	
	public void SetCareer( string code )
	{
		// Maps a code to a category and a level. Unknown codes change nothing.
		switch( code )
		{
		case "B1": Player.SetWorkshopType( 1 ); break;
		case "B2": Player.SetWorkshopType( 2 ); break;
		case "B3": Player.SetWorkshopType( 3 ); break;

		case "T1": Player.SetToolboxType( 1 ); break;
		case "T2": Player.SetToolboxType( 2 ); break;
		case "T3": Player.SetToolboxType( 3 ); break;

		case "V1": Player.SetVulcanizationType( 1 ); break;
		case "V2": Player.SetVulcanizationType( 2 ); break;
		case "V3": Player.SetVulcanizationType( 3 ); break;
		}
	}

	//-------------------------------------------------------------------------

	private void MessageShow( int index )
	{
		// The currency choice, 1 for cash and 2 for coins, is stored on the shared message so
		// onClickMessageOk can charge the right amount after the click.
		Gui.mMessage.mIndex = index;
		Gui.mMessage.SetText( Localization.Get( ETranslate.BuyQuestion ) );
		Gui.mMessage.mButtonOk.onClick += onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick += onClickMessageCancel;
		Gui.ShowMessage();
	}
	
	//-------------------------------------------------------------------------

	private void MessageHide()
	{
		Gui.mMessage.mButtonOk.onClick -= onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick -= onClickMessageCancel;
		Gui.HideMessage();
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickMessageOk( GuiButton button, object tag )
	{
		// The handlers are removed first, so the shared message buttons stop calling this popup
		// before the purchase is applied.
		MessageHide();

		if( Gui.mMessage.mIndex == 1 )
		{
			Player.SetCash( -mCareer.mCash );
		}
		else if( Gui.mMessage.mIndex == 2 )
		{
			Player.SetCoins( -mCareer.mCoins );
		}
		
		SetCareer( mCareer.mCode );
		// Career.Bought receives the originating button so it can update that button.
		mCareer.Bought( mButtonCareer );
		
		// For careers that can't be bought more than once, the originating button gets a new view
		// and items 1 to 4 are removed from it.
		if( !mCareer.mMultiBought )
		{
			mButtonCareer.SetView( Content.mTextureMainMenu, 15, 22 );
			mButtonCareer.RemoveItem( new int[]{ 1, 2, 3, 4 } );
		}
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickMessageCancel( GuiButton button, object tag )
	{
		MessageHide();
		// Cancel returns to this popup with the same career still bound.
		Gui.ShowPopup( this );
	}

	//-------------------------------------------------------------------------

	private void CoinsShow()
	{
		Gui.mCoins.SetNotEnought();
		Gui.mCoins.onHide += onCoinsHide;
		Gui.ShowPopup( Gui.mCoins );
	}
	
	//-------------------------------------------------------------------------

	private void onCoinsHide()
	{
		// The handler unsubscribes itself, so the next user of Gui.mCoins starts without this one.
		Gui.mCoins.onHide -= onCoinsHide;
		Gui.HidePopup( Gui.mCoins );
	}
	
	//-------------------------------------------------------------------------

	public void Showing()
	{
		// The scale grows by 5 per second, so from 0.01 it reaches 1 in about 0.2 seconds and then
		// locks there.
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
		// Hiding shrinks at the same rate and stops at 0.01 rather than zero before SetHided.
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
		// The scale is reset after base.Show, so each opening grows from 0.01 and each closing
		// shrinks from 1.
		mScale = 0.01f;
	}

	public override void Hide()
	{
		base.Hide();
		mScale = 1.0f;
	}
	
	//-------------------------------------------------------------------------
}
