/*
 * A small confirmation popup that shows one unit's part icon on a panel tinted by the unit's
 * status, with an info text and OK and Cancel buttons. The caller fills it with Set and subscribes
 * to the public buttons, then reads mUnit when OK is pressed. Show and Hide animate its scale, and
 * input is accepted only while it is fully shown.
 */
using UnityEngine;

public class GuiDetachedFirst : GuiWindow
{
	private GuiPopup mPopup;
	private GuiImage mPanel;
	private GuiImage mIcon;
	private GuiText mInfo;
	public GuiButton mButtonOk;
	public GuiButton mButtonCancel;

	public Unit mUnit;

	private float mScale = 1f;

	public GuiDetachedFirst()
	{
		SetPosition( 360, 320, EAlign.Center );

		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );

		mPanel = new GuiImage( Content.mTextureMainMenu, 113 );
		mPanel.SetPosition( mRect, 0, 20, EAlign.Up );

		mIcon = new GuiImage();

		mInfo = new GuiText( Content.mFontSmall, TextAnchor.UpperCenter, 0, 0, (int)mRect.width - 32, 60, Content.mColorText, Localization.Get( ETranslate.DISMANTLE_PART_FIRST ) );
		mInfo.SetPosition( 16 , mPanel.GetDown() + 8 );

		mButtonOk = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonOk.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonOk.AddIcon( Content.mTextureMainMenu, 45, 0, -6, EAlign.Center );

		mButtonCancel = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonCancel.SetPosition( mRect, -20, -24, EAlign.RightDown );
		mButtonCancel.AddIcon( Content.mTextureMainMenu, 101, 0, -6, EAlign.Center );
	}

	public void Set( Unit unit )
	{
		mUnit = unit;

		// The icon is re-centred on the panel each time a unit is set.
		mIcon.SetData( Content.mTextureParts, mUnit.mService.mData.mPart.mIcon, 0f, 0f );
		mIcon.SetPosition( mPanel, 0, 0, EAlign.Center );
		mPanel.SetColor( GuiDetached.GetColor( mUnit, true ) );
	}

	public override void Render()
	{
		// Polls input every frame without checking GUI focus; Input itself ignores it until the
		// window is fully shown.
		Input( GuiInput.mPosition );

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
		mPanel.Render();
		mIcon.Render();
		mInfo.Render();
		mButtonOk.Render();
		mButtonCancel.Render();

		GUI.EndGroup();

		GUI.matrix = matrix;
	}

	public override void Input( Vector2 input )
	{
		if( mWindowState != EWindowState.Normal )
			return;

		input.x -= mRect.x;
		input.y -= mRect.y;

		mButtonOk.Input( input );
		mButtonCancel.Input( input );
	}

	public void Showing()
	{
		// Grows by 5 per second and stops at 1, about 0.2 s from the 0.01 that Show sets.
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

		if( mScale <= 0.01f )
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
		mScale = 1f;
	}
}
