/*
 * Holds static pointer state that all widgets share. Process must run once per GUI event before
 * any widget's Input. It resets mUp, mDown and mOver, and divides the mouse position by Gui.mRatio
 * into GUI units. It turns MouseDown and MouseUp into one-event edges, mDown and mUp, while
 * mIsDown stays true as long as the pointer is held. Two touches or a scroll wheel set zoom and
 * clear the press state, so pinching or scrolling cannot click.
 */
using UnityEngine;

public class GuiInput
{
	/// <summary>
	/// mDown is true only on the press event, mUp only on the release, and mIsDown for the whole
	/// time in between.
	/// </summary>
	public static bool mDown = false;
	public static bool mDownButton = false;
	public static bool mIsDown = false;
	public static bool mUp = false;

	public static bool mZoom = false;
	public static float mZoomOffset = 0.0f;

	public static Vector2 mPosition = new Vector2(0.0f, 0.0f);
	public static Vector2 mPositionWorld = new Vector2(0.0f, 0.0f);

	public static GuiItem mOver = null;

	public static void Process()
	{
		mUp = false;
		mDown = false;
		mOver = null;
		mPosition = new Vector2(Event.current.mousePosition.x / Gui.mRatio, Event.current.mousePosition.y / Gui.mRatio);
		// This position is in raw screen pixels from Input and is not scaled.
		mPositionWorld = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

		if (mIsDown)
		{
			if (Event.current.type == EventType.MouseUp)
			{
				mIsDown = false;
				mDownButton = false;
				mUp = true;
			}
		}
		else if (Event.current.type == EventType.MouseDown)
		{
			mDown = true;
			mIsDown = true;
		}

		if (Input.touchCount == 2)
		{
			Clear();
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			mZoom = true;
			// The value is positive when the fingers move apart: a previous distance of 200 and a
			// current one of 250 give -(200 - 250) * 0.01 = 0.5.
			mZoomOffset = -(prevTouchDeltaMag - touchDeltaMag) * .01f;
		}
		else if (Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			Clear();
			mZoom = true;
			mZoomOffset = Input.GetAxis("Mouse ScrollWheel");
		}
		else
		{
			mZoom = false;
		}
	}

	/// <summary>
	/// Leaves mDownButton unchanged.
	/// </summary>
	public static void Clear()
	{
		mIsDown = false;
		mDown = false;
		mUp = false;
	}
}
