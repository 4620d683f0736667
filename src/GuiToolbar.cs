/*
 * A horizontal bar stretched to a given width from three atlas frames: a left cap, a stretched
 * middle held in the base image, and a right cap. All three are drawn at absolute positions,
 * without a group.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiToolbar : GuiImage
{
    GuiFrame mLeft;
    GuiFrame mRight;
    Rect mRectLeft;
    Rect mRectRight;
    float mWidth;
    int mItemSize;
    int mItemSizex2;

    //stretchable
    public GuiToolbar(GuiTexture texture, int left, int center, int right, float x, float y, float width)
    {
        mWidth = width;
        // The cap width for both ends is taken from the left frame. A width of 300 with a 20-pixel
        // cap gives a middle 260 wide at x + 20 and the right cap at x + 280.
        mItemSize = (int)texture.mFrames[left].mRect.width;
        mItemSizex2 = mItemSize * 2;
        SetData(texture, left, x + mItemSize, y);
        SetWidth((int)mWidth - mItemSizex2);
        mLeft = texture.mFrames[left];
        mRectLeft = new Rect(x, y, mLeft.mRect.width, mLeft.mRect.height);
        mRight = texture.mFrames[right];
        mRectRight = new Rect(x + mWidth - mItemSize, y, mRight.mRect.width, mRight.mRect.height);
    }

    public override void Render()
    {
        GUI.DrawTextureWithTexCoords(mRectLeft, mTexture, mLeft.mUV);
        GUI.DrawTextureWithTexCoords(mRect, mTexture, mFrame.mUV);
        GUI.DrawTextureWithTexCoords(mRectRight, mTexture, mRight.mUV);
    }
}
