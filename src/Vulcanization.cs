/*
 * Runs the tire fitting minigame as a state machine in mState. The player drags in a circle to
 * turn the wheel 360 degrees one way, the tire fades out and back in, and a drag 360 degrees the
 * other way follows. The game then waits for AirDone from outside, slides the camera to the side
 * view, and has the player flick the wheel until the balancing angle is reached. Start caches
 * child transforms and disables the component, so Update runs only between Show and Hide.
 * Player.mVulcanizationSet picks the balancing length and whether the air step ends the process.
 */
using UnityEngine;

public class Vulcanization : MonoBehaviour
{
	/// <summary>
	/// True while a drag that began on a collider is in progress.
	/// </summary>
	bool mRotating = false;
	float mAngle = 0f;
	float mAngleProcess = 0f;
	float mRotation = 0f;
	float mRotationProcess = 0f;
	/// <summary>
	/// Degrees the wheel must spin in balancing; Show sets 1800 (five turns) or 900.
	/// </summary>
	float mBalancingAngle = 1800f;
	float mTime = 0f;
	int mState = 0; // 0 - start, 1 - tire in, 2 - tire out, 3 - tire in done, 4 - air in, 5 - done, 6 - balancing, 7 - full process done
	/// <summary>
	/// mCenter is WheelUp's screen position; mBegin and mEnd point from it to the pointer, and
	/// mDown is the pointer position at press.
	/// </summary>
	Vector3 mCenter;
	Vector2 mDown;
	Vector2 mBegin;
	Vector2 mEnd;
	/// <summary>
	/// The tire position and wheel rotation are captured once in Start and restored on every Show.
	/// </summary>
	Vector3 mTirePosition = new Vector3();
	Quaternion mWheelRotation;
	Vector3 mCameraPosition;
	Quaternion mCameraRotation;
	RaycastHit mHit = new RaycastHit();

	/// <summary>
	/// The two colors differ only in alpha, so lerping between them fades the tire out and in.
	/// </summary>
	public static Color mColorFrom = new Color(1f, 1f, 1f, 1f);
	public static Color mColorTo = new Color(1f, 1f, 1f, 0f);

	Transform PivotUp, PivotSide, WheelUp, WheelSide, Tire;
	Unit mUnit;

	void Awake()
	{
		// Registers in Awake so other code can reach this screen through Player.
		Player.mVulcanization = this;
	}

	// Use this for initialization
	void Start()
	{
		// Kept disabled until Show.
		enabled = false;

		// Connect units
		foreach(Transform t in gameObject.transform)
		{
			// Children are matched by name; PivotUp, PivotSide, WheelUp, WheelSide and a Tire
			// under WheelUp must all exist, since they are used right after.
			switch(t.name)
			{
			case "PivotUp":
				PivotUp = t;
				break;
			case "PivotSide":
				PivotSide = t;
				break;
			case "WheelUp":
				WheelUp = t;
				foreach(Transform d in t.transform)
				{
					if(d.name == "Tire")
						Tire = d;
				}
				break;
			case "WheelSide":
				WheelSide = t;
				break;
			}
		}

		WheelUp.gameObject.SetActive(false);
		WheelSide.gameObject.SetActive(false);

		mTirePosition = Tire.transform.localPosition;
		mWheelRotation = WheelUp.localRotation;
	}

	// Show screen
	public void Show(Unit unit)
	{
		mUnit = unit;

		enabled = true;

		// Set camera
		mCameraPosition = Camera.main.transform.position;
		Camera.main.transform.position = PivotUp.position;
		mCameraRotation = Camera.main.transform.rotation;
		Camera.main.transform.rotation = PivotUp.rotation;

		// Workshop
		Player.mWorkshop.gameObject.SetActive(true);

		// Reset
		WheelUp.gameObject.SetActive(true);
		WheelSide.gameObject.SetActive(false);
		mRotating = false;
		mAngle = 0f;
		mAngleProcess = 0f;
		mRotation = 0f;
		mRotationProcess = 0f;
		// Set 1 spins five full turns; any other value spins half as far.
		mBalancingAngle = (Player.mVulcanizationSet == 1) ? 1800f : 900f;
		mTime = 0f;
		mState = 0;

		// Reset model
		WheelSide.localEulerAngles = new Vector3(0f, 90f, 0f);
		// The model is put back to its Start pose so each session begins the same way.
		WheelUp.localRotation = mWheelRotation;
		Tire.transform.localPosition = mTirePosition;

		// GUI
		Gui.mCar.mVulcanization.ShowSilent();
		Gui.mCar.mVulcanization.SetInfo("0%");
		Gui.mCar.mVulcanization.ShowIcon(131);
		// Other car panels are blocked while this screen is up; Hide unblocks them.
		Gui.mCar.mDisableDiagnostic = true;
		Gui.mCar.mDisableDetached = true;

		if(!Player.mTutorialVulcanization)
			Gui.mTutorial.StartVulcanization();
	}

