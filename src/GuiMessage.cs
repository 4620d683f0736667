/*
 * A centered modal dialog with a text, an Ok button and a Cancel button. SetText shows both
 * buttons; SetInfo hides Cancel in both drawing and input handling. Callers use the public
 * buttons, and can store values in mIndex and mValue. Show and Hide run a 0.2-second scale
 * animation about Gui.mCenter.
 */
using UnityEngine;

public class GuiMessage : GuiWindow
{
	GuiPopup mPopup;
	GuiText mText;

	/// <summary>
	/// When true, the Cancel button is neither drawn nor clickable.
	/// </summary>
	bool mInfo;

	public GuiButton mButtonOk;
	public GuiButton mButtonCancel;

	public int mIndex;
	public int mValue;

	float mScale = 1;

	public GuiMessage()
	{
		SetPosition( 500, 260, EAlign.Center );
		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );

		mText = new GuiText( Content.mFontMedium, TextAnchor.MiddleCenter, 460, 200, Content.mColorText, string.Empty );
		mText.SetPosition( mRect, 0, -50, EAlign.Center );

		mButtonOk = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonOk.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonOk.AddIcon( Content.mTextureMainMenu, 57, 0, -6, EAlign.Center );

		mButtonCancel = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonCancel.SetPosition( mRect, -20, -24, EAlign.RightDown );
		mButtonCancel.AddIcon( Content.mTextureMainMenu, 101, 0, -6, EAlign.Center );
	}

	public void SetText( string message )
	{
		mInfo = false;
		mText.SetText( message );
	}

	public void SetInfo( string message )
	{
		mInfo = true;
		mText.SetText( message );
	}

	public override void Render()
	{
		// Input is only processed while Gui routes input to this dialog.
		if( Gui.mInput == this ) Input( GuiInput.mPosition );

		Matrix4x4 oldMatrix = GUI.matrix;

		switch( mWindowState )
		{
			case EWindowState.Hide: Hiding(); break;
			case EWindowState.Show: Showing(); break;
		}

		GUI.BeginGroup( mRect );

		mPopup.Render();
		mText.Render();

		mButtonOk.Render();
		if( !mInfo ) mButtonCancel.Render();

		GUI.EndGroup();
		GUI.matrix = oldMatrix;
	}

	public override void Input( Vector2 input )
	{
		if( mWindowState != EWindowState.Normal ) return;
		// Converts screen input into the dialog's local space, since the buttons are placed
		// relative to mRect and drawn inside BeginGroup.
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButtonOk.Input( input );
		if( !mInfo ) mButtonCancel.Input( input );
	}

	public void Showing()
	{
		mScale += Gui.mDeltaTime * 5;
		if( mScale >= 1 )
		{
			SetShowed();
			mScale = 1;
		}
		GUIUtility.ScaleAroundPivot( new Vector2( mScale, mScale ), Gui.mCenter );
	}

	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5;
		if( mScale <= 0.01F )
		{
			SetHided();
			mScale = 0.01F;
		}
		GUIUtility.ScaleAroundPivot( new Vector2( mScale, mScale ), Gui.mCenter );
	}

	public override void Show()
	{
		base.Show();
		mScale = 0.01F;
	}

	public override void Hide()
	{
		base.Hide();
		mScale = 1;
	}
}
