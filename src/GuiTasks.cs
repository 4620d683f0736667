/*
 * A tasks panel that slides up into view and back down, animated from Render each frame at 2500
 * units per second scaled by frame time. Only in the Normal state does input reach the back button
 * and the task list, in panel-local coordinates. The back button calls SetShowed on every listed
 * task, clears the new-task flag and starts hiding. Ads are hidden while the panel opens and shown
 * again as it closes.
 */
using UnityEngine;

public class GuiTasks:GuiWindow
{
	private GuiImage	mBackground;
	private GuiButton	mButtonBack;
	private GuiList		mTasks;

	public
	GuiTasks()
	{
		SetPosition(0,Gui.mHeight,Gui.mWidth,Gui.mHeight-Gui.mMainHeight);

		mBackground	=new GuiImage(Content.mTextureMainMenu,17);
		mBackground.SetSize((int)mRect.width,(int)mRect.height);

		mButtonBack=new GuiButton(Content.mTextureMainMenu,16,75);
		mButtonBack.SetPosition(mRect,0,0,EAlign.Down);
		mButtonBack.AddIcon(Content.mTextureMainMenu,76,0,0,EAlign.Center);
		mButtonBack.onClick+=onClickBack;

		mTasks=new GuiList(true,6.0f,6.0f,Gui.mWidth-12,(int)mRect.height,100);
		mTasks.SetOffset((float)Gui.mBackHeight,false);
	}

	public void
	Add(Task task)
	{
		mTasks.Add(new GuiTask(mTasks,task,mTasks.mRect.width,mTasks.mItemSize));
	}

	override public void
	Render()
	{
		if(Gui.mInput == this)
			Input(GuiInput.mPosition);

		switch(mWindowState)
		{
			case	EWindowState.Hide:		Hiding();break;
			case	EWindowState.Show:		Showing();break;
		}

		Gui.Render();

		GUI.BeginGroup(mRect);
		{
			mBackground.Render();
			mTasks.Render();
			mButtonBack.Render();
		}
		GUI.EndGroup();
	}

	override public void
	Input(Vector2 input)
	{
		if(mWindowState!=EWindowState.Normal)
			return;

		// The children are drawn inside GUI.BeginGroup(mRect), so the incoming position is shifted
		// by the panel's origin to match.
		input.x-=mRect.x;
		input.y-=mRect.y;

		mButtonBack.Input(input);
		mTasks.Input(input);
	}

	void
	onClickBack(GuiButton button,object tag)
	{
		if(Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("TasksBack");

		Hide();

		Gui.SetNewTask(false);

		foreach(GuiTask task in mTasks.mList)
			task.SetShowed();

		Gui.mWindowShowed=null;
	}

	override public void
	Show()
	{
		base.Show();

		// Hide AdMob
		AdMob.Hide();
	}

	override public void
	Hide()
	{
		base.Hide();

		// Show AdMob
		AdMob.Show();
	}

	public void
	Showing()
	{
		mRect.y-=2500*Gui.mDeltaTime;
		// SetShowed snaps y to mMainHeight, so a long frame that moves the panel past its resting
		// height is corrected.
		if(mRect.y<Gui.mMainHeight)
			SetShowed();
	}

	public void
	Hiding()
	{
		mRect.y+=2500*Gui.mDeltaTime;
		if(mRect.y>mRect.height)
			SetHided();
	}

	override public void
	SetShowed()
	{
		mRect.y=Gui.mMainHeight;

		mWindowState=EWindowState.Normal;
	}

	override public void
	SetHided()
	{
		mRect.y=mRect.height;

		mWindowState=EWindowState.Disabled;

		Gui.mState=EGuiState.Main;
	}
}
