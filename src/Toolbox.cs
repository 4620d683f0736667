/*
 * Runs a close-up toolbox view. While it is shown, the camera eases to a pivot, and a tap on a
 * drawer slides that drawer open and moves the camera to the drawer's own pivot. A tap on a wrench
 * closes the view and passes the wrench type and size to the screwing tool. Start finds the
 * pivots, the drawers and each drawer's "Kolizja" child by name, and all the per-drawer lists
 * share one index. Update does nothing until Show runs, because Start disables the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class Toolbox : MonoBehaviour
{
	/// <summary>
	/// Holds the pressed state from the previous frame, so each tap is handled once, on release.
	/// </summary>
	private bool mTouch = false;
	
	/// <summary>
	/// Easing rate per second for the drawers and the camera. At 60 fps each frame covers 10/60 ≈
	/// 0.17 of the remaining distance.
	/// </summary>
	private float mSmooth = 10;
	
	private Transform Pivot;
	
	/// <summary>
	/// Parallel lists indexed by drawer: index 0 is "Szuflada_1" and index 1 is "Szuflada_2". Start
	/// sizes them to two.
	/// </summary>
	private List<Transform> Drawers = new List<Transform> ();
	private List<Transform> DrawersPivot = new List<Transform> ();
	private List<Transform> DrawersCollider = new List<Transform> ();
	
	/// <summary>
	/// For each drawer: an open flag, the closed local position captured in Start, and the target
	/// that Update slides toward.
	/// </summary>
	private List<bool> mDrawersState = new List<bool> ();
	private List<Vector3> mDrawersPosition = new List<Vector3> ();
	private List<Vector3> mDrawersNewPosition = new List<Vector3> ();
	
	/// <summary>
	/// Camera target that Update eases toward. Show and drawer toggling set it.
	/// </summary>
	private Vector3 mCameraPosition = new Vector3 ();
	private Quaternion mCameraRotation = new Quaternion ();
	
	private RaycastHit mHit = new RaycastHit ();
	
	private void Awake ()
	{
		Player.mToolbox = this;
	}
	
	private void Start ()
	{
		// Update stays off until Show enables it.
		enabled = false;
		
		// Fills two null slots first, so children found in any order can be stored by index.
		for (int i = 0; i < 2; i++) {
			Drawers.Add (null);
			DrawersPivot.Add (null);
			DrawersCollider.Add (null);
		}
		
		// Only direct children are scanned, and names not listed here are ignored.
		foreach ( Transform t in gameObject.transform ) {
			switch (t.name) {
			case "Pivot":
				Pivot = t;
				break;
			case "Pivot1":
				DrawersPivot [0] = t;
				break;
			case "Pivot2":
				DrawersPivot [1] = t;
				break;
			case "Szuflada_1":
				Drawers [0] = t;
				SetDrawer (t, 0);
				break;
			case "Szuflada_2":
				Drawers [1] = t;
				SetDrawer (t, 1);
				break;
			}
		}
		
		// This loop runs after the scan because it reads each drawer's local position. If a drawer
		// child is missing, its slot is still null when it is read here.
		for (int i = 0; i < Drawers.Count; i++) {
			mDrawersState.Add (false);
			mDrawersPosition.Add (Drawers [i].localPosition);
			mDrawersNewPosition.Add (Drawers [i].localPosition);
			
			if (DrawersPivot [i] == null)
				Debug.Log ("Toolbox drawer[" + i + "] pivot not found");
		}
		
		if (Pivot == null)
			Debug.Log ("Toolbox pivot not found");
	}
	
	/// <summary>
	/// Records the "Kolizja" child as the drawer's tap target and disables every child collider,
	/// that one included. Nothing in a drawer can be hit until Show or SetDrawerOn enables it.
	/// </summary>
	private void SetDrawer (Transform drawer, int index)
	{
		foreach ( Transform t in drawer.transform ) {
			if (t.name == "Kolizja")
				DrawersCollider [index] = t;
			
			if (t.collider != null)
				t.collider.enabled = false;
		}
	}
	
	public void Show ()
	{
		// Enables only each drawer's "Kolizja" collider. Tool colliders stay off until a drawer
		// opens.
		foreach ( Transform t in DrawersCollider ) {
			t.collider.enabled = true;
		}
		
		enabled = true;
		Player.mWorkshop.gameObject.SetActive (true);
		
		// Snaps the camera to the pivot and also stores it as the easing target, so Update starts
		// with no camera motion.
		Camera.main.transform.position = mCameraPosition = Pivot.position;
		Camera.main.transform.rotation = mCameraRotation = Pivot.rotation;
		
		if (Gui.mTutorial.mActive) {
			Gui.mTutorial.SetNext ("Toolbox");
		}
	}
	
	public void Hide ()
	{
		// Reverses Show and snaps the drawers shut at once instead of sliding them, so the next
		// Show starts with all drawers closed.
		foreach ( Transform t in DrawersCollider ) {
			t.collider.enabled = false;
		}
		
		for (int i = 0; i < Drawers.Count; i++) {
			SetDrawerDisabled (i);
		}
		
		enabled = false;
		Player.mWorkshop.gameObject.SetActive (false);
	}
	
	private void Update ()
	{
		for (int i = 0; i < Drawers.Count; i++) {
			// A Lerp factor of mSmooth * deltaTime moves a fixed fraction of the remaining gap
			// each frame, which gives an ease-out.
			Drawers [i].localPosition = Vector3.Lerp (Drawers [i].localPosition, mDrawersNewPosition [i], mSmooth * Time.deltaTime);
		}
		
		Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, mCameraPosition, mSmooth * Time.deltaTime);
		Camera.main.transform.rotation = Quaternion.Lerp (Camera.main.transform.rotation, mCameraRotation, mSmooth * Time.deltaTime);
		
		// A press is only latched here. The raycast happens on the frame the press is released.
		if (!mTouch && GuiInput.mIsDown) {
			mTouch = true;
		} else if (mTouch && !GuiInput.mIsDown) {
			mTouch = false;
			
			// The result goes into the mHit field. With no hit, its collider is null and nothing
			// happens.
			Physics.Raycast (Camera.main.ScreenPointToRay (GuiInput.mPositionWorld), out mHit);
			
			if (mHit.collider != null) {
				// A hit on a drawer's "Kolizja" object toggles that drawer and ends this frame's
				// handling.
				for (int i = 0; i < Drawers.Count; i++) {
					if (mHit.collider.gameObject == DrawersCollider [i].gameObject) {
						SetDrawer (i);
						return;
					}
				}
				
				EPartWrench type = EPartWrench.None;
				int size = 0;
				
				// Any other hit is treated as a tool. The object name gives the wrench type and
				// size; for example, "KluczNasadowy_13" gives Secket and size 13.
				switch (mHit.collider.gameObject.name) {
				case "KluczPlaski_6":
					type = EPartWrench.Normal;
					size = 6;
					break;
					
				case "KluczPlaski_8":
					type = EPartWrench.Normal;
					size = 8;
					break;
					
				case "KluczPlaski_10":
					type = EPartWrench.Normal;
					size = 10;
					break;
					
				case "KluczPlaski_12":
					type = EPartWrench.Normal;
					size = 12;
					break;
					
				case "KluczPlaski_14":
					type = EPartWrench.Normal;
					size = 14;
					break;
					
				case "KluczNasadowy_11":
					type = EPartWrench.Secket;
					size = 11;
					break;
					
				case "KluczNasadowy_13":
					type = EPartWrench.Secket;
					size = 13;
					break;
					
				case "KluczNasadowy_15":
					type = EPartWrench.Secket;
					size = 15;
					break;
					
				case "KluczNasadowy_17":
					type = EPartWrench.Secket;
					size = 17;
					break;
					
				case "KluczNasadowy_19":
					type = EPartWrench.Secket;
					size = 19;
					break;
				}
				
				// Hide runs before the switch to the screwing view and the new car place.
				Hide ();
				Player.mToolScrew.ShowWithWrench (type, size);
				Player.mCar.SetPlace (ECarPlace.ToolScrew);
			}
		}
	}
	
	/// <summary>
	/// Toggles a drawer. Closing sends the camera back to the main pivot. Opening first closes
	/// every drawer, so at most one is open, then aims the camera at that drawer's pivot.
	/// </summary>
	private void SetDrawer (int index)
	{
		if (mDrawersState [index]) {
			SetDrawerOff (index);
			
			mCameraPosition = Pivot.position;
			mCameraRotation = Pivot.rotation;
		} else {
			for (int i = 0; i < Drawers.Count; i++) {
				SetDrawerOff (i);
			}
			
			SetDrawerOn (index);
			
			mCameraPosition = DrawersPivot [index].position;
			mCameraRotation = DrawersPivot [index].rotation;
		}
	}
	
	private void SetDrawerOn (int index)
	{
		mDrawersState [index] = true;
		// The target is 0.6 units along negative X in the parent's space from the closed spot, and
		// Update slides the drawer there.
		mDrawersNewPosition [index] = mDrawersPosition [index] + Vector3.left * 0.6f;
		
		SetCollision (Drawers [index], true);
	}
	
	private void SetDrawerOff (int index)
	{
		mDrawersState [index] = false;
		mDrawersNewPosition [index] = mDrawersPosition [index];
		
		SetCollision (Drawers [index], false);
	}
	
	/// <summary>
	/// Works like SetDrawerOff, but also sets the position immediately instead of easing it.
	/// </summary>
	private void SetDrawerDisabled (int index)
	{
		Drawers [index].localPosition = mDrawersPosition [index];
		mDrawersNewPosition [index] = mDrawersPosition [index];
		mDrawersState [index] = false;
		
		SetCollision (Drawers [index], false);
	}
	
	/// <summary>
	/// Toggles the colliders of direct children other than "Kolizja". That one stays on, so the
	/// drawer itself stays tappable while the toolbox is shown.
	/// </summary>
	private void SetCollision (Transform drawer, bool set)
	{
		foreach ( Transform t in drawer ) {
			if (t.collider != null && t.name != "Kolizja") {
				t.collider.enabled = set;
			}
		}
	}
}
