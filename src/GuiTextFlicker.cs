/*
 * A GuiText whose alpha pulses while mFlicker is set. Render advances a timer by Gui.mDeltaTime
 * and alternates a fade from 1 down to 0.25 with a rise back to 1, each lasting mFlickerTime, then
 * draws the text.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiTextFlicker : GuiText
{
    public bool mFlicker;
    bool mFlickerDir = false;
    float mFlickerProgress = 0;
    float mFlickerAlpha = 1;
    float mFlickerTime = 0.75f;

    public GuiTextFlicker(Font font, TextAnchor anchor, int x, int y, int width, int height, Color color, string text)
        : base(font, anchor, x, y, width, height, color, text)
    {
    }

    public GuiTextFlicker(Font font, TextAnchor anchor, int width, int height, Color color, string text)
        : base(font, anchor, 0, 0, width, height, color, text)
    {
    }

    public void SetFlickerTime(float time)
    {
        mFlickerTime = time;
        // A divisor that keeps the swing at 0.75 of alpha for any duration. A time of 1.5 gives 2,
        // so the fade ends at 1 - 1.5 / 2 = 0.25.
        mFlickerAlpha = time / 0.75f;
    }

    public void SetFlicker(bool flicker)
    {
        mFlicker = flicker;
        mFlickerDir = false;
        mFlickerProgress = 0;
        // Restarts at full alpha at the start of a fade. Turning flicker off also leaves the text
        // opaque.
        mColor.a = 1;
    }

    public override void Render()
    {
        if (mFlicker)
        {
            mFlickerProgress += Gui.mDeltaTime;

            if (!mFlickerDir)
            {
                if (mFlickerProgress >= mFlickerTime)
                {
                    mFlickerDir = !mFlickerDir;
                    // Carrying the overshoot over keeps the phases in step with elapsed time.
                    mFlickerProgress -= mFlickerTime;
                    mColor.a = 0.25f;
                }
                else
                {
                    mColor.a = 1 - mFlickerProgress / mFlickerAlpha;
                }
            }
            else
            {
                if (mFlickerProgress >= mFlickerTime)
                {
                    mFlickerDir = !mFlickerDir;
                    mFlickerProgress -= mFlickerTime;
                    mColor.a = 1;
                }
                else
                {
                    mColor.a = 0.25f + mFlickerProgress / mFlickerAlpha;
                }
            }
        }
        base.Render();
    }
}
