/*
 * Drives the workshop camera while the main GUI state has no window taking input: pinch zoom moves
 * the camera along its line to the pivot within limits, dragging orbits it around the pivot, and a
 * tap without movement raycasts into the car. A double tap resets the camera when the option is
 * on. The component registers itself as Player.mWorkshop, and Car.SetPlace turns it on and off
 * with the car's visibility.
 */
using UnityEngine;

public class Workshop : MonoBehaviour
{
	public bool mTouch = false;

	private bool mMoved = false;
	private Vector2 mStart;
	private Vector2 mLast;
	private float mTapTime = -1f;
	private RaycastHit mHit = new RaycastHit();

	private float mDistanceMin = 0.5f;
	private float mDistanceMax = 1.5f;

	private void Awake()
	{
		Player.mWorkshop = this;
	}

	private void Update()
	{
		// Any other GUI state or focused window ends the current touch, so no tap fires on
		// release.
		if (Gui.mState != EGuiState.Main || Gui.mInput != null)
		{
			mTouch = false;
			return;
		}

		Transform camera = Camera.main.transform;
		Vector3 pivot = Gui.mCameraPivot.position;

		// Zoom
		if (GuiInput.mZoom)
		{
			mTouch = false;

			// The pinch offset is scaled by the base speed plus the player's faster setting, then
			// clamped by Place.
			float distance = Vector3.Distance(camera.position, pivot) - GuiInput.mZoomOffset * (Player.mSpeedZoom + Player.mFasterZoom * Player.mSpeedZoomFaster);
			camera.position = Place(pivot, camera.position - pivot, distance);
			return;
		}

		// Touch
		if (!mTouch && GuiInput.mIsDown && GuiInput.mOver == null)
		{
			mTouch = true;
			mMoved = false;
			mStart = mLast = GuiInput.mPosition;
		}
		else if (mTouch && !GuiInput.mIsDown)
		{
			mTouch = false;

			if (!mMoved)
				Tap();
		}

		// Rotate
		if (mTouch)
		{
			// Moving more than 10 pixels from the start turns the touch into a drag, and the
			// release is then not a tap.
			if ((GuiInput.mPosition - mStart).magnitude > 10f)
				mMoved = true;

			float speed = Time.deltaTime * (Player.mSpeedRotation + Player.mFasterRotation * Player.mSpeedRotationFaster);
			// Horizontal drag orbits around world up, vertical drag around the camera's own right
			// axis.
			camera.RotateAround(pivot, Vector3.up, (GuiInput.mPosition.x - mLast.x) * speed);
			camera.RotateAround(pivot, camera.right, (GuiInput.mPosition.y - mLast.y) * speed);
			mLast = GuiInput.mPosition;
		}
	}

	// Automatic zoom on parts: the camera comes halfway to the part, within the pinch limits, and looks at it
	public void Zoom(Transform part)
	{
		Transform camera = Camera.main.transform;
		Vector3 pivot = Gui.mCameraPivot.position;
		Vector3 position = Vector3.Lerp(camera.position, part.position, 0.5f) - pivot;
		camera.position = Place(pivot, position, position.magnitude);
		camera.LookAt(part);
	}

	// The camera's place in the direction from the pivot, at the distance kept within the pinch limits
	private Vector3 Place(Vector3 pivot, Vector3 direction, float distance)
	{
		// The limits scale with the default camera distance: a start of 10 allows distances from 5
		// to 15.
		float start = Vector3.Distance(Gui.mCameraPosition, pivot);
		return pivot + direction.normalized * Mathf.Clamp(distance, start * mDistanceMin, start * mDistanceMax);
	}

	private void Tap()
	{
		// Double tap resets camera
		if (Time.time - mTapTime < 0.3f && Player.mResetPosition)
		{
			// Cleared so that a third quick tap doesn't count as another double tap.
			mTapTime = -1f;
			Camera.main.transform.position = Gui.mCameraPosition;
			Camera.main.transform.LookAt(Gui.mCameraPivot);
			return;
		}
		mTapTime = Time.time;

		// Car.Set enables the car, so only an active service receives the hit.
		if (Player.mCar != null && Player.mCar.enabled && Physics.Raycast(Camera.main.ScreenPointToRay(GuiInput.mPositionWorld), out mHit))
		{
			Player.mCar.Touch(mHit.collider.transform);
		}
	}
}
