/*
 * Draws one frame of a texture atlas at mRect, with an optional tint; the rect takes the frame's
 * size.
 */
using UnityEngine;

public class GuiImage : GuiItem
{
	public Texture2D mTexture;
	public GuiFrame mFrame;
	public Color mColor = Color.white;

	public GuiImage()
	{
	}
	
	public GuiImage(GuiTexture texture, int index)
	{
		SetData(texture, index, 0, 0);
	}

	public GuiImage(GuiTexture texture, int index, float x, float y)
	{
		SetData(texture, index, x, y);
	}

	public GuiImage(GuiTexture texture, int index, float x, float y, Color color)
	{
		SetData(texture, index, x, y);
		mColor = color;
	}

	public void SetImage(GuiTexture texture, int index)
	{
		// Keeps the current position, but the size resets to the new frame.
		SetData(texture, index, mRect.x, mRect.y);
	}
	
	public void SetData(GuiTexture texture, int index, float x, float y)
	{
		mTexture = texture.mTexture;
		mFrame = texture.mFrames[index];
		
		SetRect(x, y, mFrame);
	}

	public void SetData(Texture2D texture, float x, float y)
	{
		mTexture = texture;
		// The frame is built from the texture's full pixel size, so the rect matches the whole
		// texture.
		mFrame = new GuiFrame(texture, x, y, texture.width, texture.height);
		
		SetRect(x, y, mFrame);
	}

	public override void SetColor(Color color)
	{
		mColor = color;
	}

	public override Color GetColor()
	{
		return mColor;
	}

	public override void Render()
	{
		GUI.color = mColor;

		GUI.DrawTextureWithTexCoords(mRect, mTexture, mFrame.mUV);

		GUI.color = Color.white;
	}
	
	/// <summary>
	/// Ignores mColor, so a tint the caller has set, as in GuiButton.Render(Color), still applies.
	/// </summary>
	public override void RenderSimple()
	{
		GUI.DrawTextureWithTexCoords(mRect, mTexture, mFrame.mUV);
	}

	/// <summary>
	/// The position of rect is added to mRect as an offset, and its size is replaced by mRect's
	/// size.
	/// </summary>
	public void Render(Rect rect, float angle)
	{
		Matrix4x4 matrixOld = GUI.matrix;

		rect.x += mRect.x;
		rect.y += mRect.y;
		rect.width = mRect.width;
		rect.height = mRect.height;

		// The pivot is the center of the drawn rect, multiplied by Gui.mRatio.
		GUIUtility.RotateAroundPivot(angle, new Vector2((rect.x + rect.width * 0.5f) * Gui.mRatio, (rect.y + rect.height * 0.5f) * Gui.mRatio));

		GUI.DrawTextureWithTexCoords(rect, mTexture, mFrame.mUV);

		// Restoring the old matrix limits the rotation to this single draw.
		GUI.matrix = matrixOld;
	}
}
