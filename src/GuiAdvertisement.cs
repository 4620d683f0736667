/*
 * Fills a parent window's area with a background, an explanatory text and one button that offers
 * to switch advertising off. Pressing the button opens the shared message box and attaches this
 * window's OK and Cancel handlers to it. Either answer detaches them again, and OK also leaves the
 * options screen and starts the purchase.
 */
using UnityEngine;

public class GuiAdvertisement : GuiWindow
{
	private GuiImage mBackground;
	private GuiText mText;
	private GuiButton mButton;

	public GuiAdvertisement( GuiWindow window )
	{
		SetPosition( 0, 0, (int)window.mRect.width, (int)window.mRect.height );

		mBackground = new GuiImage( Content.mTextureMainMenu, 17, 0f, 0f );
		// The background spans the full screen width and the screen height minus the main bar's
		// height.
		mBackground.SetSize( Gui.mWidth, Gui.mHeight - Gui.mMainHeight );

		mButton = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		// Centred in this window but shifted 100 pixels left, leaving room for the text that is
		// placed to its right.
		mButton.SetPosition( mRect, -100, 0, EAlign.Center );
		mButton.AddIcon( Content.mTextureMainMenu, 101, 0, -6, EAlign.Center );
		mButton.onClick += onClickOff;

		mText = new GuiText( Content.mFontMedium, TextAnchor.MiddleLeft, 300, 50, Content.mColorText, Localization.Get( ETranslate.AdvertisementOffInfo ) );
		// Positioned relative to the button rather than the window, so moving the button moves the
		// text with it.
		mText.SetPosition( mButton, 20, -4, EAlign.Left );
	}

	public override void Render ()
	{
		GUI.BeginGroup( mRect );

		mBackground.Render();

		mText.Render();

		mButton.Render();

		GUI.EndGroup();
	}
	
	public override void Input ( Vector2 input )
	{
		mButton.Input( input );
	}
	
	void onClickOff( GuiItem sender, object tag )
	{
		MessageShow();
	}
	
	/// <summary>
	/// Hiding first detaches the handlers before the options screen goes back and the purchase is
	/// requested.
	/// </summary>
	void onClickMessageOk( GuiButton button, object tag )
	{
		MessageHide();
		
		Gui.mOptions.Back();

		Payment.Buy( "AdMobOff" );
	}
	
	void onClickMessageCancel( GuiButton button, object tag )
	{
		MessageHide();
	}
	
	private void MessageShow()
	{	
		Gui.mMessage.SetText( Localization.Get( ETranslate.AdvertisementOff ) );
		Gui.mMessage.mButtonOk.onClick += onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick += onClickMessageCancel;
		Gui.ShowMessage();
	}
	
	/// <summary>
	/// The message box is shared, so the handlers are removed before hiding; otherwise a later,
	/// unrelated message would still trigger this window's purchase.
	/// </summary>
	private void MessageHide()
	{
		Gui.mMessage.mButtonOk.onClick -= onClickMessageOk;
		Gui.mMessage.mButtonCancel.onClick -= onClickMessageCancel;
		Gui.HideMessage();
	}
}
