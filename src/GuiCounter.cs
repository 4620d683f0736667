/*
 * Text that animates its displayed number toward a target value, stepping at most once per render
 * every mDelay seconds of Gui.mDeltaTime.
 */
using UnityEngine;

public class GuiCounter : GuiText
{
	private int mCurrentValue;
	private float mDelay = 0.025f;
	/// <summary>
	/// This starts above mDelay, so the first step happens on the first render after a change.
	/// </summary>
	private float mDelayProcess = 0.1f;

	public GuiCounter(Font font, TextAnchor anchor, int x, int y, int width, int height, Color color, string text)
	{
		SetData(font, anchor, x, y, width, height, color, text);
	}

	public GuiCounter(Font font, TextAnchor anchor, int width, int height, Color color, string text)
	{
		SetData(font, anchor, 0, 0, width, height, color, text);
	}
	
	/// <summary>
	/// Jumps straight to the value with no animation.
	/// </summary>
	public void SetCounterBase(int value)
	{
		mValue = mCurrentValue = value;
		mText = Helper.ToCash(mValue);
	}
	
	public void SetCounter(int value)
	{
		mValue = value;
	}
	
	public override void Render()
	{
		if (mCurrentValue != mValue)
		{
			mDelayProcess += Gui.mDeltaTime;
			if (mDelayProcess >= mDelay)
			{
				// Subtracting keeps the leftover time, but only one step is taken per render even
				// if several intervals have passed.
				mDelayProcess -= mDelay;
				
				if (mCurrentValue < mValue)
				{
					if (mValue - mCurrentValue <= 3)
					{
						mCurrentValue ++;
					}
					else
					{
						// While more than 3 away, each step covers a third of the gap, and after
						// that it moves by one. Going from 0 toward 100 gives 33, 55, 70, 80, 86
						// and so on.
						mCurrentValue += (mValue - mCurrentValue) / 3;
					}
				}
				else
				{
					if (mCurrentValue - mValue <= 3)
					{
						mCurrentValue --;
					}
					else
					{
						mCurrentValue -= (mCurrentValue - mValue) / 3;
					}
				}
				
				mText = Helper.ToCash(mCurrentValue);
			}
		}
		
		base.Render();
	}
}