	// Hide screen
	public void Hide()
	{
		enabled = false;

		// Workshop
		Player.mWorkshop.gameObject.SetActive(false);
		WheelUp.gameObject.SetActive(false);
		WheelSide.gameObject.SetActive(false);

		// Restore camera
		Camera.main.transform.position = mCameraPosition;
		Camera.main.transform.rotation = mCameraRotation;

		GuiInput.Clear();

		// GUI
		Gui.mCar.mVulcanization.HideSilent();
		Gui.mCar.mVulcanizationAir.HideSilent();
		Gui.mCar.mDisableDiagnostic = false;
		Gui.mCar.mDisableDetached = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Control not available
		if(Gui.mInput != null)
			return;

		// States 1, 2 and 5 animate and return, so no input is taken; state 6 animates and then
		// reads input; 0, 3 and 4 go straight to input.
		switch(mState)
		{
		case 1:
			// Time is doubled, so each fade lasts half a second.
			mTime += Time.deltaTime * 2;
			Tire.renderer.material.color = Color.Lerp(mColorFrom, mColorTo, mTime);
			if(mTime >= 1.0f)
			{
				mState = 2;
				mTime = 0f;
			}
			return;
		case 2:
			mTime += Time.deltaTime * 2;
			Tire.renderer.material.color = Color.Lerp(mColorTo, mColorFrom, mTime);
			if(mTime >= 1.0f)
			{
				mState = 3;
				mTime = 0f;
				mAngle = 0f;
				Gui.mCar.mVulcanization.SetInfo("0%");
				Gui.mCar.mVulcanization.ShowIcon(132);

				if(Gui.mTutorial.mActive)
					Gui.mTutorial.SetNext("TireIn");
			}
			return;
		case 5:
			mTime += Time.deltaTime * 2f;
			// The camera slides in position only over half a second; its rotation stays as it was.
			Camera.main.transform.position = Vector3.Slerp(PivotUp.position, PivotSide.position, mTime);
			WheelUp.gameObject.SetActive(false);
			WheelSide.gameObject.SetActive(true);

			if(mTime >= 1f)
			{
				mState = 6;
				mTime = 0f;
				mAngle = 0f;
				Gui.mCar.mVulcanization.SetInfo("0%");
				Gui.mCar.mVulcanization.ShowIcon(133);

				if(Gui.mTutorial.mActive)
					Gui.mTutorial.SetNext("Balancing");
			}
			return;
		case 6:
			// Rotating
			if(mRotation > 0f)
			{
				if(!Sound.mVulcanizationBalansing.isPlaying)
					Sound.mVulcanizationBalansing.Play();

				// The spin speed drops by 40 degrees per second each second; from the cap of 400
				// the wheel coasts about 400²/(2·40) = 2000 degrees.
				mAngle += mRotation * Time.deltaTime;
				mRotation -= 40f * Time.deltaTime;

				if(mRotation < 0f)
					mRotation = 0f;

				WheelSide.localEulerAngles = new Vector3(-mAngle, 90f, 0f);

				// Finish
				if(mAngle >= mBalancingAngle)
				{
					if(Gui.mTutorial.mActive)
						Gui.mTutorial.SetNext("Balanced");

					Done();
				}
				else
					Gui.mCar.mVulcanization.SetInfo(((int)(mAngle * 100f / mBalancingAngle)).ToString() + "%");
			}
			break;
		}

		// Control
		if(GuiInput.mIsDown)
		{
			if(!mRotating)
			{
				Physics.Raycast(Camera.main.ScreenPointToRay(GuiInput.mPositionWorld), out mHit);

				if(mHit.collider != null)
				{
					// The wheel's screen center is the origin for the angle measured during the
					// drag.
					mCenter = Camera.main.WorldToScreenPoint(WheelUp.position);
					mBegin.x = GuiInput.mPositionWorld.x - mCenter.x;
					mBegin.y = GuiInput.mPositionWorld.y - mCenter.y;
					mDown = GuiInput.mPosition;
					mRotating = true;
					mRotationProcess = 0f;
				}
			}
			else
			{
				mEnd.x = GuiInput.mPositionWorld.x - mCenter.x;
				mEnd.y = GuiInput.mPositionWorld.y - mCenter.y;

				if(mState == 0)
				{
					// The z of the cross product gives the turn direction in screen space; state 0
					// accepts only clockwise motion, and backward motion adds nothing.
					if(Vector3.Cross(mBegin, mEnd).z <= 0f)
					{
						if(!Sound.mVulcanizationTire.isPlaying)
							Sound.mVulcanizationTire.Play();

						// The unsigned per-frame angle between the last and current pointer
						// vectors, 0 to 180 degrees.
						mAngleProcess = Vector2.Angle(mBegin, mEnd);
						WheelUp.Rotate(Vector3.right, mAngleProcess);
						// The tire slides 0.1 units along local x per full turn; state 3 slides it
						// back.
						Tire.Translate(mAngleProcess / 360f * 0.1f, 0, 0);
						mAngle += mAngleProcess;

						// Example: 350 degrees so far plus 15 this frame gives 365, which starts
						// the fade.
						if(mAngle >= 360f)
						{
							mState = 1;
							mTime = 0f;

							Gui.mCar.mVulcanization.SetInfo("");
							Gui.mCar.mVulcanization.HideIcon();
						}
						else
							Gui.mCar.mVulcanization.SetInfo(((int)(mAngle * 100f / 360f)).ToString() + "%");
					}
				}
				else if(mState == 3)
				{
					if(Vector3.Cross(mBegin, mEnd).z >= 0f)
					{
						if(!Sound.mVulcanizationTire.isPlaying)
							Sound.mVulcanizationTire.Play();

						mAngleProcess = Vector2.Angle(mBegin, mEnd);
						WheelUp.Rotate(Vector3.left, mAngleProcess);
						Tire.Translate(-(mAngleProcess / 360f) * 0.1f, 0, 0);
						mAngle += mAngleProcess;

						if(mAngle >= 360f)
						{
							mState = 4;
							mTime = 0f;

							Gui.mCar.mVulcanization.SetInfo("");
							Gui.mCar.mVulcanization.ShowIcon(142);
							Gui.mCar.mVulcanizationAir.ShowSilent();

							if(Gui.mTutorial.mActive)
								Gui.mTutorial.SetNext("Air");
						}
						else
							Gui.mCar.mVulcanization.SetInfo(((int)(mAngle * 100f / 360f)).ToString() + "%");
					}
				}
				else if(mState == 6)
				{
					// Only drags upward from the press point count; a full screen height equals
					// 180 of spin.
					if(mDown.y < GuiInput.mPosition.y)
					{
						float d = (GuiInput.mPosition.y - mDown.y)  / Gui.mHeight * 180f;
						// mRotationProcess holds the part already added, so each frame adds only
						// new distance: with a height of 720 and a 360 pixel drag, d = 90, and if
						// 60 was added before, 30 is added now.
						mRotation += d - mRotationProcess;

						if(mRotation > 400f)
							mRotation = 400f;

						mRotationProcess = d;
					}
				}

				// Moving the start point forward makes the next frame measure only new movement.
				mBegin = mEnd;
			}
		}
		else
			mRotating = false;
	}

	/// <summary>
	/// Called from outside once air is done in state 4; with set 3 it finishes at once and skips
	/// balancing.
	/// </summary>
	public void AirDone()
	{
		mState = 5;

		if(Player.mVulcanizationSet == 3)
			Done();

		if(Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("AirDone");
	}

	public void Done()
	{
		Gui.mCar.mVulcanization.SetInfo("");
		Gui.mCar.mVulcanization.HideIcon();
		Gui.mCar.mVulcanization.HideSilent();

		// Repair done
		mUnit.SetStatus(100);
		// The unit is set to 100 before the car records the vulcanization.
		Player.mCar.SetVulcanized(mUnit);
		Player.mCar.ShowBack();

		Hide();
		// Set after Hide; with the component disabled, nothing further runs until the next Show
		// resets mState to 0.
		mState = 7;
	}
}
