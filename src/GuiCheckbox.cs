/*
 * A toggle with pressed and unpressed frames for both the on and off states, plus an optional
 * label to its right. Pressing inside and then releasing inside flips mChecked and fires
 * onChecked. Any frame where the pointer is outside the rect, or is claimed by another item,
 * cancels the press.
 */
using UnityEngine;
using System;

public delegate void EventItemOnChecked(GuiCheckbox item, bool value);

public class GuiCheckbox : GuiItem
{
	public event EventItemOnChecked onChecked;

	private bool mChecked;
	private bool mDown;
	
	private Texture2D mTexture;
	private GuiFrame mNormalOff;
	private GuiFrame mPressedOff;
	private GuiFrame mNormalOn;
	private GuiFrame mPressedOn;

	private GuiText mText;
	private Rect mRectFrame;
	
	public GuiCheckbox(GuiTexture texture, int normalOff, int pressedOff, int normalOn, int pressedOn)
	{
		mTexture = texture.mTexture;
		mNormalOff = texture.mFrames[normalOff];
		mPressedOff = texture.mFrames[pressedOff];
		mNormalOn = texture.mFrames[normalOn];
		mPressedOn = texture.mFrames[pressedOn];

		SetRect(0, 0, mNormalOn);
		// This keeps the frame's own size at 0,0, so the image is not stretched after SetText
		// widens mRect.
		mRectFrame = mRect;
	}

	public void SetText(Font font, TextAnchor anchor, int width, int height, Color color, string text, int x, int y)
	{
		mText = new GuiText(font, anchor, 0, 0, width, height, color, text);
		// The label is placed just right of the checkbox, so the checkbox must be positioned
		// first. Widening mRect makes the label clickable too.
		mText.SetPosition(this, x, y, EAlign.Left);
		
		mRect.width += mText.GetTextWidth();
	}
	
	/// <summary>
	/// Does not fire onChecked.
	/// </summary>
	public void SetChecked(bool value)
	{
		mChecked = value;
	}
	
	public void Input(Vector2 input)
	{
		if (mRect.Contains(input))
		{
			if (GuiInput.mOver == null || GuiInput.mOver == this)
			{
				GuiInput.mOver = this;
				
				if (mDown)
				{
					if (GuiInput.mUp)
					{
						mDown = false;
						mChecked = !mChecked;

						if (onChecked != null)
						{
							onChecked(this, mChecked);
						}
					}
				}
				else if (GuiInput.mDown)
				{
					mDown = true;
				}
				
				return;
			}
		}
		
		// Unlike GuiButton, the press is cancelled even while the pointer is still held.
		mDown = false;
	}

	public override void Render()
	{
		GUI.BeginGroup(mRect);
		
		GUI.DrawTextureWithTexCoords(mRectFrame, mTexture, mChecked ? (mDown ? mPressedOn.mUV : mNormalOn.mUV) : (mDown ? mPressedOff.mUV : mNormalOff.mUV));
		
		GUI.EndGroup();
		
		if (mText != null)
		{
			// The label is drawn outside the group because its rect is in the checkbox's parent
			// coordinates.
			mText.Render();
		}
	}
}
