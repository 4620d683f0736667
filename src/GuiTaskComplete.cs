/*
 * Pops up a notice for a completed task with its text and coin reward. Show(Task) fills the text,
 * stores the task as the OK button's tag and hands the window to Gui.ShowPopup. The overridden
 * Show starts the scale at 0.01 and plays the popup sound. Render scales the GUI matrix around the
 * screen centre while growing or shrinking, then restores it. When hiding finishes, SetHided also
 * calls Gui.HidePopupInfo.
 */
using UnityEngine;

public class GuiTaskComplete : GuiWindow
{
	private GuiPopup mPopup;
	
	private GuiText mCongratulationsText;
	
	private GuiText mTaskText;
	
	private GuiImage mIcon;
	
	private GuiText mCountText;
	
	public Task mTask;
	
	public GuiButton mButtonOk;
	
	public GuiTaskComplete()
	{
		SetPosition(500, 300, EAlign.Center);
		mWindowState = EWindowState.Normal;

		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height);
		
		mCongratulationsText = new GuiText(Content.mFontMedium, TextAnchor.UpperCenter, 400, 80, Content.mColorText, Localization.Get(ETranslate.CongratulationsTask));
		mCongratulationsText.SetPosition(mRect, 0, 20, EAlign.Up);
		
		mTaskText = new GuiText(Content.mFontSmall, TextAnchor.MiddleCenter, 400, 180, Content.mColorText, string.Empty);
		mTaskText.SetPosition(mRect, 0, 50, EAlign.Up);

		mIcon = new GuiImage(Content.mTextureMainMenu, 69);
		mIcon.SetPosition(mRect, -mIcon.GetWidth(), -44, EAlign.Down);

		mCountText = new GuiText(Content.mFontBig, TextAnchor.MiddleLeft, 100, 40, Content.mColorText, string.Empty);
		mCountText.SetPosition(mIcon, 4, 0, EAlign.Left);

		mButtonOk = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mButtonOk.SetPosition(mRect, 20, -20, EAlign.LeftDown);
		mButtonOk.AddIcon(Content.mTextureMainMenu, 57, 0, -6, EAlign.Center);
	}
	
	public void Show(Task task)
	{
		mTask = task;
		// The tag carries the task to whichever code handles the OK click; no handler is attached
		// in this class.
		mButtonOk.mTag = task;
		
		mTaskText.SetText(Localization.Get(task.mData.mTranslate, task.mCount));
		mCountText.SetValue(task.mCoins);
		mCountText.SetColor(Content.mColorCoins);
		
		Gui.ShowPopup(this);
	}
	
	private float mScale = 1;
	
	public override void Render()
	{
		// Input is polled every frame, whatever Gui.mInput holds, and is ignored unless the state
		// is Normal.
		Input(GuiInput.mPosition);
		
		// Saved before Showing or Hiding applies ScaleAroundPivot, and restored after drawing, so
		// the scale does not carry into later GUI calls.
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
		mCongratulationsText.Render();
		mTaskText.Render();
		mIcon.Render();
		mCountText.Render();
		mButtonOk.Render();
		GUI.EndGroup();
		
		GUI.matrix = matrix;
	}
	
	public override void Input(Vector2 input)
	{
		if (mWindowState != EWindowState.Normal) return;
		
		input.x -= mRect.x;
		input.y -= mRect.y;
		
		mButtonOk.Input(input);
	}
	
	public void Showing()
	{
		// The scale grows 5 units per second, so going from 0.01 to 1 takes about 0.2 s. It then
		// clamps to 1 and switches to Normal.
		mScale += Gui.mDeltaTime * 5;
		
		if (mScale >= 1)
		{
			SetShowed();
			mScale = 1;
		}
		
		GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
	}
	
	public void Hiding()
	{
		mScale -= Gui.mDeltaTime * 5;
		
		// Clamps at 0.01, the same value Show starts from, then hides the window.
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
		Sound.mPopup.Play();
	}

	public override void Hide()
	{
		base.Hide();
		// The scale goes back to full, so Hiding shrinks from 1.
		mScale = 1;
	}
	
	public override void SetHided()
	{
		base.SetHided();
		
		Gui.HidePopupInfo();
	}
}
