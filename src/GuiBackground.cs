/*
 * Tiles one texture frame from the top-left corner over a given width and height, drawing whole
 * tiles that may run past the edges.
 */
using UnityEngine;

public class GuiBackground : GuiImage
{
	private float mWidth;
	private float mHeight;

	private int mCountX;
	private int mCountY;

	public GuiBackground(GuiTexture texture, int index, float width, float height)
	{
		SetData(texture, index, 0, 0);

		mWidth = width;
		mHeight = height;

		mCountX = (int)(mWidth / mRect.width);
		mCountY = (int)(mHeight / mRect.height);
	}
	
	public override void Render()
	{
		// The inclusive bounds add one tile per axis to cover the remainder: a width of 100 with
		// 30-wide tiles gives count 3, drawn at 0, 30, 60 and 90.
		for (int x = 0; x <= mCountX; ++x)
		{
			for (int y = 0; y <= mCountY; ++y)
			{
				mRect.x = x * mRect.width;
				mRect.y = y * mRect.height;
				GUI.DrawTextureWithTexCoords(mRect, mTexture, mFrame.mUV);
			}
		}
	}
}
