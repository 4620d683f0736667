/*
 * Shows a popup window that announces a completed achievement. Show(achievement) fills the title
 * and info text from the achievement's localized strings and passes the window to Gui.ShowPopup.
 * Each Render forwards pointer input when this window holds Gui.mInput. While opening or closing
 * it scales around Gui.mCenter, draws its parts inside mRect, then restores GUI.matrix. Input
 * reaches the OK button only in the Normal state, and finishing the close also calls
 * Gui.HidePopupInfo.
 */
using UnityEngine;

public class GuiAchievement : GuiWindow
{
	private GuiPopup mPopup;
	private GuiText mCongratulations;
	GuiImage mIcon;
	private GuiText mTitle;
	private GuiText mInfo;
	public GuiButton mButtonOk;

	public Achievement mAchievement;

	private float mScale = 1f;

	public GuiAchievement()
	{
		SetPosition( 400, 360, EAlign.Center );

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );

		mCongratulations = new GuiText( Content.mFontMedium, TextAnchor.UpperCenter, 0, 20, (int)mRect.width, 70, Content.mColorText, Localization.Get(ETranslate.AchComplete) );

		mIcon = new GuiImage( Content.mTextureMainMenu, 138 );
		mIcon.SetPosition( mRect, 0, 70, EAlign.Up );

		mTitle = new GuiText( Content.mFontMedium, TextAnchor.UpperCenter, 0, 150, (int)mRect.width, 70, Content.mColorText, string.Empty );

		mInfo = new GuiText( Content.mFontSmall, TextAnchor.UpperCenter, 0, 190, (int)mRect.width, 80, Content.mColorText, string.Empty );

		mButtonOk = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonOk.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonOk.AddIcon( Content.mTextureMainMenu, 57, 0, -6, EAlign.Center );
	}

	public void Show( Achievement achievement )
	{
		mAchievement = achievement;

		mTitle.SetText( Localization.Get( achievement.mTitle ) );
		mInfo.SetText( Localization.Get( achievement.mInfo ) );

		Gui.ShowPopup( this );
	}

	public override void Render()
	{
		if( Gui.mInput == this )
		{
			Input( GuiInput.mPosition );
		}

		// Saved so the scale set by Showing or Hiding applies only to this window's drawing, and
		// restored after EndGroup.
		Matrix4x4 matrix = GUI.matrix;

		switch( mWindowState )
		{
		case EWindowState.Hide:
			Hiding();
			break;
		case EWindowState.Show:
			Showing();
			break;
		}

		GUI.BeginGroup( mRect );
		
		mPopup.Render();
		mCongratulations.Render();
		mTitle.Render();
		mIcon.Render();
		mInfo.Render();
		mButtonOk.Render();

		GUI.EndGroup();

		GUI.matrix = matrix;
	}

	public override void Input( Vector2 input )
	{
		if( mWindowState != EWindowState.Normal )
			return;

		// Child positions are relative to the group begun at mRect, so the pointer is shifted into
		// that space.
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButtonOk.Input( input );
	}

	public void Showing()
	{
		// At 5 per second, growing from 0.01 to 1 takes about 0.2 seconds before the scale is
		// clamped to 1.
		mScale += Gui.mDeltaTime * 5f;

		if( mScale >= 1f )
		{
			SetShowed();
			mScale = 1f;
		}

		GUIUtility.ScaleAroundPivot( new Vector2( mScale, mScale ), Gui.mCenter );
	}

	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5f;
		
		// Stops at 0.01, the same scale that Show starts from.
		if( mScale <= 0.01f )
		{
			SetHided();

			mScale = 0.01f;
		}

		GUIUtility.ScaleAroundPivot( new Vector2( mScale, mScale ), Gui.mCenter );
	}

	public override void Show ()
	{
		base.Show ();

		// The window starts nearly invisible so that Showing can grow it to full size.
		mScale = 0.01f;

		Sound.mPopup.Play();
	}

	public override void Hide ()
	{
		base.Hide ();
		
		mScale = 1f;
	}

	public override void SetHided ()
	{
		base.SetHided ();

		Gui.HidePopupInfo();
	}
}
