/*
 * Runs a step-by-step tutorial overlay. A numbered state picks the popup text, where a pointing
 * arrow goes, and which GUI controls accept input. The state advances when the event the current
 * step waits for arrives. Start, StartVulcanization, StartToolbox and StartRepair each set the
 * first state of one of four sequences and call SetData, which applies that step and stores in
 * mContinue the key it waits for. Render, called each frame, polls Continue for click-through
 * steps, animates the popup scale and draws the bobbing, fading arrow. SetNext and SelectUnit let
 * other code report events by key.
 */
using UnityEngine;

public class GuiTutorial : GuiWindow
{
	private GuiPopup mPopup;
	private GuiText mText;
	private GuiText mTextContinue;
	private GuiImage mArrow;
	
	/// <summary>
	/// True while the arrow is drawn and animated; HideArrow clears it, and each ShowArrow call
	/// sets it again.
	/// </summary>
	private bool mArrowActive = false;
	/// <summary>
	/// True during the arrow's fade-in. Render raises mArrowAlpha by 2 per second until it reaches
	/// 1, so the fade takes about half a second.
	/// </summary>
	private bool mArrowShowing = false;
	private float mArrowAlpha = 0.0f;
	/// <summary>
	/// Which leg of the bob the arrow is on: 0 and 1 move it on the y axis, 2 and 3 on the x axis.
	/// Render flips 0 with 1 and 2 with 3 at the end of each leg.
	/// </summary>
	private int mArrowDir = 0;
	/// <summary>
	/// Base position of the current bob leg. ShowArrow offsets it by mArrowMove, and Render shifts
	/// it each time the leg flips.
	/// </summary>
	private int mArrowX = 0;
	private int mArrowY = 0;
	/// <summary>
	/// Distance covered so far in the current bob leg. It grows at 40 per second, so a leg of
	/// mArrowMove = 20 lasts about 0.5 seconds.
	/// </summary>
	private float mArrowMoving = 0.0f;
	private float mArrowMove = 20.0f;

	/// <summary>
	/// Uniform scale used for the popup's grow and shrink animation. Showing raises it toward 1 and
	/// Hiding lowers it toward 0.01.
	/// </summary>
	private float mScale = 1.0f;
	
	/// <summary>
	/// Current tutorial step. The main sequence uses 0–44, vulcanization 100–109, toolbox 200–207
	/// and repair 300–303. The methods that advance it only ever add one.
	/// </summary>
	private int mState = 0;
	/// <summary>
	/// Event key the current step waits for. "Input" means a click anywhere continues; any other
	/// key must be reported through SetNext or SelectUnit.
	/// </summary>
	private string mContinue = string.Empty;
	/// <summary>
	/// Set once a press is seen during an "Input" step, so that Continue advances on the following
	/// frame where the pointer is no longer held down.
	/// </summary>
	private bool mContinueClick = false;

	/// <summary>
	/// Public flag that is true while a sequence is running. The last step of each sequence clears
	/// it.
	/// </summary>
	public bool mActive = false;

	//-----------------------------------------------------------------------------
	// GuiTutorial()
	//-----------------------------------------------------------------------------
	public GuiTutorial()
	{
		// Places the popup 500×240, centered and 50 down. The child texts below are positioned
		// relative to this mRect, so it must be set first.
		SetPosition(0, 50, 500, 240, EAlign.Center);
		mWindowState = EWindowState.Normal;
		
		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height);
		
