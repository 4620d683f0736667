/*
 * Shows a popup listing what a new level unlocks. ShowPlayer lists engine, chassis and wheel parts
 * whose level equals the player's level. ShowWorkshop lists career items matching the workshop
 * level. Both fill mItems and go through ShowPopup, which sets the title layout and hands the
 * window to Gui. mWorkshop tells callers which of the two the popup is showing.
 */
using UnityEngine;

public class GuiLevel : GuiWindow
{
	GuiPopup mPopup;
	GuiText mTitle;
	GuiText mInfo;

	public GuiList mItems;
	public GuiButton mButtonOk;

	/// <summary>
	/// Set by ShowPlayer and ShowWorkshop.
	/// </summary>
	public bool mWorkshop = false;

	float mScale = 1;

	public GuiLevel()
	{
		SetPosition( 600, 360, EAlign.Center );

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );

		mTitle = new GuiText( Content.mFontMedium, TextAnchor.UpperCenter, 0, 20, ( int )mRect.width, 70, Content.mColorText, string.Empty );
		mInfo = new GuiText( Content.mFontSmall, TextAnchor.UpperCenter, 0, 90, ( int )mRect.width, 40, Content.mColorText, string.Empty );

		mItems = new GuiList( false, 20, 120, ( int )mRect.width - 40, 126, 206 );
		mItems.SetCentered();

		mButtonOk = new GuiButton( Content.mTextureMainMenu, 31, 56 );
		mButtonOk.SetPosition( mRect, 20, -24, EAlign.LeftDown );
		mButtonOk.AddIcon( Content.mTextureMainMenu, 57, 0, -6, EAlign.Center );
	}

	public void ShowPlayer()
	{
		mWorkshop = false;

		mTitle.SetText( Localization.Get( ETranslate.CongratulationsPlayer, Player.mLevel ) );
		mInfo.SetText( Localization.Get( ETranslate.AvailableNewParts ) );

		// Clearing first means repeated level-ups never keep entries from the previous popup.
		mItems.Clear();

		foreach( Part part in Part.mEngine )
			if( part.mLevel == Player.mLevel )
				mItems.Add( new GuiLevelItem( mItems, Content.mTextureParts, part.mIcon, part ) );

		foreach( Part part in Part.mChassis )
			if( part.mLevel == Player.mLevel )
				mItems.Add( new GuiLevelItem( mItems, Content.mTextureParts, part.mIcon, part ) );

		foreach( Part part in Part.mWheel )
			if( part.mLevel == Player.mLevel )
				mItems.Add( new GuiLevelItem( mItems, Content.mTextureParts, part.mIcon, part ) );

		ShowPopup();
	}

	public void ShowWorkshop()
	{
		mWorkshop = true;

		mTitle.SetText( Localization.Get( ETranslate.CongratulationsWorkshop, Player.mWorkshopLevel ) );
		mInfo.SetText( Localization.Get( ETranslate.AvailableNewItems ) );

		mItems.Clear();

		foreach( Career career in Career.mList )
			if( career.mLevel == Player.mWorkshopLevel )
				mItems.Add( new GuiLevelItem( mItems, Content.mTextureShop, career.mIcon, career ) );

		ShowPopup();
	}

	public void ShowPopup()
	{
		// With nothing unlocked, the title is moved to the middle of the window and the info line
		// is blanked, so only the congratulation shows.
		if( mItems.mList.Count == 0 )
		{
			mTitle.SetPosition( mRect, 0, -40, EAlign.Center );
			mTitle.mAnchor = TextAnchor.MiddleCenter;
			mInfo.SetText( string.Empty );
		}
		else
		{
			// Restores the top layout, since an earlier empty popup may have moved the title.
			mTitle.SetPosition( 0, 20 );
			mTitle.mAnchor = TextAnchor.UpperCenter;
		}

		Gui.ShowPopup( this );
	}

	public override void Render()
	{
		// Input is only taken while Gui routes input to this window.
		if( Gui.mInput == this ) Input( GuiInput.mPosition );

		Matrix4x4 oldMatrix = GUI.matrix;

		switch( mWindowState )
		{
			case EWindowState.Hide: Hiding(); break;
			case EWindowState.Show: Showing(); break;
		}

		// Children are drawn inside the group, so their positions are relative to mRect.
		GUI.BeginGroup( mRect );

		mPopup.Render();
		mTitle.Render();
		mInfo.Render();
		mItems.Render();
		mButtonOk.Render();

		GUI.EndGroup();
		GUI.matrix = oldMatrix;
	}

	public override void Input( Vector2 input )
	{
		// Clicks are ignored while the window is scaling in or out.
		if( mWindowState != EWindowState.Normal ) return;
		// Converts screen input into the window's local space, to match the coordinates children
		// are drawn in inside BeginGroup.
		input.x -= mRect.x;
		input.y -= mRect.y;

		mItems.Input( input );
		mButtonOk.Input( input );
	}

	public void Showing()
	{
		// The scale grows by 5 per second, so the pop-in takes about 0.2 seconds before the window
		// is marked shown.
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
		Sound.mPopup.Play();
	}

	public override void Hide()
	{
		base.Hide();
		mScale = 1;
	}

	public override void SetHided()
	{
		base.SetHided();
		// Once the hide animation finishes, Gui.HidePopupInfo is also called, so any popup info
		// closes together with this window.
		Gui.HidePopupInfo();
	}
}
