/*
 * Draws a panel at any size from a texture atlas by splitting it into fixed corners or caps and
 * stretched middles. The constructor takes 9 frames (Full) or 3 (Horizontal, Vertical) from the
 * atlas by the given indices and precomputes one destination rectangle per frame, relative to the
 * panel. Render draws them inside a GUI group at mRect, tinted with mColor.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiPopup : GuiImage
{
    GuiFrame[] mFrames;
    Rect[] mRects;
    EPopup mType;

    /// <summary>
    /// elements must hold at least as many indices as the chosen layout uses, each valid in
    /// texture.mFrames. width and height give the size of the whole panel.
    /// </summary>
    public GuiPopup(EPopup type, GuiTexture texture, int[] elements, float width, float height)
    {
        mType = type;

        mTexture = texture.mTexture;
        mRect.width = width;
        mRect.height = height;

        switch (mType)
        {
            case EPopup.Full:
                mFrames = new GuiFrame[9];
                mRects = new Rect[9];
                for (int i = 0; i < 9; i++)
                {
                    mFrames[i] = texture.mFrames[elements[i]];
                }
                mRects[0] = new Rect(0, 0, mFrames[0].mRect.width, mFrames[0].mRect.height);
                // Corners keep their frame size, edges stretch along one axis and the centre
                // stretches along both. A width of 300 with 20-pixel corners gives a top edge 260
                // wide at x 20.
                mRects[1] = new Rect(mFrames[0].mRect.width, 0, width - mFrames[0].mRect.width * 2, mFrames[0].mRect.height);
                mRects[2] = new Rect(width - mFrames[0].mRect.width, 0, mFrames[2].mRect.width, mFrames[2].mRect.height);
                mRects[3] = new Rect(0, mFrames[0].mRect.height, mFrames[0].mRect.width, height - mFrames[0].mRect.height - mFrames[6].mRect.height);
                mRects[4] = new Rect(mFrames[0].mRect.width, mFrames[0].mRect.height, width - mFrames[0].mRect.width * 2, height - mFrames[0].mRect.height - mFrames[6].mRect.height);
                mRects[5] = new Rect(width - mFrames[0].mRect.width, mFrames[0].mRect.height, mFrames[0].mRect.width, height - mFrames[0].mRect.height - mFrames[6].mRect.height);
                mRects[6] = new Rect(0, height - mFrames[6].mRect.height, mFrames[6].mRect.width, mFrames[6].mRect.height);
                mRects[7] = new Rect(mFrames[6].mRect.width, height - mFrames[7].mRect.height, width - mFrames[6].mRect.width * 2, mFrames[7].mRect.height);
                mRects[8] = new Rect(width - mFrames[8].mRect.width, height - mFrames[8].mRect.height, mFrames[8].mRect.width, mFrames[8].mRect.height);
                break;
            case EPopup.Horizontal:
                mFrames = new GuiFrame[3];
                mRects = new Rect[3];
                for (int i = 0; i < 3; i++)
                {
                    mFrames[i] = texture.mFrames[elements[i]];
                }
                mRects[0] = new Rect(0, 0, mFrames[0].mRect.width, mFrames[0].mRect.height);
                // Caps keep their width and the centre fills the rest. A width of 300 with
                // 20-pixel caps leaves a centre 260 wide.
                mRects[1] = new Rect(mFrames[0].mRect.width, 0, width - mFrames[0].mRect.width - mFrames[2].mRect.width, mFrames[1].mRect.height);
                mRects[2] = new Rect(width - mFrames[2].mRect.width, 0, mFrames[2].mRect.width, mFrames[2].mRect.height);
                break;
            case EPopup.Vertical:
                mFrames = new GuiFrame[3];
                mRects = new Rect[3];
                for (int i = 0; i < 3; i++)
                {
                    mFrames[i] = texture.mFrames[elements[i]];
                }
                mRects[0] = new Rect(0, 0, mFrames[0].mRect.width, mFrames[0].mRect.height);
                // Splits the height the same way.
                mRects[1] = new Rect(0, mFrames[0].mRect.height, mFrames[0].mRect.width, height - mFrames[0].mRect.height - mFrames[2].mRect.height);
                mRects[2] = new Rect(0, height - mFrames[2].mRect.height, mFrames[2].mRect.width, mFrames[2].mRect.height);
                break;
        }
    }

    public override void Render()
    {
        GUI.BeginGroup(mRect);
        GUI.color = mColor;
        for (int i = 0; i < mFrames.Length; i++)
        {
            GUI.DrawTextureWithTexCoords(mRects[i], mTexture, mFrames[i].mUV);
        }

        // GUI.color is global state, so it is set back to white for later draws.
        GUI.color = Color.white;
        GUI.EndGroup();
    }

    /// <summary>
    /// Height of the first frame. GuiSlider uses it to centre its track vertically.
    /// </summary>
    public float GetItemHeight()
    {
        return mFrames[0].mRect.height;
    }
}
