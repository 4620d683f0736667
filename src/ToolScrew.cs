using UnityEngine;

/// <summary>
/// Wrench view: moves the camera to Pivot and shows the wrench matching the part. It counts degrees
/// turned by the user until mAngleComplete is reached.
/// </summary>
public class ToolScrew : MonoBehaviour {

	private bool mRotating = false; //czy trwa rotacja klucza (przyblizenie/oddalenie)
	private float mAngle = 0.0f; //aktualnie wykowany kat przyciskania klucza podczas interakcji z uzytkownikiem
	/// <summary>
	/// Degrees of turning needed to finish. Show resets it from Player.mToolboxSet.
	/// </summary>
	private float mAngleComplete = 360 * 2; //konczy wyswietlanie animacji
	private RaycastHit mHit = new RaycastHit(); //aktualne info o trafieniu w element dodatkowe.
	private Vector3 mCenter; //srodek na ekranie śruby która będziemy przykrecac kluczem
	private Vector2 mBegin; //miejsce poczatku ruchu myszy
	private Vector2 mEnd; //miejsce konca ruchu myszy
	private Vector3 mCameraPosition; //pozycja kamery do przywrocenia
	private Quaternion mCameraRotation; //rotacja kamery do przywrocenia

	private Transform Pivot = null;

	private Transform Wrench = null; //płaski
	private Transform WrenchSet = null;	//"set" płaski jako opcjer przycisku

	private Transform WrenchSocket = null; //nasadowy
	private Transform WrenchSocketSet = null; //"set" nasadowy jako opcjer przycisku

	private Transform WrenchNumber = null; //numerek z rozmiarem zestawu klucza

	private Unit mUnit = null;
	
	private Texture mNumberNormal_6;
	private Texture mNumberNormal_8;
	private Texture mNumberNormal_10;
	private Texture mNumberNormal_12;
	private Texture mNumberNormal_14;

	private Texture mNumberSocket_11;
	private Texture mNumberSocket_13;
	private Texture mNumberSocket_15;
	private Texture mNumberSocket_17;
	private Texture mNumberSocket_19;

	void Awake()
	{
		// Registered in Awake so other scripts can reach it before Start deactivates the object.
		Player.mToolScrew = this;
	}

	void Start () {
		// Update stays off until Show enables it.
		enabled = false;
		//znajdz opcje klucza
		foreach (Transform child in gameObject.transform)
		{
			// Children are found by name. A renamed child stays null and the SetActive calls below
			// throw.
			switch (child.name)
			{
			case "Pivot": Pivot = child; break;

			case "KluczPlaski": Wrench = child; break;
			case "KluczPlaskiRozmiar": WrenchSet = child; break;

			case "KluczNasadowy": WrenchSocket = child; break;
			case "KluczNasadowyRozmiar": WrenchSocketSet = child; break;

			case "KluczNumer":WrenchNumber = child; break;
			}
		}

		gameObject.SetActive(false);
		Wrench.gameObject.SetActive(false);
		WrenchSocket.gameObject.SetActive(false);
		WrenchSocketSet.gameObject.SetActive(false);

		WrenchNumber.gameObject.SetActive(false);

		mNumberNormal_6 = (Texture)Resources.Load("Textures/KluczPlaski_06", typeof(Texture));
		mNumberNormal_8 = (Texture)Resources.Load("Textures/KluczPlaski_08", typeof(Texture));
		mNumberNormal_10 = (Texture)Resources.Load("Textures/KluczPlaski_10", typeof(Texture));
		mNumberNormal_12 = (Texture)Resources.Load("Textures/KluczPlaski_12", typeof(Texture));
		mNumberNormal_14 = (Texture)Resources.Load("Textures/KluczPlaski_14", typeof(Texture));

		mNumberSocket_11 = (Texture)Resources.Load("Textures/KluczNasadowy_11", typeof(Texture));
		mNumberSocket_13 = (Texture)Resources.Load("Textures/KluczNasadowy_13", typeof(Texture));
		mNumberSocket_15 = (Texture)Resources.Load("Textures/KluczNasadowy_15", typeof(Texture));
		mNumberSocket_17 = (Texture)Resources.Load("Textures/KluczNasadowy_17", typeof(Texture));
		mNumberSocket_19 = (Texture)Resources.Load("Textures/KluczNasadowy_19", typeof(Texture));
	}

