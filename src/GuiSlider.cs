/*
 * A horizontal slider made of a stretched track and a draggable knob, reporting either a 0-100
 * percentage or a snapped position index through onChanged. Input claims the pointer through
 * GuiInput.mOver and tracks press and release. Render calls Update, which moves the knob under the
 * pointer while pressed and raises onChanged when the value changes.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiSlider : GuiItem
{
    GuiPopup mPopup;
    GuiImage mButton;
    bool mDown;
    float mDownPos;
    int mValue;
    int mOffset;
    int mMax;
    bool mAreas;
    float mAreasOffset;
    int mAreasCount;

    public event EventItemOnChanged onChanged;

    public GuiSlider(GuiTexture texture, int left, int center, int right, int slider, int width, int height)
    {
        SetRect(0, 0, width, height);

        mButton = new GuiImage(texture, slider);
        // The knob's x runs from 0 to mMax, the width minus the knob width. The track starts half
        // a knob in and is mMax long, so it spans the path of the knob centre, centred vertically
        // against the knob.
        mOffset = (int)(mButton.GetWidth() * 0.5f);
        mMax = (int)(mRect.width - mButton.GetWidth());

        mPopup = new GuiPopup(EPopup.Horizontal, texture, new int[3] { left, center, right }, mMax, mRect.height);

        mPopup.SetPosition(mOffset, (int)(mButton.GetHeight() * 0.5f - mPopup.GetItemHeight() * 0.5f));
    }

    /// <summary>
    /// count is the number of snap positions. mMax 200 with 5 positions gives 4 steps of 50, stored
    /// as the half-step 25.
    /// </summary>
    public void SetAreas(int count)
    {
        count--;
        mAreas = true;
        mAreasOffset = mMax / (count * 2f);
        mAreasCount = count;
    }

    public void SetArea(int index)
    {
        int width = (int)(index * mAreasOffset * 2);
        mValue = index;
        mButton.SetPositionX(width);
    }

    /// <summary>
    /// Places the knob from a 0-100 value: 50 on mMax 200 gives x 100. Like SetArea, it does not
    /// raise onChanged.
    /// </summary>
    public void SetValue(int value)
    {
        int width = (int)((float)value / 100 * mMax);
        mValue = value;
        mButton.SetPositionX(width);
    }

    public void Input(Vector2 input)
    {
        if (mRect.Contains(input) && (GuiInput.mOver == null || GuiInput.mOver == this))
        {
            GuiInput.mOver = this;
            input.x -= mRect.x;
            input.y -= mRect.y;
            if (mDown)
            {
                if (GuiInput.mUp)
                {
                    mDown = false;
                }
            }
            else if (GuiInput.mDown)
            {
                mDown = true;
                // Knob x is later computed as pointer x minus this. When GuiInput.mPosition
                // matches input, this equals mRect.x + mOffset, so the knob centre follows the
                // pointer.
                mDownPos = GuiInput.mPosition.x - input.x + mOffset;
            }
        }
        else if (!GuiInput.mIsDown && mDown)
        {
            mDown = false;
        }
    }

    public override void Render()
    {
        Update();

        GUI.BeginGroup(mRect);
        mPopup.Render();
        mButton.Render();
        GUI.EndGroup();
    }

    void Update()
    {
        if (mDown)
        {
            int width = (int)(GuiInput.mPosition.x - mDownPos);
            int value = 0;
            if (width <= 0)
            {
                width = 0;
            }
            else if (width >= mMax)
            {
                width = mMax;
                value = mAreas ? mAreasCount : 100;
            }
            else if (mAreas)
            {
                int pos = width;
                width = 0;
                // Each position owns a band one step wide around it. With a half-step of 25, x 60
                // falls in 25..75 and snaps to 50, value 1.
                for (int i = -1; i <= mAreasCount * 2; i += 2)
                {
                    if (pos >= i * mAreasOffset && pos < (i + 2) * mAreasOffset)
                    {
                        width = (int)((i + 1) * mAreasOffset);
                        value = (i + 1) / 2;
                        break;
                    }
                }
            }
            else
            {
                // For example, 150 of 200 gives 75.
                value = (int)(width * 100f / mMax);
            }
            // The knob moves only when the value changes, so in percent mode it steps by whole
            // percents.
            if (value != mValue)
            {
                mValue = value;
                mButton.SetPositionX(width);
                if (onChanged != null)
                {
                    onChanged(this, mValue);
                }
            }
        }
    }
}
