/*
 * A side panel that slides in from the right screen edge while a car is serviced. It offers back
 * or resignation, diagnostics and detached-units buttons, and it also forwards input to several
 * unit windows and draws them. SetService and EndService only start the slide through ShowSilent
 * and HideSilent. Render then advances the slide each frame with Showing and Hiding, which move
 * mRect.x at 500 pixels per second until SetShowed or SetHided pins it. Diagnostics and
 * resignation borrow the shared Gui.mCoins and Gui.mMessage popups: handlers are added on show and
 * removed on hide, so later users of those popups don't trigger this panel's actions.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// GuiCar
//-----------------------------------------------------------------------------

public class GuiCar : GuiWindow
{
	GuiPopup			mPopup;
	public GuiButton 	mButtonBack;
	public GuiButton	mButtonResignation;
	public	GuiButton	mButtonDiagnostics;
	public GuiButton	mButtonDetached;
	public GuiUnit		mUnit;
	public GuiUnitRepair	mUnitRepair;
	public	GuiDetached		mDetached;
	public GuiVulcanization	mVulcanization;
	public GuiVulcanizationAir	mVulcanizationAir;
	public GuiScrew				mScrew;
	public bool		mDisableDiagnostic;
	public bool		mDisableDetached;
	
	//-------------------------------------------------------------------------
	
	public GuiCar()
	{
		// The panel starts hidden: SetHided places it just past the right screen edge and disables
		// it.
		SetPosition( 0, 20, 98, 300, EAlign.Right );
		SetHided();
		
		mPopup = new GuiPopup( EPopup.Vertical, Content.mTextureMainMenu, new int[]{ 91, 89, 90 }, mRect.width, mRect.height );

		mUnit 				= new GuiUnit();
		mUnitRepair 		= new GuiUnitRepair();
		mDetached			= new GuiDetached();
		mVulcanization 		= new GuiVulcanization();
		mVulcanizationAir 	= new GuiVulcanizationAir();
		mScrew 				= new GuiScrew();
		
		mButtonBack = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		// Back and resignation share one slot, a button height plus 6 above center, and Car.mPlace
		// decides which of the two is live.
		mButtonBack.SetPosition( mRect, 4, -mButtonBack.GetHeight() -6, EAlign.Center );
		mButtonBack.AddIcon( Content.mTextureMainMenu, 42, 0, -6, EAlign.Center );
		mButtonBack.onClick += onClickBack;
		
		mButtonResignation = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonResignation.SetPosition( mRect, 4, -mButtonResignation.GetHeight() -6, EAlign.Center );
		mButtonResignation.AddIcon( Content.mTextureMainMenu, 101, 0, -6, EAlign.Center );
		mButtonResignation.onClick += onClickResignation;
		
		
		mButtonDiagnostics = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		// Diagnostics sits at the vertical center and detached sits a button height plus 6 below
		// it, giving a column of three evenly spaced slots.
		mButtonDiagnostics.SetPosition( mRect, 4, 0, EAlign.Center );
		mButtonDiagnostics.AddIcon( Content.mTextureMainMenu, 40, 0, -6, EAlign.Center );
		mButtonDiagnostics.onClick += onClickDiagnostics;
		
		mButtonDetached = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonDetached.SetPosition( mRect, 4, mButtonDetached.GetHeight() +6, EAlign.Center );
		mButtonDetached.AddIcon( Content.mTextureMainMenu, 52, 0, -6, EAlign.Center );
		mButtonDetached.onClick += onClickDetached;
		
	}
	
	//-------------------------------------------------------------------------

	public void SetService( Service service )
	{
		ShowSilent();
	}
	
	public void EndService()
	{
		HideSilent();
	}
	
	//-------------------------------------------------------------------------
	
	public override void Input( Vector2 input )
	{
		// Clicks count only when the panel is fully shown; while it slides or is disabled, all
		// input is ignored.
		if( mWindowState != EWindowState.Normal )
			return;
		
		// The unit windows receive screen coordinates, so they get the input before it is made
		// local.
		mUnit.Input( input );
		mUnitRepair.Input( input );
		mVulcanization.Input( input );
		mVulcanizationAir.Input( input );
		
		// The buttons are positioned relative to mRect and drawn inside GUI.BeginGroup, so their
		// input must be in panel-local coordinates.
		input.x -= mRect.x;
		input.y -= mRect.y;

		if( Car.mPlace != ECarPlace.Service )
		{	
			mButtonBack.Input( input );
		}
		else
		{
			mButtonResignation.Input( input );
		}
		
		// Diagnostics is clickable only when it isn't disabled and the car has units to diagnose;
		// Render draws it in the inactive color under the opposite condition.
		if( !mDisableDiagnostic && Car.mUnitsDiagnostics != 0 )
			mButtonDiagnostics.Input( input );
		
		if( !mDisableDetached && Car.mUnitsDetached != 0 )
			mButtonDetached.Input( input );
	}
	
	//-------------------------------------------------------------------------
	
	public override void Render()
	{
		// A disabled panel draws nothing, but the Hide state keeps drawing so the slide-out stays
		// visible.
		if( mWindowState == EWindowState.Disabled )
			return;

		switch( mWindowState )
		{
		case EWindowState.Hide:	Hiding(); break;
		case EWindowState.Show:	Showing(); break;
		}
		
		GUI.BeginGroup( mRect );
		
		mPopup.Render();

		if( Car.mPlace != ECarPlace.Service )
		{	
			mButtonBack.Render();
		}
		else
		{	
			mButtonResignation.Render();
		}
		
		if( !mDisableDiagnostic && Car.mUnitsDiagnostics != 0 )
			mButtonDiagnostics.Render();
		else
			mButtonDiagnostics.Render( Content.mColorInactive );
		
		if( !mDisableDetached && Car.mUnitsDetached != 0 )
			mButtonDetached.Render();
		else
			mButtonDetached.Render( Content.mColorInactive );
			
		GUI.EndGroup();

		// bubble
		mUnit.Render();

		mUnitRepair.Render();

		mVulcanization.Render();
		mVulcanizationAir.Render();

		// popup
		mScrew.Render();
	}

	//-------------------------------------------------------------------------
	
	private void onClickBack( GuiButton sender, object tag )
	{
		Player.mCar.ShowBack();
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickDetached( GuiButton sender, object tag )
	{
		ShowDetached();
		if( Gui.mTutorial.mActive )
			Gui.mTutorial.SetNext( "Detached" );
	}
	
	public void ShowDetached()
	{
		// Whether the button or outside code calls it, nothing opens when no units are detached.
		if( Car.mUnitsDetached == 0 )
			return;
		
		mDetached.Refresh();
		
		Gui.ShowPopup( mDetached );
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickDiagnostics( GuiButton sender, object tag )
	{
		// With no group selected the full-car price is used, otherwise the group price.
		// Gui.mCoins.Set stores that price in mCount, and onDiagnosticsCoins later reads it back
		// to charge the player.
		if( Car.mSelectedGroup == null )
		{
			Gui.mCoins.Set( Player.mCoinsCarDiagnosticsFull );
			Gui.mCoins.SetText( Localization.Get( ETranslate.CarDiagnosticFull, Player.mCoinsCarDiagnosticsFull ) );
		}
		else
		{
			Gui.mCoins.Set( Player.mCoinsCarDiagnosticsGroup );
			Gui.mCoins.SetText( Localization.Get( ETranslate.CarDiagnosticGroup, Player.mCoinsCarDiagnosticsGroup ) );
		}

		DiagnosticsShow();
	}

	private void onDiagnosticsCoins()
	{
		// Handlers are removed before charging, so a repeat event from the shared popup can't
		// charge twice. GuiCoins raises onCoins only when Player.mCoins covers mCount.
		DiagnosticsHide();

		Player.SetCoins( -Gui.mCoins.mCount );
		Player.mCar.Diagnostics();
	}

	private void onDiagnosticsHide()
	{
		DiagnosticsHide();
	}
	
	private void DiagnosticsShow()
	{
		// Subscriptions on the shared coins popup must be paired with DiagnosticsHide. Both the
		// pay path and the cancel path go through it.
		Gui.mCoins.onCoins += onDiagnosticsCoins;
		Gui.mCoins.onHide += onDiagnosticsHide;
		Gui.ShowPopup( Gui.mCoins );
	}

	private void DiagnosticsHide()
	{
		Gui.mCoins.onCoins -= onDiagnosticsCoins;
		Gui.mCoins.onHide -= onDiagnosticsHide;
		Gui.HidePopup( Gui.mCoins );
	}

	//-------------------------------------------------------------------------

	private void onClickResignation( GuiButton sender, object tag )
	{
		ResignationShow();
	}

	//-------------------------------------------------------------------------
	
	private void onClickResignationOk( GuiButton button, object tag )
	{
		Player.mCar.ServiceResignation();
		
		ResignationHide();
	}
	
	//-------------------------------------------------------------------------
	
	private void onClickResignationCancel( GuiButton button, object tag )
	{
		ResignationHide();
	}

	//-------------------------------------------------------------------------

	private void ResignationShow()
	{
		Gui.mMessage.SetText( Localization.Get( ETranslate.Resignation ) );
		// As with diagnostics, these handlers live on the shared message box only until
		// ResignationHide removes them on Ok or Cancel.
		Gui.mMessage.mButtonOk.onClick += onClickResignationOk;
		Gui.mMessage.mButtonCancel.onClick += onClickResignationCancel;
		Gui.ShowMessage();
	}
	
	//-------------------------------------------------------------------------

	private void ResignationHide()
	{
		Gui.mMessage.mButtonOk.onClick -= onClickResignationOk;
		Gui.mMessage.mButtonCancel.onClick -= onClickResignationCancel;
		Gui.HideMessage();
	}

	//-------------------------------------------------------------------------

	public void SetInput( bool input )
	{
		// Only the four own buttons are switched; the unit windows are not affected.
		mButtonBack.mInput = input;
		mButtonResignation.mInput = input;
		mButtonDiagnostics.mInput = input;
		mButtonDetached.mInput = input;
	}

	//-------------------------------------------------------------------------
	
	public void Showing()
	{
		// Moves left at 500 pixels per second. For example, with Gui.mWidth 1000 and width 98 it
		// stops at 902, where the right edges line up.
		mRect.x -= 500 * Gui.mDeltaTime;
		if( mRect.x <= Gui.mWidth - mRect.width )
		{
			SetShowed();
		}
	}
	
	public void Hiding()
	{
		// Moves right until it is fully off screen, then SetHided disables it.
		mRect.x += 500 * Gui.mDeltaTime;
		if( mRect.x > Gui.mWidth )
		{
			SetHided();
		}
	}

	public override void SetShowed()
	{
		// Snaps to the exact resting x, so any overshoot from the last frame's step is removed.
		mRect.x = Gui.mWidth - mRect.width;
		mWindowState = EWindowState.Normal;
	}
	
	public override void SetHided()
	{
		mRect.x = Gui.mWidth;
		mWindowState = EWindowState.Disabled;
		
	}

	//-------------------------------------------------------------------------
	
	
}
