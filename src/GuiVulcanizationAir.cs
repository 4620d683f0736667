/*
 * A pressure gauge for inflating a tyre. Holding the plus button raises mAngle by 50 per second,
 * and holding minus lowers it by 100 per second. The value is clamped to 0..260, and the needle is
 * drawn at mAngleBase + mAngle. Releasing either button checks the angle; a value strictly between
 * 155 and 175 reports AirDone and hides the gauge.
 */
using UnityEngine;

public class GuiVulcanizationAir : GuiWindow
{
	private GuiImage mBar;
	private GuiImage mDirection;
	public GuiButton mButtonPlus;
	public GuiButton mButtonMinus;
	private float mAngle;
	private bool mPlus;
	private bool mMinus;
	/// <summary>
	/// Offsets the needle rotation, so the clamped range 0..260 draws from -130 to 130.
	/// </summary>
	private float mAngleBase = -130;

	public GuiVulcanizationAir()
	{
		SetPosition(400, 200, EAlign.Center);
		mBar = new GuiImage(Content.mTextureMainMenu, 70);
		mBar.SetPosition(mRect, 0, 0, EAlign.Center);
		mDirection = new GuiImage(Content.mTextureMainMenu, 71);
		mDirection.SetPosition(mRect, 0, 0, EAlign.Center);
		mButtonPlus = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonPlus.SetPosition(mRect, (int)(mBar.GetWidth() * 0.5f + mButtonPlus.GetWidth() + 10), -6, EAlign.Center);
		mButtonPlus.AddIcon(Content.mTextureMainMenu, 55, 0, -6, EAlign.Center);
		mButtonPlus.onDown += onDownPlus;
		mButtonPlus.onUp += onUpPlus;
		mButtonMinus = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonMinus.SetPosition(mRect, -(int)(mBar.GetWidth() * 0.5f + mButtonMinus.GetWidth() + 10), -6, EAlign.Center);
		mButtonMinus.AddIcon(Content.mTextureMainMenu, 54, 0, -6, EAlign.Center);
		mButtonMinus.onDown += onDownMinus;
		mButtonMinus.onUp += onUpMinus;
	}

	public override void Render()
	{
		if (Gui.mInput == null)
		{
			// When Gui.mInput is null, the gauge feeds itself the current pointer position every
			// frame.
			Input(GuiInput.mPosition);
		}
		if (mWindowState != EWindowState.Normal)
		{
			return;
		}
		if (mPlus)
		{
			// Plus wins when both buttons are flagged as held.
			ChangeAngle(Gui.mDeltaTime * 50);
		}
		else if (mMinus)
		{
			ChangeAngle(-Gui.mDeltaTime * 100);
		}
		GUI.BeginGroup(mRect);
		mBar.Render();
		mButtonPlus.Render();
		mButtonMinus.Render();
		GUI.EndGroup();
		// The needle is drawn outside the group, rotated around mRect.
		mDirection.Render(mRect, mAngleBase + mAngle);
	}

	public override void ShowSilent()
	{
		base.SetShowed();
		// Clears the angle and both held flags, so a hold from an earlier session cannot keep
		// moving the needle.
		mAngle = 0;
		mPlus = false;
		mMinus = false;
	}

	private void ChangeAngle(float angle)
	{
		mAngle += angle;
		// Example: 250 plus 50 × 0.4 would give 270, which is clamped to 260.
		mAngle = Mathf.Clamp(mAngle, 0, 260);
		if (!Sound.mVulcanizationAir.isPlaying)
		{
			Sound.mVulcanizationAir.Play();
		}
	}

	private void CheckAngle()
	{
		// Example: 160 succeeds, while exactly 175 does not.
		if (mAngle > 155 && mAngle < 175)
		{
			Player.mVulcanization.AirDone();
			SetHided();
		}
	}

	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal)
		{
			return;
		}
		input.x -= mRect.x;
		input.y -= mRect.y;
		mButtonPlus.Input(input);
		mButtonMinus.Input(input);
	}

	private void onDownPlus(GuiButton sender, object tag)
	{
		mPlus = true;
	}

	private void onUpPlus(GuiButton sender, object tag)
	{
		mPlus = false;
		CheckAngle();
	}

	private void onDownMinus(GuiButton sender, object tag)
	{
		mMinus = true;
	}

	private void onUpMinus(GuiButton sender, object tag)
	{
		mMinus = false;
		CheckAngle();
	}
}
