/*
 * A slide-in side panel for one car unit, showing either a diagnostics button or the unit's
 * coloured status percentage, plus a detach button. Set binds the unit. A diagnostics click starts
 * a counter that Render advances each frame until it reaches the unit's mStatus, and then the car
 * marks the unit diagnosed. A detach click goes one of three ways: through the tutorial, a direct
 * detach, or a confirmation popup naming another unit to detach first. Showing and Hiding move the
 * panel horizontally at 500 units per second between x = -width and x = 0.
 */
using UnityEngine;

public class GuiUnit : GuiWindow
{
	private GuiPopup mPopup;
	private GuiText mStatus;
	public GuiButton mButtonDiagnostics;
	public GuiButton mButtonDetach;
	/// <summary>
	/// True while diagnostics runs; it blocks all input and draws the detach button in the inactive
	/// colour.
	/// </summary>
	private bool mDiagnosting;
	/// <summary>
	/// Diagnostics progress in percent, counted up from 0 until it reaches mUnit.mStatus.
	/// </summary>
	private float mProgress;
	private Unit mUnit;
	public GuiDetachedFirst mItemFirst;

	public GuiUnit()
	{
		SetPosition(0, 20, 98, 250, EAlign.Left);
		// Parks the panel off-screen at x = -width in the Disabled state; the popup below sizes
		// itself from mRect, so SetPosition must come first.
		SetHided();
		mPopup = new GuiPopup(EPopup.Vertical, Content.mTextureMainMenu, new int[]{ 88, 86, 87 }, mRect.width, mRect.height);
		mButtonDiagnostics = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonDiagnostics.SetPosition(mRect, -4, -(int)(mButtonDiagnostics.GetHeight() * 0.5f) - 6, EAlign.Center);
		mButtonDiagnostics.AddIcon(Content.mTextureMainMenu, 40, 0, -6, EAlign.Center);
		mButtonDiagnostics.onClick += onClickDiagnostics;
		mButtonDetach = new GuiButton(Content.mTextureMainMenu, 31, 56);
		// The two buttons sit half a button height plus 6 above and below the centre.
		mButtonDetach.SetPosition(mRect, -4, (int)(mButtonDetach.GetHeight() * 0.5f) + 6, EAlign.Center);
		mButtonDetach.AddIcon(Content.mTextureMainMenu, 45, 0, -6, EAlign.Center);
		mButtonDetach.onClick += onClickDetach;
		mStatus = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 78, 40, Color.gray, string.Empty);
		// The status text shares the diagnostics button's spot; Render draws only one of the two.
		mStatus.SetPosition(mButtonDiagnostics, 0, 0, EAlign.Center);
		mItemFirst = new GuiDetachedFirst();
		mItemFirst.mButtonOk.onClick += onClickItemFirstOk;
		mItemFirst.mButtonCancel.onClick += onClickItemFirstCancel;
	}

	public void Set(Unit unit)
	{
		// A null unit only hides the panel; the previous mUnit stays referenced.
		if (unit == null)
		{
			HideSilent();
			return;
		}
		ShowSilent();
		mUnit = unit;
		// For an undiagnosed unit (None), SetStatus would leave the colour untouched, so the text
		// is reset to 0 in gray here.
		if (mUnit.mStatusType != EUnitStatus.None)
		{
			SetStatus();
		}
		else
		{
			mStatus.SetPercent(0);
			mStatus.SetColor(Color.gray);
		}
		// Binding a unit cancels any diagnostics still running for the previous one.
		mDiagnosting = false;
	}

	public void SetBase()
	{
		mDiagnosting = false;
	}

	public void SetStatus()
	{
		// Needs mUnit set; the None case keeps whatever colour the text already has.
		mStatus.SetPercent(mUnit.mStatus);
		switch (mUnit.mStatusType)
		{
		case EUnitStatus.None:
			break;
		case EUnitStatus.Red:
			mStatus.SetColor(Color.red);
			break;
		case EUnitStatus.Yellow:
			mStatus.SetColor(Color.yellow);
			break;
		case EUnitStatus.Green:
			mStatus.SetColor(Color.green);
			break;
		}
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal)
		{
			return;
		}
		// Converts to panel-local coordinates, because the buttons are positioned relative to
		// mRect and drawn inside GUI.BeginGroup.
		input.x -= mRect.x;
		input.y -= mRect.y;
		if (mDiagnosting)
		{
			return;
		}
		// Matches Render, which shows the diagnostics button only while the unit is undiagnosed.
		if (mUnit.mStatusType == EUnitStatus.None)
		{
			mButtonDiagnostics.Input(input);
		}
		mButtonDetach.Input(input);
	}

	public override void Render()
	{
		if (mWindowState == EWindowState.Disabled)
		{
			return;
		}
		switch (mWindowState)
		{
		case EWindowState.Hide:
			Hiding();
			break;
		case EWindowState.Show:
			Showing();
			break;
		}
		if (mDiagnosting)
		{
			// Example: with a speed of 20 and a 0.05 s frame, progress grows by 1 per frame, so a
			// unit at 73 finishes on the frame progress reaches 73.
			mProgress += Gui.mDeltaTime * Player.mDiagnosingSpeed;
			if (mProgress >= mUnit.mStatus)
			{
				mDiagnosting = false;
				Player.mCar.SetDiagnosed(mUnit);
				SetStatus();
				if (Gui.mTutorial.mActive)
				{
					Gui.mTutorial.SetNext("UnitDiagnosed");
				}
			}
			else
			{
				mStatus.SetPercent(Mathf.FloorToInt(mProgress));
			}
		}
		// Hiding may have just called SetHided during this frame, so the state is checked again
		// before drawing.
		if (mWindowState == EWindowState.Disabled)
		{
			return;
		}
		GUI.BeginGroup(mRect);
		mPopup.Render();
		if (mDiagnosting)
		{
			mStatus.Render();
			mButtonDetach.Render(Content.mColorInactive);
		}
		else
		{
			if (mUnit.mStatusType == EUnitStatus.None)
			{
				mButtonDiagnostics.Render();
			}
			else
			{
				mStatus.Render();
			}
			mButtonDetach.Render();
		}
		GUI.EndGroup();
	}

	private void onClickDiagnostics(GuiButton button, object tag)
	{
		// Stops diagnostics from restarting on an already diagnosed unit.
		if (mUnit.mStatusType == EUnitStatus.None)
		{
			mDiagnosting = true;
			mProgress = 0;
			Sound.mDiagnostics.Play();
		}
	}

	private void onClickDetach(GuiButton button, object tag)
	{
		if (Gui.mTutorial.mActive)
		{
			// During the tutorial the car detaches directly, skipping both the mCanBeDetached
			// check and the screw check.
			Gui.mTutorial.SetNext("Detach");
			Player.mCar.DetachUnit();
		}
		else if (mUnit.mCanBeDetached)
		{
			Detach(mUnit);
		}
		else
		{
			// The unit has to wait for another one; the popup shows that unit, and OK detaches it.
			mItemFirst.Set(mUnit.GetFirstDetached());
			Gui.ShowPopup(mItemFirst);
		}
	}

	private void Detach(Unit unit)
	{
		// Called before mDetachByScrew is read, because that flag picks which car detach call
		// runs.
		unit.SetDetachedByScrew();
		if (unit.mDetachByScrew)
		{
			Player.mCar.UnitDetachByScrew();
		}
		else
		{
			Player.mCar.DetachUnit();
		}
	}

	private void onClickItemFirstOk(GuiButton button, object tag)
	{
		Gui.HidePopup(mItemFirst);
		// The car's detach calls take no unit, so the popup's unit is selected on the car first.
		Player.mCar.SelectUnit(mItemFirst.mUnit);
		Detach(mItemFirst.mUnit);
	}

	private void onClickItemFirstCancel(GuiButton button, object tag)
	{
		Gui.HidePopup(mItemFirst);
	}

	public void SetInput(bool input)
	{
		mButtonDiagnostics.mInput = input;
		mButtonDetach.mInput = input;
	}

	public void Showing()
	{
		// Snaps to exactly 0 through SetShowed once the panel overshoots.
		mRect.x += 500 * Gui.mDeltaTime;
		if (mRect.x >= 0)
		{
			SetShowed();
		}
	}

	public void Hiding()
	{
		mRect.x -= 500 * Gui.mDeltaTime;
		if (mRect.x <= -mRect.width)
		{
			SetHided();
		}
	}

	public override void SetShowed()
	{
		mRect.x = 0;
		mWindowState = EWindowState.Normal;
	}

	public override void SetHided()
	{
		mRect.x = -mRect.width;
		mWindowState = EWindowState.Disabled;
	}
}
