/*
 * Shows a centred popup with a client's image and a localized service text. It has two button
 * layouts: service, prolongation and cancel for an order, or a single OK button otherwise, chosen
 * by the flag given to Set. The window is shown and hidden by scaling the GUI matrix around
 * Gui.mCenter. Show and Hide set the start scale, and Showing or Hiding, called from Render, move
 * it 5 units per second. The matrix is saved before the animation and restored after drawing, so
 * the scaling affects only this window. No click handlers are attached here; the buttons are
 * exposed as public fields.
 */
using UnityEngine;

public class GuiOrderInfo : GuiWindow
{
	private GuiPopup mPopup;
	private GuiImage mIcon;
	private GuiText mText;

	public GuiButton mButtonOk;
	public GuiButton mButtonService;
	public GuiButton mButtonProlongation;
	public GuiButton mButtonCancel;
	
	private bool mOrder = true;
	private float mScale = 1.0f;

	public GuiOrderInfo()
	{
		// A 400 x 320 window centred on screen. It starts in the Normal state, so it accepts input
		// before any Show call.
		SetPosition(400, 320, EAlign.Center);
		mWindowState = EWindowState.Normal;
		
		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height);
		
		mIcon = new GuiImage(Content.mTextureClients, 0);
		mIcon.SetPosition(mRect, 0, 20, EAlign.Up);

		mText = new GuiText(Content.mFontSmall, TextAnchor.UpperCenter, 380, 100, Content.mColorText, string.Empty);
		mText.SetPosition(mRect, 0, mIcon.GetDown() + 20, EAlign.Up);
		
		mButtonOk = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonOk.SetPosition(mRect, 20, -24, EAlign.LeftDown);
		mButtonOk.AddIcon(Content.mTextureMainMenu, 57, 0, -6, EAlign.Center);
		
		mButtonService = new GuiButton(Content.mTextureMainMenu, 31, 56);
		// The OK and service buttons share one position; mOrder decides which of them is drawn and
		// takes input.
		mButtonService.SetPosition(mRect, 20, -24, EAlign.LeftDown);
		mButtonService.AddIcon(Content.mTextureMainMenu, 52, 0, -6, EAlign.Center);

		mButtonProlongation = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonProlongation.SetPosition(mButtonService.GetRight() + 10, mButtonService.GetY());
		mButtonProlongation.AddIcon(Content.mTextureMainMenu, 69, 0, -6, EAlign.Center);

		mButtonCancel = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonCancel.SetPosition(mRect, -20, -24, EAlign.RightDown);
		mButtonCancel.AddIcon(Content.mTextureMainMenu, 101, 0, -6, EAlign.Center);
	}
	
	public void Set(Service service, bool order)
	{
		mIcon.SetImage(Content.mTextureClients, service.mClient);
		mText.SetText(Localization.Get(service.mData.mTranslate));
		// True selects the service, prolongation and cancel layout; false shows only OK.
		mOrder = order;
	}

	public override void Render()
	{
		// Polled every frame, with no owner check; Input itself rejects it unless the window is in
		// the Normal state.
		Input(GuiInput.mPosition);
		
        // Saved because Showing and Hiding change GUI.matrix through ScaleAroundPivot.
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
		mIcon.Render();
		mText.Render();

		if (mOrder)
        {
			// While the player already has a car, the service button is drawn inactive and Input
			// skips it.
			if (Player.mCar == null)
			{
				mButtonService.Render();
			}
			else
			{
				mButtonService.Render(Content.mColorInactive);
			}
			mButtonProlongation.Render();
			mButtonCancel.Render();
		}
		else
        {
			mButtonOk.Render();
        }
		GUI.EndGroup();

		GUI.matrix = matrix;
	}
	
	public override void Input(Vector2 input)
	{
        if (mWindowState != EWindowState.Normal)
        {
            return;
        }

        input.x -= mRect.x;
        input.y -= mRect.y;

        if (mOrder)
        {
			if (Player.mCar == null)
			{
				mButtonService.Input(input);
			}
			mButtonProlongation.Input(input);
			mButtonCancel.Input(input);
		}
		else
        {
			mButtonOk.Input(input);
        }
	}
	
	/// <summary>
	/// Sets the mInput flag on all four buttons at once.
	/// </summary>
	public void SetInput(bool input)
	{
		mButtonOk.mInput = input;
		mButtonService.mInput = input;
		mButtonProlongation.mInput = input;
		mButtonCancel.mInput = input;
	}
	
	public void Showing()
	{
		// From Show's 0.01 start, at 5 per second the popup reaches full size in about 0.2 s and
		// is clamped to 1.
		mScale += Gui.mDeltaTime * 5.0f;
		if (mScale >= 1.0f)
		{
			SetShowed();
			mScale = 1.0f;
		}

		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5.0f;
		// Stops at 0.01 rather than 0 when hidden.
		if (mScale <= 0.01f)
		{
			SetHided();
			mScale = 0.01f;
		}

		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}

	public override void Show()
	{
		base.Show();

		mScale = 0.01f;
	}
	
	public override void Hide()
	{
		base.Hide();

		mScale = 1.0f;
	}
}