	public void Show(Unit unit)
	{
		enabled = true;
		mUnit = unit;

		//zapisz aktualna pozycje kamery
		mCameraPosition = Camera.main.transform.position;
		// The camera pose is saved before Pivot overwrites it, and Hide restores it. Calling Show
		// twice without Hide would save the pivot pose instead.
		Camera.main.transform.position = Pivot.position;

		//zapisz aktualna rotacje kamery
		mCameraRotation = Camera.main.transform.rotation;
		Camera.main.transform.rotation = Pivot.rotation;

		//wylacz duze klocki
		Player.mCar.gameObject.SetActive(false);

		Gui.mCar.mUnit.SetState(EWindowState.Disabled);

		// Even sizes use flat wrench textures and odd sizes use socket textures. Any other size
		// leaves the previous texture on the label.
		switch (mUnit.mService.mData.mPart.mWrenchSize)
		{
		case 6: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberNormal_6; break;
		case 8: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberNormal_8; break;
		case 10: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberNormal_10; break;
		case 12: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberNormal_12; break;
		case 14: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberNormal_14; break;

		case 11: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberSocket_11; break;
		case 13: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberSocket_13; break;
		case 15: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberSocket_15; break;
		case 17: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberSocket_17; break;
		case 19: WrenchNumber.gameObject.renderer.material.mainTexture = mNumberSocket_19; break;
		}

		// Starts with the wrench set and its size label. The user must pick the matching wrench in
		// the toolbox first.
		ShowWrench(false);
		mAngle = 0; //zacznij od kata 0

		//ilosc obrotów śrubokrętem zalezna od levelu toolbox
		switch (Player.mToolboxSet)
		{
		// Set 1 needs 720 degrees, set 2 needs 540 and set 3 needs 360. Any other value keeps the
		// previous one.
		case 1: mAngleComplete = 360 * 2; break;
		case 2: mAngleComplete = 360 * 2 - 180; break;
		case 3: mAngleComplete = 360 * 2 - 180 * 2; break;
		}
		
		//tutorial:
		if (!Player.mTutorialToolbox)
		{
			Gui.mTutorial.StartToolbox();
		}
	}

	public void ShowWithWrench(EPartWrench wrench, int wrenchSize)
	{
		//jesli wrench jest niepoprawny, wstaw oryginalny i wyrzuc komunikat
		if (mUnit.mService.mData.mPart.mWrench != wrench ||
		    mUnit.mService.mData.mPart.mWrenchSize != wrenchSize)
		{
			// Needs mUnit from Show. Both the wrench type and the size must match the part.
			ShowWrench(false);
			MessageShow();
		}
		else
		{
			ShowWrench(true);
			Gui.mCar.mScrew.ShowSilent(); //pokaz checkbox
			//tutorial:
			if (Gui.mTutorial.mActive)
			{
				Gui.mTutorial.SetNext("WrenchCorrected");
			}
		}
	}

	public void ShowWrench(bool correct)
	{
		// reset camera focus to toolscrew pivot 
		Camera.main.transform.position = Pivot.position;
		Camera.main.transform.rotation = Pivot.rotation;
		gameObject.SetActive(true);
		// All four wrench objects are switched off first, so only one is visible after the switch.
		Wrench.gameObject.SetActive(false);
		WrenchSet.gameObject.SetActive(false);
		WrenchSocket.gameObject.SetActive(false);
		WrenchSocketSet.gameObject.SetActive(false);
		switch (mUnit.mService.mData.mPart.mWrench)
		{
		case EPartWrench.Normal: 
			if (correct)
				Wrench.gameObject.SetActive(true);
			else
				WrenchSet.gameObject.SetActive(true); 
			break;
		case EPartWrench.Secket: 
			if (correct)
				WrenchSocket.gameObject.SetActive(true); 
			else
				WrenchSocketSet.gameObject.SetActive(true); 
			break;
		}

		// The size label is shown only with the wrench set, while the user still has to choose.
		WrenchNumber.gameObject.SetActive(!correct);
	}

	public void Hide(bool detached)
	{
		enabled = false;
		Gui.mCar.mScrew.HideSilent(); //schowaj checkbox

		Gui.mCar.mUnit.SetState(EWindowState.Normal);
		GuiInput.Clear(); //wyczysc input do obecnego klocka bo innaczej na ekranie willery info (podpowiedz)

		gameObject.SetActive(false);
		Player.mCar.gameObject.SetActive(true);
		Player.mCar.SetPlace(ECarPlace.Group);
		Camera.main.transform.position = mCameraPosition;
		Camera.main.transform.rotation = mCameraRotation;

		//odezwij klocki auta (jesli jest odkrecana nakretka) lub tez panel wiadra
		if (detached)
		{
			Player.mCar.DetachUnit();
		}
	}