		mText = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 480, 200, Content.mColorText, string.Empty);
		// The main text is shifted 30 up from the window center, which leaves room at the bottom
		// for the continue hint.
		mText.SetPosition(mRect, 0, -30, EAlign.Center);
		
		mTextContinue = new GuiText(Content.mFontSmall, TextAnchor.LowerCenter, 400, 30, Content.mColorText, Localization.Get(ETranslate.Continue));
		mTextContinue.SetPosition(mRect, 0, -20, EAlign.Down);
		
		mArrow = new GuiImage(Content.mTextureMainMenu, 141);

		// The window ends up Disabled, so Render draws no popup until a step calls ShowSilent.
		mWindowState = EWindowState.Disabled;
	}

	//-----------------------------------------------------------------------------
	// Render()
	//-----------------------------------------------------------------------------
	public override void Render()
	{
		if (mWindowState != EWindowState.Disabled)
		{
			// Click-to-continue is polled only while the popup is fully shown and the step waits
			// for "Input". Clicks during the grow or shrink animation are therefore ignored.
			if (mWindowState == EWindowState.Normal && mContinue == "Input")
			{
				Continue();
			}
			
			// ScaleAroundPivot in Showing and Hiding changes GUI.matrix. The matrix is saved here
			// and restored after the group, so that the arrow and anything drawn later are not
			// scaled.
			Matrix4x4 matrix = GUI.matrix;
			switch (mWindowState)
			{
				case EWindowState.Hide:
					Hiding();
					break;
					
				case EWindowState.Show:
					Showing();
					break;
			}

			GUI.BeginGroup(mRect);
			mPopup.Render();
			mText.Render();
			mTextContinue.Render();
			GUI.EndGroup();
			
			GUI.matrix = matrix;
		}
		
		// The arrow is drawn outside the popup group and after the matrix is restored, so it
		// appears at screen coordinates even while the popup is hidden.
		if (mArrowActive)
		{
			// Advances the current bob leg. Each case switches leg when the progress passes
			// mArrowMove and moves the base so the motion reverses smoothly.
			mArrowMoving += Gui.mDeltaTime * 40.0f;
			switch (mArrowDir)
			{
				// Trace for ShowArrowUp at y = 100: ShowArrow sets mArrowY to 120, so this leg
				// moves from 120 to 100. The base then becomes 100 and case 1 moves back to 120,
				// so the arrow swings between y and y+20.
				case 0 :
					if (mArrowMoving > mArrowMove)
					{
						mArrowMoving = 0.0f;
						mArrowDir = 1;
						mArrowY -= (int)mArrowMove;
					}
					mArrow.mRect.y = mArrowY - mArrowMoving;
					break;
				
				case 1 :
					if (mArrowMoving > mArrowMove)
					{
						mArrowMoving = 0.0f;
						mArrowDir = 0;
						mArrowY += (int)mArrowMove;
					}
					mArrow.mRect.y = mArrowY + mArrowMoving;
					break;
				
				// For left-pointing arrows (direction 3 from ShowArrow), x swings between the
				// target x and x+20. For direction 2 it swings between x-20 and x.
				case 2 :
					if (mArrowMoving > mArrowMove)
					{
						mArrowMoving = 0.0f;
						mArrowDir = 3;
						mArrowX += (int)mArrowMove;
					}
					mArrow.mRect.x = mArrowX + mArrowMoving;
					break;
				
				case 3 :
					if (mArrowMoving > mArrowMove)
					{
						mArrowMoving = 0.0f;
						mArrowDir = 2;
						mArrowX -= (int)mArrowMove;
					}
					mArrow.mRect.x = mArrowX - mArrowMoving;
					break;
			}
			
			// Once the fade-in finishes, the alpha stays at 1 and the arrow renders at whatever
			// alpha it last had.
			if (mArrowShowing)
			{
				mArrowAlpha += Gui.mDeltaTime * 2.0f;
				if (mArrowAlpha >= 1.0f)
				{
					mArrow.mColor.a = mArrowAlpha = 1.0f;
					mArrowShowing = false;
				}
				mArrow.mColor.a = mArrowAlpha;
				mArrow.Render();
			}
			else
			{
				mArrow.Render();
			}
		}
	}

	/// <summary>
	/// Starts the main tutorial at step 0. Step 0 locks the main GUI input and shows the welcome
	/// text.
	/// </summary>
	public void Start()
	{
		mActive = true;
		mState = 0;
		SetData();
	}
	
	public void StartVulcanization()
	{
		mActive = true;
		mState = 100;
		SetData();
	}
	
	public void StartToolbox()
	{
		mActive = true;
		mState = 200;
		SetData();
	}
	
	public void StartRepair()
	{
		mActive = true;
		mState = 300;
		SetData();
	}
	
	/// <summary>
	/// Two-phase click. The first call that sees a press only records it. A later call, once the
	/// pointer is no longer held down, advances one step. This keeps a single press from skipping
	/// several steps.
	/// </summary>
	public void Continue()
	{
		if (mContinueClick && GuiInput.mIsDown == false)
		{
			mState++;
			SetData();
			mContinueClick = false;
		}
		else if (mContinueClick == false && GuiInput.mDown == true)
		{
			mContinueClick = true;
		}
	}
	
	/// <summary>
	/// Advances one step only when the reported key equals mContinue exactly. Keys for other steps
	/// are ignored, so events can be reported at any time.
	/// </summary>
	public void SetNext(string data)
	{
		if (data == mContinue)
		{
			mState++;
			SetData();
		}
	}
	
	/// <summary>
	/// Like SetNext, but advances when mContinue appears anywhere inside data, so a longer event
	/// string can still match the waited-for key.
	/// </summary>
	public void SelectUnit(string data)
	{
		if (data.IndexOf(mContinue) != -1)
		{
			mState++;
			SetData();
		}
	}

	/// <summary>
	/// Applies the step in mState: it sets the texts, shows or hides the popup, points the arrow
	/// and enables or disables specific controls. mContinue is cleared first, so a step that sets
	/// no key leaves it empty. A state number with no case only clears it.
	/// </summary>
	public void SetData()
	{
		mContinue = string.Empty;
		switch (mState)
		{
			case 0 :
				mText.SetText(Localization.Get(ETranslate.TutorialWelcome));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				// Locks the main GUI input for the whole main sequence. Step 44 unlocks it again.
				Gui.SetInput(false);
				break;
				
			case 1 :
				mText.SetText(Localization.Get(ETranslate.TutorialMainInfo));
				mContinue = "Input";
				ShowArrowUp(150, 40);
				break;

			case 2 :
				mText.SetText(Localization.Get(ETranslate.TutorialOrders));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueOrders));
				mContinue = "Orders";
				ShowArrowMainUp(Gui.mButtonOrders);
				Gui.mButtonOrders.mInput = true;
				Gui.mOrders.mButtonBack.mInput = false;
				break;
				
			case 3 :
				mText.SetText(Localization.Get(ETranslate.TutorialOrder));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueOrder));
				mContinue = "Order";
				ShowArrowDown((int)(Gui.mWidth * 0.5f), 110);
				// Starts at index 1, so only the first order in the list stays clickable.
				for (int i = 1; i < Gui.mOrders.mOrders.mList.Count; i++)
				{
					Gui.mOrders.mOrders.mList[i].mInput = false;
				}
				Gui.mButtonOrders.mInput = false;
				break;
				
			case 4 :
				HideSilent();
				mContinue = "SetOrder";
				ShowArrowLeft(Gui.mOrderInfo, Gui.mOrderInfo.mButtonService);
				for (int i = 0; i < Gui.mOrders.mOrders.mList.Count; i++)
				{
					Gui.mOrders.mOrders.mList[i].mInput = true;
				}
				Gui.mOrderInfo.SetInput(false);
				Gui.mOrderInfo.mButtonService.mInput = true;
				break;
				
			case 5 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceStart));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				Gui.mOrderInfo.SetInput(true);
				Gui.mOrders.mButtonBack.mInput = true;
				Gui.mOrders.mOrders.mInput = true;
				break;
				
			case 6 :
				HideSilent();
				mContinue = "ServiceStart";
				ShowArrowDown((int)(Gui.mWidth * 0.5f), (int)(Gui.mHeight * 0.5f) - 40);
				// Turns off workshop touch for this step; the following steps in this sequence
				// leave it untouched.
				Player.mWorkshop.mTouch = false;
				break;
				
			case 7 :
				mContinue = "ServiceStarted";
				// Sets the car's service time to zero before the step that waits for
				// "ServiceStarted".
				Player.mCar.mService.mTime = 0;
				ShowArrowLeft(Gui.mMessage, Gui.mMessage.mButtonOk);
				Gui.mMessage.mButtonCancel.mInput = false;
				Gui.mCar.SetInput(false);
				break;
				
			case 8 :
				// The car is disabled while the popup explains the service. Step 13 re-enables it
				// so a unit can be picked, and step 14 disables it again.
				Player.mCar.enabled = false;
				ShowSilent();
				mText.SetText(Localization.Get(ETranslate.TutorialServiceDescription));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				mContinue = "Input";
				Gui.mMessage.mButtonCancel.mInput = true;
				HideArrow();
				break;
				
			case 9 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceInfo));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueService));
				mContinue = "Service";
				ShowArrowMainUp(Gui.mButtonService);
				Gui.mButtonService.mInput = true;
				break;
				
			case 10 :
				HideSilent();
				mContinue = "ServiceBack";
				ShowArrowDown((int)(Gui.mWidth * 0.5f), Gui.mHeight - 40);
				Gui.mButtonService.mInput = false;
				break;
				
			case 11 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceWheel));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				break;
				
			case 12 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceDiagnostics));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				mContinue = "Input";
				break;
				
			case 13 :
				HideSilent();
				Player.mCar.enabled = true;
				mContinue = "Kolo";
				// Disables the collider of every unit whose name does not contain "Kolo". This
				// leaves only those units selectable for the "Kolo" event that ends this step.
				foreach (Unit unit in Player.mCar.mUnits)
				{
					if (unit.mCollider != null && unit.name.IndexOf("Kolo") == -1)
					{
						unit.mCollider.collider.enabled = false;
					}
				}
				break;
				
			case 14 :
				// Disables all colliders and moves the red status to the selected unit. Any other
				// red unit takes the selected unit's status value and becomes green with status
				// 88, so only the selected unit shows red for the diagnostics steps.
				foreach (Unit unit in Player.mCar.mUnits)
				{
					if (unit.mCollider != null)
					{
						unit.mCollider.collider.enabled = false;
					}
					if (unit.mStatusBaseType == EUnitStatus.Red && unit != Car.mSelectedUnit)
					{
						Car.mSelectedUnit.mStatus = unit.mStatus;
						Car.mSelectedUnit.mStatusBaseType = EUnitStatus.Red;
						unit.mStatusBaseType = EUnitStatus.Green;
						unit.mStatus = 88;
					}
				}
				mText.SetText(Localization.Get(ETranslate.TutorialWheelSelected));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueDiagnostics));
				ShowSilent();
				mContinue = "UnitDiagnosed";
				Player.mCar.enabled = false;
				ShowArrowLeft(Gui.mCar.mUnit, Gui.mCar.mUnit.mButtonDiagnostics);
				Gui.mCar.mUnit.SetInput(false);
				Gui.mCar.mUnit.mButtonDiagnostics.mInput = true;
				break;
				
			case 15 :
				mText.SetText(Localization.Get(ETranslate.TutorialWheelDiagnostics));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				mContinue = "Input";
				HideArrow();
				Gui.mCar.mUnit.mButtonDiagnostics.mInput = false;
				break;
				
			case 16 :
				mText.SetText(Localization.Get(ETranslate.TutorialGroupDiagnostics));
				mContinue = "Input";
				ShowArrowRight(Gui.mCar, Gui.mCar.mButtonDiagnostics);
				break;
				
			case 17 :
				mText.SetText(Localization.Get(ETranslate.TutorialWheelDetach));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueDetach));
				mContinue = "Detach";
				ShowArrowLeft(Gui.mCar.mUnit, Gui.mCar.mUnit.mButtonDetach);
				Gui.mCar.mUnit.mButtonDetach.mInput = true;
				Gui.mCar.mDetached.SetInput(false);
				Gui.mCar.mDetached.mItems.SetInput(false);
				break;
				
			case 18 :
				HideSilent();
				mContinue = "AttachedDetached";
				HideArrow();
				Gui.mCar.mUnit.mButtonDetach.mInput = false;
				break;

			case 19 :
				mText.SetText(Localization.Get(ETranslate.TutorialWheelDetached));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueDetached));
				ShowSilent();
				mContinue = "Detached";
				ShowArrowRight(Gui.mCar, Gui.mCar.mButtonDetached);
				Gui.mCar.mButtonDetached.mInput = true;
				break;
				
			case 20 :
				mText.SetText(Localization.Get(ETranslate.TutorialWheelDetachedInfo));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				mContinue = "Input";
				HideArrow();
				Gui.mCar.mButtonDetached.mInput = false;
				break;
				
			case 21 :
				mText.SetText(Localization.Get(ETranslate.TutorialWheelReplace));
				mContinue = "Input";
				break;
				
			case 22 :
				HideSilent();
				mContinue = "SelectUnit";
				// Points at the first entry of the detached-items list. This step assumes the list
				// has at least one entry.
				ShowArrowLeft(Gui.mCar.mDetached, Gui.mCar.mDetached.mItems.mList[0]);
				Gui.mCar.mDetached.mItems.SetInput(true);
				break;
				
			case 23 :
				mContinue = "ReplaceUnit";
				ShowArrowLeft(Gui.mCar.mDetached, Gui.mCar.mDetached.mButtonReplace);
				Gui.mCar.mDetached.mButtonReplace.mInput = true;
				break;
				
			case 24 :
				mContinue = "AttachUnit";
				ShowArrowLeft(Gui.mCar.mDetached, Gui.mCar.mDetached.mButtonAttach);
				Gui.mCar.mDetached.mButtonReplace.mInput = false;
				Gui.mCar.mDetached.mButtonAttach.mInput = true;
				break;

			case 25 :
				mContinue = "ServiceComplete";
				HideArrow();
				break;
				
			case 26 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceComplete));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				break;
				
			case 27 :
				HideSilent();
				mContinue = "ServiceEnd";
				ShowArrowLeft(Gui.mServiceComplete, Gui.mServiceComplete.mButtonOk);
				// Restores the colliders that steps 13 and 14 disabled.
				foreach (Unit unit in Player.mCar.mUnits)
				{
					if (unit.mCollider != null)
					{
						unit.mCollider.collider.enabled = true;
					}
				}
				break;
				
			case 28 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceNext));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				break;
				
			case 29 :
				mText.SetText(Localization.Get(ETranslate.TutorialServiceImportant));
				mContinue = "Input";
				break;
				
			case 30 :
				mText.SetText(Localization.Get(ETranslate.TutorialTasks));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueTasks));
				mContinue = "Tasks";
				ShowArrowMainUp(Gui.mButtonTasks);
				Gui.mButtonTasks.mInput = true;
				break;
				
			case 31 :
				mText.SetText(Localization.Get(ETranslate.TutorialTasksCoins));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueBack));
				mContinue = "TasksBack";
				ShowArrowDown((int)(Gui.mWidth * 0.5f), Gui.mHeight - 40);
				Gui.mButtonTasks.mInput = false;
				break;
			
			case 32 :
				mText.SetText(Localization.Get(ETranslate.TutorialShopParts));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				mContinue = "Input";
				HideArrow();
				break;
				
			case 33 :
				mText.SetText(Localization.Get(ETranslate.TutorialShopPartsBuy));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueWorkshop));
				mContinue = "Workshop";
				ShowArrowMainUp(Gui.mButtonWorkshop);
				Gui.mButtonWorkshop.mInput = true;
				Gui.mWorkshop.SetInput(false);
				break;
				
			case 34 :
				HideSilent();
				mContinue = "Parts";
				ShowArrowWorkshop(Gui.mWorkshop.mButtonWarehouse);
				Gui.mButtonWorkshop.mInput = false;
				Gui.mWorkshop.mButtonWarehouse.mInput = true;
				Gui.mWorkshop.mWarehouse.SetInput(false);
				break;
				
			case 35 :
				HideSilent();
				mContinue = "PartsWheel";
				ShowArrowWorkshop(Gui.mWorkshop.mWarehouse.mButtonWheel);
				Gui.mWorkshop.mWarehouse.mButtonWheel.mInput = true;
				Gui.mWorkshop.mWarehouse.mWheelParts.SetInput(false);
				break;
				
			case 36 :
				mText.SetText(Localization.Get(ETranslate.TutorialShopWheelBuy));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				// Freezes scrolling of the wheel-parts list so the item pointed at in step 37
				// stays in place. Step 41 re-enables scrolling.
				Gui.mWorkshop.mWarehouse.mWheelParts.mInputScroll = false;
				break;
				
			case 37 :
				HideSilent();
				mContinue = "PartSelected";
				ShowArrowLeft(Gui.mWorkshop, Gui.mWorkshop.mWarehouse.mWheelParts.mList[0]);
				Gui.mPartBuy.SetInput(false);
				Gui.mWorkshop.mWarehouse.mWheelParts.SetInput(true);
				break;
				
			case 38 :
				mContinue = "PartPlus";
				ShowArrowLeft(Gui.mPartBuy, Gui.mPartBuy.mButtonPlus);
				Gui.mPartBuy.mButtonPlus.mInput = true;
				Gui.mWorkshop.mWarehouse.mWheelParts.SetInput(false);
				break;
				
			case 39 :
				mContinue = "PartBought";
				ShowArrowLeft(Gui.mPartBuy, Gui.mPartBuy.mButtonBuy);
				Gui.mPartBuy.mButtonPlus.mInput = false;
				Gui.mPartBuy.mButtonBuy.mInput = true;
				break;
				
			case 40 :
				mText.SetText(Localization.Get(ETranslate.TutorialShopWheelBought));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueBack));
				ShowSilent();
				mContinue = "PartsHome";
				ShowArrowDown(Gui.mWorkshop.mButtonHome.GetCenterX(), Gui.mHeight - 40);
				Gui.mWorkshop.mButtonHome.mInput = true;
				break;
				
			case 41 :
				mText.SetText(Localization.Get(ETranslate.TutorialStatistics));
				mTextContinue.SetText(Localization.Get(ETranslate.TutorialContinueStatistics));
				mContinue = "Statistics";
				ShowArrowUp(150, 40);
				Gui.mMain.mButton.mInput = true;
				Gui.mWorkshop.mWarehouse.mWheelParts.SetInput(true);
				Gui.mWorkshop.mWarehouse.mWheelParts.mInputScroll = true;
				Gui.mStatistics.mItems.SetInput(false);
				break;
				
			case 42 :
				HideSilent();
				mContinue = "StatisticsBack";
				ShowArrowDown((int)(Gui.mWidth * 0.5f), Gui.mHeight - 40);
				Gui.mMain.mButton.mInput = false;
				break;

			case 43 :
				mText.SetText(Localization.Get(ETranslate.TutorialComplete));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				Gui.mStatistics.mItems.SetInput(true);
				break;
				
			case 44 :
				HideSilent();
				// Ends the main sequence: input is restored on every panel locked during it, and
				// the completion flag is saved so the tutorial is recorded as done.
				mActive = false;
				Gui.SetInput(true);
				Gui.mCar.SetInput(true);
				Gui.mCar.mUnit.SetInput(true);
				Gui.mCar.mDetached.SetInput(true);
				Gui.mWorkshop.SetInput(true);
				Gui.mWorkshop.mWarehouse.SetInput(true);
				Gui.mPartBuy.SetInput(true);
				Player.mTutorial = true;
				Player.Save();
				break;
				
			#region Vulcanization

			case 100 :
				mText.SetText(Localization.Get(ETranslate.TutorialVulcanizationTireOut));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				Gui.SetInput(false);
				Gui.mCar.SetInput(false);
				Gui.mCar.mVulcanization.SetInput(false);
				// In the vulcanization sequence, Player.mVulcanization is disabled while a popup
				// is read and enabled for the action steps that wait on a named event.
				Player.mVulcanization.enabled = false;
				ShowArrowLeft(Gui.mCar.mVulcanization, Gui.mCar.mVulcanization.mIcon);
				break;
				
			case 101 :
				HideSilent();
				mContinue = "TireIn";
				Player.mVulcanization.enabled = true;
				break;
				
			case 102 :
				mText.SetText(Localization.Get(ETranslate.TutorialVulcanizationTireIn));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				Player.mVulcanization.enabled = false;
				break;
				
			case 103 :
				HideSilent();
				mContinue = "Air";
				Player.mVulcanization.enabled = true;
				break;
				
			case 104 :
				mText.SetText(Localization.Get(ETranslate.TutorialVulcanizationAir));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				break;
				
			case 105 :
				HideSilent();
				mContinue = "AirDone";
				ShowArrowUp(Gui.mCar.mVulcanizationAir, Gui.mCar.mVulcanizationAir.mButtonPlus);
				break;
				
			case 106 :
				mContinue = "Balancing";
				HideArrow();
				break;
				
			case 107 :
				mText.SetText(Localization.Get(ETranslate.TutorialVulcanizationBalancing));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				ShowArrowLeft(Gui.mCar.mVulcanization, Gui.mCar.mVulcanization.mIcon);
				Player.mVulcanization.enabled = false;
				break;
				
			case 108 :
				HideSilent();
				mContinue = "Balanced";
				Player.mVulcanization.enabled = true;
				break;

			case 109 :
				mActive = false;
				Gui.SetInput(true);
				Gui.mCar.SetInput(true);
				Gui.mCar.mVulcanization.SetInput(true);
				HideArrow();
				Player.mTutorialVulcanization = true;
				Player.Save();
				break;
				
			#endregion
			
			#region Toolbox

			case 200 :
				mText.SetText(Localization.Get(ETranslate.TutorialToolBoxInfo));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				Gui.SetInput(false);
				Gui.mCar.SetInput(false);
				Player.mToolScrew.enabled = false;
				break;
				
			case 201 :
				mText.SetText(Localization.Get(ETranslate.TutorialToolBoxKey));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				break;
				
			case 202 :
				HideSilent();
				mContinue = "Toolbox";
				// Left arrow at a fixed point 100 left of and 50 below the screen center, since no
				// control is passed here.
				ShowArrowLeft((int)(Gui.mWidth * 0.5f - 100.0f), (int)(Gui.mHeight * 0.5f + 50.0f));
				Player.mToolScrew.enabled = true;
				break;
				
			case 203 :
				mText.SetText(Localization.Get(ETranslate.TutorialToolBoxChoose));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				HideArrow();
				Player.mToolbox.enabled = false;
				break;
				
			case 204 :
				HideSilent();
				mContinue = "WrenchCorrected";
				Player.mToolbox.enabled = true;
				break;
				
			case 205 :
				mText.SetText(Localization.Get(ETranslate.TutorialToolScrew));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				ShowArrowLeft(Gui.mCar.mScrew, Gui.mCar.mScrew.mIcon);
				Player.mToolScrew.enabled = false;
				break;
				
			case 206 :
				HideSilent();
				mContinue = "ScrewDone";
				Player.mToolScrew.enabled = true;
				break;
				
			case 207 :
				HideArrow();
				mActive = false;
				Gui.SetInput(true);
				Gui.mCar.SetInput(true);
				Player.mTutorialToolbox = true;
				Player.Save();
				break;
				
			#endregion
			
			#region Repair

			case 300 :
				mText.SetText(Localization.Get(ETranslate.TutorialRepairInfo));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				Gui.SetInput(false);
				Gui.mCar.SetInput(false);
				Gui.mCar.mUnitRepair.SetInput(false);
				UnitRepair.mRepair.enabled = false;
				break;
				
			case 301 :
				mText.SetText(Localization.Get(ETranslate.TutorialRepair));
				mTextContinue.SetText(Localization.Get(ETranslate.Continue));
				ShowSilent();
				mContinue = "Input";
				ShowArrowLeft(Gui.mCar.mUnitRepair, Gui.mCar.mUnitRepair.mIcon);
				break;
				
			case 302 :
				HideSilent();
				mContinue = "Repaired";
				UnitRepair.mRepair.enabled = true;
				break;
				
			case 303 :
				HideArrow();
				mActive = false;
				Gui.SetInput(true);
				Gui.mCar.SetInput(true);
				Gui.mCar.mUnitRepair.SetInput(true);
				Player.mTutorialRepair = true;
				Player.Save();
				break;
				
			#endregion
		}
	}

	/// <summary>
	/// Positions the arrow image at (x, y), turns it on with a fresh fade-in, and sets the bob
	/// base. The base is pre-offset by mArrowMove against the first leg's motion, so the first leg
	/// ends exactly at (x, y).
	/// </summary>
	public void ShowArrow(int x, int y, int dir)
	{
		mArrow.SetPosition(x, y);
		
		mArrowActive = true;
		mArrowShowing = true;
		mArrowAlpha = 0.0f;
		mArrowX = x;
		mArrowY = y;
		mArrowDir = dir;
		switch (mArrowDir)
		{
			case 0 :
				mArrowY += (int)mArrowMove;
				break;
				
			case 1 :
				mArrowY -= (int)mArrowMove;
				break;
				
			case 2 :
				mArrowX -= (int)mArrowMove;
				break;
				
			case 3 :
				mArrowX += (int)mArrowMove;
				break;
		}
	}

	public void ShowArrowUp(GuiWindow window, GuiItem item)
	{
		// The arrow is horizontally centered on the item and its top edge sits 10 above the item's
		// bottom, converted to screen space by adding the window origin.
		ShowArrowUp((int)window.mRect.x + item.GetCenterX(), (int)window.mRect.y + item.GetDown() - 10);
	}
	
	public void ShowArrowUp(int x, int y)
	{
		mArrow.SetImage(Content.mTextureMainMenu, 141);
		// Centers the image on x. Direction 0 makes the arrow swing between y and y+20.
		ShowArrow(x - (int)(mArrow.GetWidth() * 0.5f), y, 0);
	}

	public void ShowArrowMainUp(GuiItem item)
	{
		// Used for top-bar buttons, whose coordinates are taken directly as screen space; the top
		// edge sits 20 above the button's bottom.
		ShowArrowUp(item.GetCenterX(), item.GetDown() - 20);
	}
	
	public void ShowArrowDown(int x, int y)
	{
		mArrow.SetImage(Content.mTextureMainMenu, 127);
		// Centers on x and subtracts the image height, so the arrow's bottom edge is at y. It then
		// swings between y-20-height and y-height.
		ShowArrow(x - (int)(mArrow.GetWidth() * 0.5f), y - mArrow.GetHeight(), 1);
	}
	
	public void ShowArrowLeft(int x, int y)
	{
		mArrow.SetImage(Content.mTextureMainMenu, 128);
		// The arrow's left edge is at x and it is vertically centered on y. Direction 3 swings it
		// between x and x+20.
		ShowArrow(x, y - (int)(mArrow.GetHeight() * 0.5f), 3);
	}
	
	public void ShowArrowLeft(GuiWindow window, GuiItem item)
	{
		// A negative window x is treated as 0. For example, window x = -50 and item right = 200
		// give x = 190, and the arrow then points at the item's right edge from 10 inside it.
		ShowArrowLeft((int)(window.mRect.x > 0.0f ? window.mRect.x : 0.0f) + item.GetRight() - 10, (int)window.mRect.y + item.GetCenterY() - 6);
	}
	
	public void ShowArrowLeft(GuiWindow window, GuiListItem item)
	{
		// The x position sums the window, item and list origins plus the item width, which is
		// mItemSize for single-column lists and mMultiItemSize otherwise, minus 10. The y position
		// targets the vertical middle of the row.
		ShowArrowLeft((int)(window.mRect.x + item.mRect.x + item.mList.mRect.x + (item.mList.mMultiItems == 1 ? item.mList.mItemSize : item.mList.mMultiItemSize)) - 10, (int)(window.mRect.y + item.mList.mRect.y + item.mRect.y + item.mRect.height * 0.5f));
	}
	
	public void ShowArrowRight(int x, int y)
	{
		mArrow.SetImage(Content.mTextureMainMenu, 129);
		// The arrow's right edge is at x and it is vertically centered on y. Direction 2 swings it
		// between x-20 and x.
		ShowArrow(x - mArrow.GetWidth(), y - (int)(mArrow.GetHeight() * 0.5f), 2);
	}
	
	public void ShowArrowRight(GuiWindow window, GuiItem item)
	{
		// Points at the item's left edge, with 10 of overlap.
		ShowArrowRight((int)window.mRect.x + item.GetX() + 10, (int)window.mRect.y + item.GetCenterY() - 6);
	}

	public void ShowArrowWorkshop(GuiItem item)
	{
		// Item coordinates are offset by Gui.mMainHeight to reach screen space, so the arrow's
		// bottom lands at the item's top.
		ShowArrowDown(item.GetCenterX(), Gui.mMainHeight + item.GetY());
	}
	
	public void HideArrow()
	{
		// Alpha is zeroed so that a later ShowArrow always restarts the fade from transparent.
		mArrow.mColor.a = 0.0f;
		mArrowActive = false;
	}

	//-----------------------------------------------------------------------------
	// Showing()
	//-----------------------------------------------------------------------------
	public void Showing()
	{
		// Grows at 5 per second, so going from 0.01 to 1 takes about 0.2 seconds. The scale is
		// clamped to 1 once the window is marked shown.
		mScale += Gui.mDeltaTime * 5.0f;
		if (mScale >= 1.0f)
		{
			SetShowed();
			mScale = 1.0f;
		}
		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	//-----------------------------------------------------------------------------
	// Hiding()
	//-----------------------------------------------------------------------------
	public void Hiding()
	{
		// Shrinks at the same rate and stops at 0.01 instead of 0, which keeps the scale nonzero.
		mScale -= Gui.mDeltaTime * 5.0f;
		if (mScale <= 0.01f)
		{
			SetHided();
			mScale = 0.01f;
		}
		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	//-----------------------------------------------------------------------------
	// ShowSilent()
	//-----------------------------------------------------------------------------
	public override void ShowSilent()
	{
		base.ShowSilent();
		// Every popup that appears through ShowSilent also plays the popup sound.
		Sound.mPopup.Play();
	}
	
	//-----------------------------------------------------------------------------
	// Show()
	//-----------------------------------------------------------------------------
	public override void Show()
	{
		base.Show();
		// Starts from the smallest scale so that Showing grows the window in.
		mScale = 0.01f;
	}
	
	//-----------------------------------------------------------------------------
	// Hide()
	//-----------------------------------------------------------------------------
	public override void Hide()
	{
		base.Hide();
		// Starts from full size so that Hiding shrinks the window away.
		mScale = 1.0f;
	}
}
