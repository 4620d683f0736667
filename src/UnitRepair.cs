/*
 * Runs the unit repair screen. Init finds the scene objects, attaches this component to every
 * model under the units root, gives child meshes named "Kolizja" a hidden MeshCollider, and logs
 * Part entries without a matching model. Set picks a repair type, moves the camera to the pivot,
 * enables the model whose name matches the unit's Part and shows the GUI. While mReposition is
 * set, Update rotates the model and zooms the camera. Otherwise it raycasts presses to raise
 * progress. Once the unit reaches Green, the message's OK handler hands the unit to Player.mCar,
 * and Back restores the camera and rotation. Static fields hold the one active repair, so Init
 * must run before Set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitRepair : MonoBehaviour
{
	/// <summary>
	/// Set by Set and not cleared by Back, so they keep pointing at the last repaired unit and
	/// model.
	/// </summary>
	public static Unit mUnit = null;
	public static UnitRepair mRepair = null;
	/// <summary>
	/// Switches Update between view mode (rotate and zoom) and repair mode; it is not changed in
	/// this class.
	/// </summary>
	public static bool mReposition = false;

	static RaycastHit mHit = new RaycastHit();

	static List<UnitRepair> mUnits = new List<UnitRepair>();
	static Vector3 mPivot;
	static Transform mCameraPivot = null;
	static Vector3 mCameraPosition;
	static Quaternion mCameraRotation;
	static Quaternion mObjectRotation;

	/// <summary>
	/// Touch state for rotation: mX and mY hold the previous pointer position, so each frame
	/// rotates by the movement since then.
	/// </summary>
	static bool mTouch = false;
	static float mX = 0f;
	static float mY = 0f;

	static Vector2 mPosition;
	/// <summary>
	/// Starts at the unit's status in Set; fractional gains in rub mode add up here and are
	/// truncated to int when passed to SetStatus.
	/// </summary>
	static float mProgress = 0f;
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so this is 0 (rub) or 1 (point).
	/// </summary>
	static int mRepairType = 0;
	/// <summary>
	/// Latch so that one press adds only one point in point mode; it is cleared at the end of
	/// Update after release.
	/// </summary>
	static bool mRepairPoint = false;

	/// <summary>
	/// The camera distance is simply the camera's world y; zoom clamps it to the range 0.4 to 2.
	/// </summary>
	static float mCameraDistance = 1f;
	static float mCameraDistanceMin = 0.4f;
	static float mCameraDistanceMax = 2f;

	// Initialize repair screen
	static public void Init()
	{
		// Pivot
		mPivot = GameObject.Find("Repair").transform.position;

		// Camera pivot
		mCameraPivot = GameObject.Find("RepairPivot").transform;
		// The distance starts at the pivot height because zoom moves the camera only along y.
		mCameraDistance = mCameraPivot.position.y;

		// Units
		GameObject o = GameObject.Find("RepairUnits");

		foreach(Transform t in o.transform)
		{
			// Create & collect units
			foreach(Transform d in t.transform)
			{
				// Every grandchild of the units root becomes a repair unit, matched later by its
				// game object name.
				mUnits.Add((UnitRepair)d.gameObject.AddComponent(typeof(UnitRepair)));

				// Reposition collision trigger
				foreach(Transform c in d.transform)
				{
					if(c.name == "Kolizja")
					{
						// The hidden mesh collider is what Update's raycast hits during repair.
						c.gameObject.AddComponent(typeof(MeshCollider));
						c.gameObject.renderer.enabled = false;
					}
				}
			}
		}

		if(mUnits.Count == 0)
			Debug.Log("Units for repair not found!");

		// Check if all units is available in Part list
		foreach(Part p in Part.mParts)
		{
			// Each Part name is compared with every repair model name; missing ones are only
			// logged.
			bool found = false;

			foreach(UnitRepair r in mUnits)
			{
				if(r.name == p.mName)
				{
					found = true;
					break;
				}
			}

			if(found == false)
				Debug.Log("UnitRepair not found: " + p.mName);
		}
	}

	// Set unit to repair
	static public void Set(Unit unit)
	{
		// Random type
		mRepairType = Random.Range(0, 2);
		// The point latch is reset so a press still held from earlier does not block the first
		// tap.
		mRepairPoint = false;

		// Set camera
		mCameraPosition = Camera.main.transform.position;
		// The camera pose is saved before it moves so Back can restore it; Set and Back must
		// alternate, or the saved pose would be the pivot.
		Camera.main.transform.position = mCameraPivot.position;
		mCameraRotation = Camera.main.transform.rotation;
		Camera.main.transform.rotation = mCameraPivot.rotation;

		// Enable unit
		foreach(UnitRepair r in mUnits)
		{
			// The model is chosen by comparing its object name with the Part name of the unit's
			// service data.
			if(r.name == unit.mService.mData.mPart.mName)
			{
				r.enabled = true;
				r.gameObject.SetActive(true);

				// Save rotation
				mObjectRotation = r.transform.rotation;

				// Save unit
				mUnit = unit;
				mRepair = r;
				// Progress continues from the unit's current status instead of starting at zero.
				mProgress = mUnit.mStatus;

				// Show GUI
				Gui.mCar.mUnitRepair.SetType(mRepairType);
				Gui.mCar.mUnitRepair.SetStatus(mUnit);
				Gui.mCar.mUnitRepair.ShowSilent();

				if(!Player.mTutorialRepair)
					Gui.mTutorial.StartRepair();

				// Only the first match is used; with no match the camera has still moved but no
				// model is enabled.
				return;
			}
		}
	}

	// Leave screen
	public void Back()
	{
		// Disable script
		enabled = false;
		gameObject.SetActive(false);

		// Restore camera
		Camera.main.transform.position = mCameraPosition;
		Camera.main.transform.rotation = mCameraRotation;

		// Restore rotation
		transform.rotation = mObjectRotation;

		// Hide GUI
		Gui.mCar.mUnitRepair.HideSilent();
	}

	/// <summary>
	/// Update runs only on the instance enabled by Set.
	/// </summary>
	void Update()
	{
		// Reposition
		if(mReposition)
		{
			// Touch
			if( mTouch == false &&
				GuiInput.mIsDown == true &&
				GuiInput.mOver == null)
			{
				// A touch starts only when the press is not over a GUI element, so buttons don't
				// rotate the model.
				mTouch = true;
				mX = GuiInput.mPosition.x;
				mY = GuiInput.mPosition.y;
			}
			else if(mTouch == true && GuiInput.mIsDown == false)
			{
				mTouch = false;
			}

			// Rotate
			if(mTouch)
			{
				// Frame-scaled speed: the base rotation speed plus the faster factor times its
				// multiplier.
				float speed = Time.deltaTime * (Player.mSpeedRotation + Player.mFasterRotation * Player.mSpeedRotationFaster);
				// Horizontal drag turns the model around the camera's up axis through the repair
				// pivot, and vertical drag turns it around the camera's right axis.
				transform.RotateAround(mPivot, Camera.main.transform.up, -(GuiInput.mPosition.x - mX) * speed);
				transform.RotateAround(mPivot, Camera.main.transform.right, -(GuiInput.mPosition.y - mY) * speed);
				mX = GuiInput.mPosition.x;
				mY = GuiInput.mPosition.y;
			}

			// Zoom camera
			if(GuiInput.mZoom)
			{
				float speed = Time.deltaTime * Player.mSpeedZoom + Time.deltaTime * Player.mFasterZoom * Player.mSpeedZoomFaster;

				// Negative offset zooms out: for distance 1, offset -0.1 and speed 0.02, 1 - (-0.1
				// - 0.02) = 1.12.
				if(GuiInput.mZoomOffset < 0.0f && mCameraDistance < mCameraDistanceMax)
				{
					mCameraDistance -= GuiInput.mZoomOffset - speed;

					if(mCameraDistance > mCameraDistanceMax)
						mCameraDistance = mCameraDistanceMax;
				}
				else if(GuiInput.mZoomOffset > 0.0f && mCameraDistance > mCameraDistanceMin)
				{
					// Positive offset zooms in: for distance 1, offset 0.1 and speed 0.02, the
					// distance becomes 0.88.
					mCameraDistance -= GuiInput.mZoomOffset + speed;

					if(mCameraDistance < mCameraDistanceMin)
						mCameraDistance = mCameraDistanceMin;
				}

				Camera.main.transform.position = new Vector3(mCameraPivot.position.x, mCameraDistance, mCameraPivot.position.z);
			}

			// Returning here skips repair input and the point-latch reset while in view mode.
			return;
		}
		else if(GuiInput.mIsDown)
		{
			// Repair
			if(Physics.Raycast(Camera.main.ScreenPointToRay(GuiInput.mPositionWorld), out mHit))
			{
				// Any collider hit counts, not only the active unit's.
				if(mHit.collider == null)
					return;

				// Rub type
				if(mRepairType == 0)
				{
					// Avoid same point during drag
					if(mPosition == GuiInput.mPositionWorld)
						return;

					// Rub mode adds 5 per second, only while the pointer actually moves; a still
					// press adds nothing.
					mProgress += Time.deltaTime * 5f;
					mPosition = GuiInput.mPositionWorld;

					if(!Sound.mRepair_1.isPlaying)
						Sound.mRepair_1.Play();
				}
				// Point type
				else
				{
					if(mRepairPoint == true)
						return;

					// Point mode adds exactly 1 per press.
					mProgress += 1f;
					mRepairPoint = true;

					Sound.mRepair_2.Play();
				}

				// Set progress
				mUnit.SetStatus((int)mProgress);

				// Update status
				Gui.mCar.mUnitRepair.SetStatus(mUnit);

				// If repaired
				if(mUnit.mStatusType == EUnitStatus.Green)
				{
					// Disabling stops further repair input while the confirmation message is
					// shown.
					enabled = false;

					if(Gui.mTutorial.mActive)
						Gui.mTutorial.SetNext("Repaired");

					Gui.mMessage.SetInfo(Localization.Get(ETranslate.CarUnitRepaired));
					// The handler removes itself when clicked, so a later repair does not run it
					// twice.
					Gui.mMessage.mButtonOk.onClick += onClickRepaired;
					Gui.ShowMessage();
				}
			}
		}

		// Reset point repair
		if(mRepairPoint == true && !GuiInput.mIsDown)
			mRepairPoint = false;
	}

	void onClickRepaired(GuiButton button, object tag)
	{
		Gui.mMessage.mButtonOk.onClick -= onClickRepaired;
		Gui.HideMessage();

		// The car records the repair first, then returns to its own view.
		Player.mCar.SetRepaired(mUnit);
		Player.mCar.ShowBack();
	}
}
