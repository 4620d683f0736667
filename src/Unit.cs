/*
 * Models one removable car part as a node in a dependency graph. A unit can be detached only after
 * all of its mChilds are detached, and it can be reattached only when all of its mParents are
 * attached. Set caches the part's material and attached position and links each child back to this
 * unit; SetService then resets the per-job state and computes the detached offset. Detach and
 * Attach start a timed fade-and-slide that Update drives and SetAttachedDetached finishes, while
 * selection pulses the color by diagnosed status.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a child mesh with the material it had when wrapped, so SetMaterial can restore that
/// material after the detaching material has been swapped in.
/// </summary>
public class CarSubUnit
{
	public Transform mObject;
	public Material mMaterial;
	
	public CarSubUnit (Transform obj)
	{
		mObject = obj;
		mMaterial = obj.renderer.material;
	}
}

public class Unit : MonoBehaviour
{
	/// <summary>
	/// Units that must be detached before this one. Set adds this unit to each child's mParents, so
	/// both lists describe the same links.
	/// </summary>
	[HideInInspector]
	public List<Unit> mChilds = new List<Unit> ();
	
	[HideInInspector]
	public List<Unit> mParents = new List<Unit> ();
	
	[HideInInspector]
	public Transform mGroup;
	[HideInInspector]
	public Transform mCollider;
	
	[HideInInspector]
	public ServiceUnit mService;
	
	[HideInInspector]
	public bool mSelected = false;
	
	/// <summary>
	/// mStatus is the raw condition value and mStatusBaseType is its color band. mStatusType stays
	/// Unknown until SetDiagnosed or a load reveals it.
	/// </summary>
	[HideInInspector]
	public int mStatus = 0;
	[HideInInspector]
	public EUnitStatus mStatusType = EUnitStatus.Unknown;
	[HideInInspector]
	public EUnitStatus mStatusBaseType = EUnitStatus.Unknown;
	
	[HideInInspector]
	public int mBoughtByClient = 0;
	
	[HideInInspector]
	public bool mCanBeAttached = false;
	[HideInInspector]
	public bool mCanBeDetached = false;
	
	[HideInInspector]
	public bool mAttached = true;
	
	[HideInInspector]
	public bool mDetachingAttaching = false;
	
	[HideInInspector]
	public bool mStatic = false;
	[HideInInspector]
	public bool mStaticHide = false;
	
	/// <summary>
	/// True when this detach needs the screwing step. SetDetachedByScrew decides it once per
	/// service.
	/// </summary>
	[HideInInspector]
	public bool mDetachByScrew = false;
	
	/// <summary>
	/// mSetDetachByScrew marks that the screw decision has been made. mWasDetached lets the shared
	/// counter drop only on this unit's first detach in a service.
	/// </summary>
	private bool mSetDetachByScrew = false;
	private bool mWasDetached = false;
	
	private CarSubUnit mSubUnit = null;
	
	private Material mMaterial = null;
	
	private Vector3 mPosition;
	private Vector3 mDetachedPosition;
	
	/// <summary>
	/// These fields are static, so every unit shares one set of animation endpoints, colors and
	/// time. Starting an animation on any unit resets them.
	/// </summary>
	private static Vector3 mPositionFrom, mPositionTo;
	
	/// <summary>
	/// Selection pulse state, also shared by all units.
	/// </summary>
	private static float mColorTime = 0;
	private static bool mColorState = false;
	private static float mColorFade = 1;
	private static Color mColorFrom = Color.white;
	private static Color mColorTo = Color.white;
	
	private static Color mColorDetachAttachFrom = Color.white;
	private static Color mColorDetachAttachTo = Color.white;
	
	private static Color mColorUnitSelected = new Color (0, 220f / 255f, 1, 1);
	private static Color mColorUnitNeedDetached = new Color (1, 0, 1, 1);
	private static Color mColorUnitDetached = new Color (0, 0, 1, 0.5f);
	
	private static Color mColorUnitStatusGreen = new Color (0, 1, 0, 1);
	private static Color mColorUnitStatusYellow = new Color (1, 1, 0, 1);
	private static Color mColorUnitStatusRed = new Color (1, 0, 0, 1);
	
	private static Color mColorGreenLighter = new Color (180f / 255f, 1, 180f / 255f, 100f / 255f);
	private static Color mColorGreenDarker = new Color (0, 120f / 255f, 0, 100f / 255f);
	
	private static Color mColorYellowLighter = new Color (1, 1, 180f / 255f, 100f / 255f);
	private static Color mColorYellowDarker = new Color (120f / 255f, 120f / 255f, 0, 100f / 255f);
	
	private static Color mColorRedLighter = new Color (1, 180f / 255f, 180f / 255f, 100f / 255f);
	private static Color mColorRedDarker = new Color (120f / 255f, 0, 0, 100f / 255f);
	
	/// <summary>
	/// Number of first-time detaches left before a wrench part must be unscrewed. It is re-rolled
	/// when it fires.
	/// </summary>
	private static int mDetachWithoutScrew = 0;
	
	private static float mDetachTime = 0;
	private static float mDetachDuration = 0.75f;
	
	/// <summary>
	/// Valid only after SetService has run.
	/// </summary>
	public EPartGroup Group { 
		get {
			return mService.mData.mPart.mGroup;
		}
	}
	
	public static void Init ()
	{
		SetDetachWithoutScrew ();
	}
	
	private static void SetDetachWithoutScrew ()
	{
		// The integer form of Random.Range excludes its upper bound, so the result is 6 to 15.
		mDetachWithoutScrew = Random.Range (6, 16);
	}
	
	private void Start ()
	{
		// Update runs only while the unit is selected or animating. Select and Attach enable it.
		enabled = false;
	}
	
	private void Update ()
	{
		// A selected unit that has not been diagnosed keeps the flat selection color.
		if (mSelected && mStatusType != EUnitStatus.Unknown) {
			ColorSelection ();
		}
		
		if (mDetachingAttaching) {
			// Once mDetachTime reaches 1, Lerp clamps it, so this frame draws the exact end values
			// and then the else branch finishes the animation.
			renderer.material.color = Color.Lerp (mColorDetachAttachFrom, mColorDetachAttachTo, mDetachTime);
			
			if (mSubUnit != null) {
				mSubUnit.mObject.renderer.material.color = renderer.material.color;
			}
			
			transform.localPosition = Vector3.Lerp (mPositionFrom, mPositionTo, mDetachTime);
			
			if (mDetachTime < 1) {
				// At 60 fps each frame adds about 0.0167/0.75 ≈ 0.022, so the animation takes
				// about 45 frames.
				mDetachTime += Time.deltaTime / mDetachDuration;
			} else {
				SetAttachedDetached ();
			}
		}
	}
	
	/// <summary>
	/// Must run only once and after mChilds is filled, because each call adds this unit to every
	/// child's mParents again.
	/// </summary>
	public void Set (Transform group)
	{
		mGroup = group;
		
		// Kept as the normal material and restored by SetMaterial after detaching.
		mMaterial = renderer.material;
		
		mPosition = transform.localPosition;
		
		foreach ( Unit u in mChilds ) {
			u.mParents.Add (this);
		}
		
		// When the transform has more than one child, the first child is wrapped as a sub-mesh
		// that mirrors this unit's colors.
		if (transform.childCount > 1) {
			mSubUnit = new CarSubUnit (transform.GetChild (0));
		}
	}
	
	
	/// <summary>
	/// Ping-pongs the color. After mColorFade seconds (1 s) the state flips and From and To swap,
	/// so the color fades lighter and darker in turn.
	/// </summary>
	private void ColorSelection ()
	{
		renderer.material.color = Color.Lerp (mColorFrom, mColorTo, mColorTime);
		
		if (mSubUnit != null) {
			mSubUnit.mMaterial.color = renderer.material.color;
		}
		
		if (mColorTime < 1) {
			mColorTime += Time.deltaTime / mColorFade;
		} else {
			SetColorSelection (!mColorState);
		}
	}
	
	/// <summary>
	/// A status of Unknown leaves the previous From and To unchanged.
	/// </summary>
	private void SetColorSelection (bool state)
	{
		mColorTime = 0;
		mColorState = state;
		
		switch (mStatusType) {
		case EUnitStatus.Red:
			mColorFrom = mColorState ? mColorRedDarker : mColorRedLighter;
			mColorTo = mColorState ? mColorRedLighter : mColorRedDarker;
			break;
			
		case EUnitStatus.Yellow:
			mColorFrom = mColorState ? mColorYellowDarker : mColorYellowLighter;
			mColorTo = mColorState ? mColorYellowLighter : mColorYellowDarker;
			break;
			
		case EUnitStatus.Green:
			mColorFrom = mColorState ? mColorGreenDarker : mColorGreenLighter;
			mColorTo = mColorState ? mColorGreenLighter : mColorGreenDarker;
			break;
		}
	}
	
	/// <summary>
	/// Resets all per-job state for a new service. The status stays hidden (Unknown), while its
	/// band is kept in mStatusBaseType.
	/// </summary>
	public void SetService (ServiceUnit service)
	{
		mService = service;
		
		mSelected = false;
		
		mStatus = service.mStatus;
		mStatusType = EUnitStatus.Unknown;
		mStatusBaseType = GetStatusType (mStatus);
		
		mCanBeAttached = false;
		mCanBeDetached = false;
		
		mAttached = true;
		mDetachingAttaching = false;
		
		mDetachByScrew = false;
		mSetDetachByScrew = false;
		mWasDetached = false;
		
		mBoughtByClient = 0;
		
		// The detached spot is 0.05 along the unit's own axis named by mDetachDir. Any value not
		// listed keeps the previous offset.
		switch (service.mData.mDetachDir) {
		case "X":
			mDetachedPosition = transform.localPosition + transform.right * 0.05f;
			break;
		case "-X":
			mDetachedPosition = transform.localPosition - transform.right * 0.05f;
			break;
		case "Y":
			mDetachedPosition = transform.localPosition + transform.up * 0.05f;
			break;
		case "-Y":
			mDetachedPosition = transform.localPosition - transform.up * 0.05f;
			break;
		case "Z":
			mDetachedPosition = transform.localPosition + transform.forward * 0.05f;
			break;
		case "-Z":
			mDetachedPosition = transform.localPosition - transform.forward * 0.05f;
			break;
		}
		
		SetMaterial ();
		SetColor ();
	}
	
	public void SetStatus (int status)
	{
		mStatus = status;
		mStatusType = GetStatusType (mStatus);
	}
	
	/// <summary>
	/// For a detached unit, the detached-parts GUI is updated instead of the model's color.
	/// </summary>
	public void SetDiagnosed ()
	{
		mStatusType = mStatusBaseType;
		
		if (!mAttached) {
			Gui.mCar.mDetached.SetStatus (this);
		} else {
			SetColor ();
			
			if (mSelected) {
				SetColorSelection (false);
			}
		}
	}
	
	/// <summary>
	/// Called when the animation ends, or earlier by ShowGroups to finish it at once.
	/// </summary>
	public void SetAttachedDetached ()
	{
		mDetachingAttaching = false;
		
		if (mAttached) {
			SetAttached ();
			
			Player.mCar.AttachedUnit (this);
		} else {
			// A finished detach hides the object and stops Update.
			enabled = false;
			
			SetVisibility (false);
		}
		
		if (Gui.mTutorial.mActive) {
			Gui.mTutorial.SetNext ("AttachedDetached");
		}
	}
	
	public void SetAttached ()
	{
		transform.localPosition = mPosition;
		
		SetMaterial ();
		SetColor ();
		SetVisibility (true);
	}
	
	/// <summary>
	/// Only the first call per service decides. A wrench part with the counter at 0 or below needs
	/// screwing and re-rolls the counter. For example, with the counter at 1, one first-time detach
	/// drops it to 0, and the next wrench part to be decided gets true.
	/// </summary>
	public void SetDetachedByScrew ()
	{
		if (mSetDetachByScrew) {
			return;
		}
		
		mSetDetachByScrew = true;
		
		if (mService.mData.mPart.mWrench == EPartWrench.None || mDetachWithoutScrew > 0) {
			mDetachByScrew = false;
		} else {
			SetDetachWithoutScrew ();
			
			mDetachByScrew = true;
		}
	}
	
	/// <summary>
	/// Finishes any running animation, then shows the unit at its attached position even if it is
	/// detached, tinting detached units translucent blue.
	/// </summary>
	public void ShowGroups ()
	{
		if (mStaticHide) {
			SetVisibility (false);
			return;
		}
		
		if (mDetachingAttaching) {
			SetAttachedDetached ();
		}
		
		SetVisibility (true);
		
		gameObject.transform.localPosition = mPosition;
		
		if (mAttached) {
			SetColor ();
		} else {
			SetColorDetached ();
		}
	}
	
	public void SetVisibility (bool visibility)
	{
		SetVisibility (visibility, visibility);
	}
	
	/// <summary>
	/// Lets the mesh stay visible while taps are blocked, as Detach and Attach do during the
	/// animation.
	/// </summary>
	public void SetVisibility (bool active, bool collider)
	{
		gameObject.SetActive (active);
		mCollider.collider.enabled = collider;
	}
	
	public void SetColor ()
	{
		switch (mStatusType) {
		case EUnitStatus.Unknown:
			SetColor (Color.white);
			break;
		case EUnitStatus.Red:
			SetColor (mColorUnitStatusRed);
			break;
		case EUnitStatus.Yellow:
			SetColor (mColorUnitStatusYellow);
			break;
		case EUnitStatus.Green:
			SetColor (mColorUnitStatusGreen);
			break;
		}
	}
	
	public void SetMaterial ()
	{
		renderer.material = mMaterial;
		
		if (mSubUnit != null) {
			mSubUnit.mObject.renderer.material = mSubUnit.mMaterial;
		}
	}
	
	public void SetColor (Color color)
	{
		renderer.material.color = color;
		
		if (mSubUnit != null) {
			mSubUnit.mObject.renderer.material.color = color;
		}
	}
	
	public void SetColorDetached ()
	{
		renderer.material.color = mColorUnitDetached;
		
		if (mSubUnit != null) {
			mSubUnit.mObject.renderer.material.color = mColorUnitDetached;
		}
	}
	
	/// <summary>
	/// Swaps in the detaching material but keeps the current color and the texture, so the fade
	/// changes only the alpha.
	/// </summary>
	public void SetMaterialDetached ()
	{
		Material mtl = renderer.material;
		renderer.material = Content.mMaterialCarUnitDetaching;
		renderer.material.color = mtl.color;
		renderer.material.mainTexture = mtl.mainTexture;
		
		if (mSubUnit != null) {
			Material subUnitMtl = mSubUnit.mObject.renderer.material;
			mSubUnit.mObject.renderer.material = Content.mMaterialCarUnitDetaching;
			mSubUnit.mObject.renderer.material.color = mtl.color;
			mSubUnit.mObject.renderer.material.mainTexture = subUnitMtl.mainTexture;
		}
	}
	
	public void SetPosition ()
	{
		gameObject.transform.localPosition = mAttached ? mPosition : mDetachedPosition;
	}
	
	public void Select ()
	{
		mSelected = true;
		
		enabled = true;
		
		renderer.material.color = mColorUnitSelected;
		
		if (mSubUnit != null) {
			mSubUnit.mObject.renderer.material.color = mColorUnitSelected;
		}
		
		SetCanBeDetached ();
		
		SetColorSelection (false);
	}
	
	public void Deselect ()
	{
		mSelected = false;
		
		enabled = false;
		
		SetColor ();
		
		foreach ( Unit u in mChilds ) {
			u.Deselect ();
		}
	}
	
	/// <summary>
	/// Searches upward: first for a direct parent that is detached but can be attached, then
	/// recursively through each parent in order. Returns null if none is found.
	/// </summary>
	public Unit GetFirstAttached ()
	{
		foreach ( Unit u in mParents ) {
			if (!u.mAttached && u.mCanBeAttached) {
				return u;
			}
		}
		
		Unit first = null;
		
		foreach ( Unit u in mParents ) {
			first = u.GetFirstAttached ();
			if (first != null) {
				return first;
			}
		}
		
		return null;
	}
	
	public void SetCanBeAttached ()
	{
		mCanBeAttached = true;
		
		foreach ( Unit u in mParents ) {
			if (!u.mAttached) {
				mCanBeAttached = false;
				return;
			}
		}
	}
	
	/// <summary>
	/// Searches downward and refreshes each child's flag on the way. The refresh also tints that
	/// child's attached children magenta.
	/// </summary>
	public Unit GetFirstDetached ()
	{
		foreach ( Unit u in mChilds ) {
			u.SetCanBeDetached ();
			
			if (u.mAttached && u.mCanBeDetached) {
				return u;
			}
		}
		
		Unit first = null;
		
		foreach ( Unit u in mChilds ) {
			first = u.GetFirstDetached ();
			if (first != null) {
				return first;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Tints each attached child magenta to show what blocks this detach.
	/// </summary>
	public void SetCanBeDetached ()
	{
		mCanBeDetached = true;
		
		foreach ( Unit u in mChilds ) {
			if (u.mAttached) {
				u.SetColor (mColorUnitNeedDetached);
				mCanBeDetached = false;
			}
		}
	}
	
	public void Detach ()
	{
		// The shared counter drops once per unit per service, so detaching the same unit again
		// does not count.
		if (!mWasDetached) {
			mDetachWithoutScrew--;
			mWasDetached = true;
		}
		
		SetAttachDetach (false);
		
		mSelected = false;
		
		mAttached = false;
		
		mDetachByScrew = false;
		
		SetVisibility (true, false);
		
		SetCanBeAttached ();
		
		SetDetachedChilds ();
	}
	
	public void SetDetachedChilds ()
	{
		foreach ( Unit u in mChilds ) {
			u.mCanBeAttached = false;
		}
	}
	
	/// <summary>
	/// Re-enables Update to play the animation. Children may now become attachable, since this
	/// parent is back.
	/// </summary>
	public void Attach ()
	{
		enabled = true;
		
		mAttached = true;
		
		SetVisibility (true, false);
		
		SetAttachDetach (true);
		
		foreach ( Unit u in mChilds ) {
			u.SetCanBeAttached ();
		}
	}
	
	/// <summary>
	/// Attaching fades the alpha from 0 to 1 while moving from the detached spot to the attached
	/// one; detaching does the reverse. The color is read after SetColor, so the status color is
	/// the one that fades.
	/// </summary>
	public void SetAttachDetach (bool attach)
	{
		SetColor ();
		
		Material mtl = renderer.material;
		
		mDetachTime = 0;
		
		mDetachingAttaching = true;
		
		mPositionFrom = attach ? mDetachedPosition : mPosition;
		mPositionTo = attach ? mPosition : mDetachedPosition;
		
		mColorDetachAttachFrom = mtl.color;
		mColorDetachAttachFrom.a = attach ? 0 : 1;
		
		mColorDetachAttachTo = mtl.color;
		mColorDetachAttachTo.a = attach ? 1 : 0;
		
		// Only detaching swaps the material. Attaching gets mMaterial back in SetAttached once the
		// animation ends.
		if (!attach) {
			SetMaterialDetached ();
		}
	}
	
	public void SaveData ()
	{
		if (mService == null) {
			return;
		}
		
		Data.AddGroup ("Unit");
		Data.AddData ("C", mService.mData.mCode);
		Data.AddData ("S", mStatus);
		Data.AddData ("A", mAttached);
		Data.AddData ("B", mBoughtByClient);
		Data.AddData ("D", mSetDetachByScrew, mDetachByScrew, mWasDetached);
		// "T" records whether the status had been revealed.
		Data.AddData ("T", mStatusType == EUnitStatus.Unknown ? false : true);
	}
	
	public void LoadData (DataGroup group)
	{
		foreach ( DataItem d in group.mItems ) {
			switch (d.GetName ()) {
			case "S":
				mStatus = d.GetInt (0);
				break;
				
			case "A":
				mAttached = d.GetBool (0);
				break;
				
			case "B":
				mBoughtByClient = d.GetInt (0);
				break;
				
			case "D":
				mSetDetachByScrew = d.GetBool (0);
				mDetachByScrew = d.GetBool (1);
				mWasDetached = d.GetBool (2);
				break;
				
			// This re-derives the band from mStatus, which relies on "S" having been read earlier,
			// as SaveData writes it first.
			case "T":
				if (d.GetBool (0)) {
					SetStatus (mStatus);
				}
				break;
			}
		}
		
		SetColor ();
		
		// A detached unit keeps the detaching material and blocks its children from being
		// attached.
		if (!mAttached) {
			SetMaterialDetached ();
			SetDetachedChilds ();
		}
	}
	
	/// <summary>
	/// Thresholds are checked in order, red first and then yellow. Any value at or above
	/// Service.mYellow is green.
	/// </summary>
	public static EUnitStatus GetStatusType (int value)
	{
		if (value < Service.mRed) {
			return EUnitStatus.Red;
		} else if (value < Service.mYellow) {
			return EUnitStatus.Yellow;
		} else {
			return EUnitStatus.Green;
		}
	}
}