	void Update () {

		//rotacja klucza jesli poprawny, myszka lub klocek
		if (Gui.mInput == null && GuiInput.mIsDown)
		{
			if (!mRotating) { //pierwsze wcisniecie na klocek przykrecenia
				// The first touch decides the action. On the wrench set it opens the toolbox, and
				// on the wrench it starts a turn. Anything else is ignored until release.
				Physics.Raycast(Camera.main.ScreenPointToRay(GuiInput.mPositionWorld), out mHit);
				//przytrzymanie na zestawie kluczy otwiera skrzynke narzedziowa
				if (mHit.collider != null)
				{
					//jesli wrench = set
					if (mHit.collider.gameObject == WrenchSet.gameObject || mHit.collider.gameObject == WrenchSocketSet.gameObject)
					{
						{
							//wyswietl wiadro
							gameObject.SetActive(false);
							Player.mCar.SetPlace(ECarPlace.Toolbox);
							Player.mToolbox.Show();
							//wyczysc input bo pozniej w tym samym dotyku pozycja jest rejestrowana w drugim klocku
							//i przeskakuje, wtedy dzieki temu clear druga pozycja wystapi dopiero
							//przy pierwszym poruszeniu ekranu jeszcze raz gdy ma byc.
							GuiInput.Clear();
						}
						return;
					}
				}
				//rozpocznij rotacje
				if (mHit.collider != null)
				{
					if (mHit.collider.gameObject == Wrench.gameObject || mHit.collider.gameObject == WrenchSocket.gameObject)
					{
						// mBegin is the touch relative to the wrench's screen position, so the
						// angles below are measured around the wrench.
						mCenter = Camera.main.WorldToScreenPoint(gameObject.transform.position);
						mBegin.x = GuiInput.mPositionWorld.x - mCenter.x;
						mBegin.y = GuiInput.mPositionWorld.y - mCenter.y;
						mRotating = true;
					}
				}
			}
			else
			{//zaczeto juz obracac: przekrecaj zawor jesli przytrzymywany dotyk
				Physics.Raycast(Camera.main.ScreenPointToRay(GuiInput.mPositionWorld), out mHit);
				//rotacja aktywna jesli dotyk na kluczu
				if (mHit.collider != null)
				{
					//rotate only if it is the right direction
					if (mHit.collider.gameObject == Wrench.gameObject || mHit.collider.gameObject == WrenchSocket.gameObject)
					{
						//jesli dotyk nadal na kluczu to rotujemy na takiej samej wysokosci z jaka kliknieto poczatek

						mEnd.x = GuiInput.mPositionWorld.x - mCenter.x;
						mEnd.y = GuiInput.mPositionWorld.y - mCenter.y;

						// Vector2.Angle is unsigned, 0 to 180. The cross product z
						// (mBegin.x*mEnd.y - mBegin.y*mEnd.x) gives the direction. Mathf.Sign
						// returns 1 for 0, so no movement counts as forward.
						float angle = Vector2.Angle(mBegin, mEnd);
						float sign = Mathf.Sign(Vector3.Cross(mBegin, mEnd).z);

						if (sign >= 0) //rotacja tylko w jedna strone
						{
							gameObject.transform.Rotate(Vector3.down, angle);

							mAngle += angle;
							if (mAngle >= mAngleComplete)
							{
								Hide(true);
								//tutorial:
								if (Gui.mTutorial.mActive)
								{
									Gui.mTutorial.SetNext("ScrewDone");
								}
							}
							else
							{//przekrecono troche wiec obrocmy label o jakąś %
								// Example: 270 of 540 degrees shows "50%"; the cast drops any
								// fraction.
								Gui.mCar.mScrew.SetInfo(((int)(mAngle * 100 / mAngleComplete)) + "%");
							}
						}

						// mBegin advances even after a backward step, so backward motion is
						// dropped and never subtracted from mAngle.
						mBegin = mEnd;
					}
				}
			}
		}
		else
		{//byl tryb uzycia klucza ale skonczono i wyszło sie poza klocek lub nie przytrzymywano myszy wiec blokada mRotating
			// Releasing, or any other GUI input, ends the turn while mAngle keeps its progress.
			// The next touch must hit the wrench again to resume.
			mRotating = false;
		}
	}

	private void MessageShow()
	{
		Gui.mMessage.SetInfo(Localization.Get(ETranslate.WrenchNotCorrect));
		// Removed again in MessageHide, so repeated wrong choices do not stack handlers.
		Gui.mMessage.mButtonOk.onClick += onClickMessageOk;
		Gui.ShowMessage();
	}

	private void MessageHide()
	{
		Gui.mMessage.mButtonOk.onClick -= onClickMessageOk;
		Gui.HideMessage();
	}
	
	//-----------------------------------------------------------
	private void onClickMessageOk(GuiButton button, object tag)
	{
		MessageHide();
	}
}
