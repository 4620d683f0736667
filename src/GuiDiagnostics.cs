/*
 * Runs an animated diagnosis over the units in mUnits, one unit per mStep seconds, showing the
 * results as a ten-row list that scrolls upward. Start must run after mUnits is filled and before
 * the first Render. Each Render frame does three things: it runs the pop-in or pop-out scale,
 * advances the timer, and draws. Each unit is marked diagnosed on the shared Car and Unit state,
 * then its row is colored by status. After the last unit, a completion text replaces the list and
 * onFinish is raised once half a second has passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiDiagnostics : GuiWindow
{
	/// <summary>
	/// Switches Render from stepping through units to counting down to onFinish, and from drawing
	/// the rows to drawing mCompletedText.
	/// </summary>
	bool mCompleted = false;

	GuiPopup mPopup;
	/// <summary>
	/// Row 9 is always the unit currently being diagnosed; rows 0 to 8 hold earlier results, with
	/// the newest at the bottom.
	/// </summary>
	GuiText[] mNames = new GuiText[ 10 ];
	GuiText[] mValues = new GuiText[ 10 ];
	GuiText mCompletedText;

	/// <summary>
	/// Seconds per unit, so a run of 50 units takes about one second.
	/// </summary>
	float mStep = 0.02F;
	/// <summary>
	/// Time accumulated since the last step; in the completed state it counts toward the 0.5 second
	/// delay.
	/// </summary>
	float mProgress = 0;
	float mScale = 1;
	int mIndex = 0;

	public List<Unit> mUnits = new List<Unit>();

	public event EventItem onFinish;

	public GuiDiagnostics()
	{
		SetPosition( 600, 230, EAlign.Center );
		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup( EPopup.Full, Content.mTextureMainMenu, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height );
		mPopup.SetColor( new Color( 1, 1, 1, 0.75F ) );

		for( int i = 0; i < 10; ++i )
		{
			mNames[ i ] = new GuiText( Content.mFontSmall, TextAnchor.UpperLeft, 300, 28, Content.mColorText, string.Empty );
			// Rows are 20 pixels apart, so row 0 sits at y 10 and row 9 at y 190, inside the
			// 230-high window.
			mNames[ i ].SetPosition( mRect, 10, i * 20 + 10, EAlign.LeftUp );

			mValues[ i ] = new GuiText( Content.mFontSmall, TextAnchor.UpperRight, 60, 28, Content.mColorText, string.Empty );
			mValues[ i ].SetPosition( mRect, -10, i * 20 + 10, EAlign.RightUp );
		}

		mCompletedText = new GuiText( Content.mFontBig, TextAnchor.MiddleCenter, ( int )mRect.width, ( int )mRect.height, Content.mColorText, Localization.Get( ETranslate.CarDiagnosed ) );
	}

	public void Start()
	{
		mIndex = 0;
		mProgress = 0;
		mCompleted = false;

		// Indexes mUnits[0], so the list must hold at least one unit before Start is called.
		mNames[ 9 ].SetText( Localization.Get( mUnits[ 0 ].mService.mData.mPart.mTranslate ) );
	}

	public override void Render()
	{
		Input( GuiInput.mPosition );

		// Showing and Hiding change GUI.matrix through ScaleAroundPivot, so the matrix is saved
		// here and restored at the end of Render.
		Matrix4x4 oldMatrix = GUI.matrix;

		switch( mWindowState )
		{
			case EWindowState.Hide: Hiding(); break;
			case EWindowState.Show: Showing(); break;
		}

		GUI.BeginGroup( mRect );

		if( mCompleted )
		{
			mProgress += Gui.mDeltaTime;
			// The check repeats every frame after 0.5 seconds, so onFinish is raised on each of
			// those frames until the handler hides or stops this window.
			if( mProgress >= 0.5F && onFinish != null ) onFinish();
		}
		else
		{
			mProgress += Gui.mDeltaTime;
			// At most one unit is diagnosed per frame. At about 60 fps (delta 0.0167), the first
			// frame reaches 0.0167 and does nothing, and the second reaches 0.0333, diagnoses one
			// unit and keeps 0.0133.
			if( mProgress >= mStep )
			{
				// Subtracting the step rather than zeroing keeps the leftover time, so the pace
				// does not drift with frame timing.
				mProgress -= mStep;
				Car.mUnitsDiagnostics--;
				mUnits[ mIndex ].SetDiagnosed();

				switch( mUnits[ mIndex ].mStatusType )
				{
					// A status other than these three leaves the row with the color it already
					// had.
					case EUnitStatus.Green: mNames[ 9 ].mColor = mValues[ 9 ].mColor = Content.mColorUnitGreen; break;
					case EUnitStatus.Yellow: mNames[ 9 ].mColor = mValues[ 9 ].mColor = Content.mColorUnitYellow; break;
					case EUnitStatus.Red: mNames[ 9 ].mColor = mValues[ 9 ].mColor = Content.mColorUnitRed; break;
				}
				mValues[ 9 ].SetText( "%" + mUnits[ mIndex ].mStatus );

				// Move runs before mIndex advances, so the finished result scrolls up into row 8
				// and row 9 is freed for the next unit's name.
				if( mIndex < mUnits.Count - 1 )
				{
					Move();
					mIndex++;
					mNames[ 9 ].SetText( Localization.Get( mUnits[ mIndex ].mService.mData.mPart.mTranslate ) );

					// Playing only when the sound is idle keeps rapid steps from restarting it on
					// every unit.
					if( !Sound.mDiagnostics.isPlaying )
						Sound.mDiagnostics.Play();
				}
				else
				{
					// Resetting the timer makes the 0.5 second finish delay start from the moment
					// the last unit was diagnosed.
					mProgress = 0;
					mCompleted = true;
					Player.SetDiagnosed( mUnits.Count );
				}
			}
		}

		mPopup.Render();

		if( mCompleted )
		{
			mCompletedText.Render();
		}
		else
		{
			for( int i = 0; i < 10; ++i )
			{
				mNames[ i ].Render();
				mValues[ i ].Render();
			}
		}

		GUI.EndGroup();
		GUI.matrix = oldMatrix;
	}

	/// <summary>
	/// Copies each row's text and color one row up, which drops row 0. Row 9 is then cleared to the
	/// normal color.
	/// </summary>
	void Move()
	{
		for( int i = 1; i < 10; ++i )
		{
			mNames[ i - 1 ].mText = mNames[ i ].mText;
			mValues[ i - 1 ].mText = mValues[ i ].mText;

			mNames[ i - 1 ].mColor = mValues[ i - 1 ].mColor = mNames[ i ].mColor;
		}
		mNames[ 9 ].mText = mValues[ 9 ].mText = string.Empty;
		mNames[ 9 ].mColor = mValues[ 9 ].mColor = Content.mColorUnitNormal;
	}

	public void Showing()
	{
		// The scale grows by 5 per second, so a pop-in from 0.01 to 1 takes about 0.2 seconds; it
		// is clamped at 1 once the window is marked shown.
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
		// Show and Hide set the scale where the matching animation begins.
		mScale = 0.01F;
	}

	public override void Hide()
	{
		base.Hide();
		mScale = 1;
	}
}
