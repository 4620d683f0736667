/*
 * A clickable image that switches between normal, pressed and optional disabled frames, and draws
 * child icons and texts inside its own rect. A caller polls Input with a pointer position each
 * frame. The first button under the pointer claims the shared GuiInput.mOver, tracks a press in
 * mDown, and fires onDown, onUp and onClick. Children are found by mCode, which need not be
 * unique, and lookups take the first match. Render draws the children inside a GUI group at mRect,
 * so their rects are local to the button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Handlers receive the button and its mTag.
/// </summary>
public delegate void EventButtonOnClick(GuiButton button, object tag);

public class GuiButton : GuiItem
{
	public event EventButtonOnClick onClick;
	public event EventButtonOnClick onDown;
	public event EventButtonOnClick onUp;

	private Texture2D mTexture;

	private GuiFrame mNormal;
	private GuiFrame mPressed;
	private GuiFrame mDisabled;

	public object mTag;

	/// <summary>
	/// Child rects are relative to the button's top-left corner because they are drawn inside its
	/// GUI group.
	/// </summary>
	public List<GuiItem> mItems = new List<GuiItem>();

	public Color mColor = Color.white;

	/// <summary>
	/// When false, the disabled frame is shown and presses are ignored, but the button still claims
	/// the pointer.
	/// </summary>
	public bool mActive = true;
	/// <summary>
	/// When false, the pointer is ignored completely and GuiInput.mOver is never claimed.
	/// </summary>
	public bool mInput = true;

	/// <summary>
	/// True from a press inside the rect until the release or the cancel.
	/// </summary>
	private bool mDown;

	/// <summary>
	/// Leaves the texture and frames unset, so SetView and SetRect must be called before Render.
	/// </summary>
	public GuiButton()
	{
	}
	
	public GuiButton(GuiTexture texture, int normal, int pressed)
	{
		SetView(texture, normal, pressed);
		// The size comes from the normal frame, and AddIcon and AddText align against this size,
		// so children must be added after it is set.
		SetRect(0, 0, mNormal);
	}
	
	public GuiButton(GuiTexture texture, int normal, int pressed, int disabled)
	{
		SetView(texture, normal, pressed, disabled);
		SetRect(0, 0, mNormal);
	}

	public void SetView(GuiTexture texture, int normal, int pressed)
	{
		mTexture = texture.mTexture;
		mNormal = texture.mFrames[normal];
		mPressed = texture.mFrames[pressed];
	}

	public void SetView(GuiTexture texture, int normal, int pressed, int disabled)
	{
		mTexture = texture.mTexture;
		mNormal = texture.mFrames[normal];
		mPressed = texture.mFrames[pressed];
		mDisabled = texture.mFrames[disabled];
	}

	public void AddIcon(GuiTexture texture, int index, int x, int y, EAlign align)
	{
		AddIcon(texture, index, x, y, align, 0);
	}
	
	/// <summary>
	/// The x and y offsets are local to the button, and the alignment uses the button's current
	/// width and height.
	/// </summary>
	public void AddIcon(GuiTexture texture, int index, int x, int y, EAlign align, int code)
	{
		GuiImage image = new GuiImage(texture, index);
		image.SetPosition(mRect, x, y, align);
		image.mCode = code;

		mItems.Add(image);
	}

	public void AddText(Font font, TextAnchor anchor, int width, int height, Color color, string text, int x, int y, EAlign align)
	{
		AddText(font, anchor, width, height, color, text, x, y, align, 0);
	}
	
	public void AddText(Font font, TextAnchor anchor, int width, int height, Color color, string text, int x, int y, EAlign align, int code)
	{
		GuiText guiText = new GuiText(font, anchor, 0, 0, width, height, color, text);
		guiText.SetPosition(mRect, x, y, align);
		guiText.mCode = code;

		mItems.Add(guiText);
	}

	public override void SetColor(Color color)
	{
		mColor = color;
	}
	
	public void SetActive(bool active)
	{
		mActive = active;
	}

	/// <summary>
	/// Only the first item with this code is recolored, and only if it is a GuiText.
	/// </summary>
	public void SetText(int code, Color color)
	{
		GuiItem item = GetItem(code);
		if (item != null && item is GuiText)
		{
			(item as GuiText).SetColor(color);
		}
	}

	/// <summary>
	/// Items whose type does not override SetColor keep their color, because the base version does
	/// nothing.
	/// </summary>
	public void SetIcon(Color color)
	{
		foreach (GuiItem item in mItems)
		{
			item.SetColor(color);
		}
	}
	
	/// <summary>
	/// Unlike SetText, this recolors every item that shares the code.
	/// </summary>
	public void SetIcon(int code, Color color)
	{
		foreach (GuiItem item in mItems)
		{
			if (item.mCode == code)
			{
				item.SetColor(color);
			}
		}
	}

	public void SetIcon(int code, GuiTexture texture, int index)
	{
		GuiItem item = GetItem(code);
		if (item != null && item is GuiImage)
		{
			(item as GuiImage).SetImage(texture, index);
		}
	}

	public void RemoveItem(int[] codes)
	{
		foreach (int code in codes)
		{
			RemoveItem(code);
		}
	}
	
	/// <summary>
	/// Returning right after Remove keeps the foreach from continuing over a changed list, which
	/// would throw; only the first match is removed.
	/// </summary>
	public void RemoveItem(int code)
	{
		foreach (GuiItem item in mItems)
		{
			if (item.mCode == code)
			{
				mItems.Remove(item);
				return;
			}
		}
	}

	/// <summary>
	/// Shifts the item by the given offsets rather than setting an absolute position.
	/// </summary>
	public void ChangePosItem(int code, int x, int y)
	{
		foreach (GuiItem item in mItems)
		{
			if (item.mCode == code)
			{
				item.mRect.x += x;
				item.mRect.y += y;
				return;
			}
		}
	}

	public GuiItem GetItem(int code)
	{
		foreach (GuiItem item in mItems)
		{
			if (item.mCode == code)
			{
				return item;
			}
		}

		return null;
	}

	public void Input(Vector2 input)
	{
		Input(input, false);
	}
	
	/// <summary>
	/// Passing scroll as true releases a held press without firing onClick.
	/// </summary>
	public void Input(Vector2 input, bool scroll)
	{
		if (mInput && mRect.Contains(input))
		{
			// The first item polled in a frame under the pointer claims it, so items polled later
			// that overlap it do nothing.
			if (GuiInput.mOver == null || GuiInput.mOver == this)
			{
				GuiInput.mOver = this;

				// An inactive button still claims the pointer, so buttons behind it do not react.
				if (!mActive)
				{
					return;
				}
				
				if (mDown)
				{
					if (scroll)
					{
						Up();
					}
					else if (GuiInput.mUp)
					{
						Up();
						
						// The tap sound plays only when a click handler is attached.
						if (onClick != null)
						{
							onClick(this, mTag);
							Sound.mTap.Play();
						}
					}
				}
				else if (GuiInput.mDown)
				{
					Down();
				}
				
				return;
			}
		}

		// The pointer is outside the rect or claimed by another item. The press is kept while the
		// pointer is still held, so returning and releasing inside still clicks. Releasing outside
		// fires onUp only.
		if (mDown && !GuiInput.mIsDown)
		{
			Up();
		}
	}
	
	private void Down()
	{
		mDown = true;

		// This global flag is cleared by GuiInput.Process on mouse up.
		GuiInput.mDownButton = true;

		if (onDown != null)
		{
			onDown(this, mTag);
		}
	}
	
	private void Up()
	{
		mDown = false;
		
		if (onUp != null)
		{
			onUp(this, mTag);
		}
	}
	
	public void Update()
	{	
	}

	/// <summary>
	/// The tint applies to the base frame only. White is restored before the children are drawn, so
	/// they use their own colors.
	/// </summary>
	public override void Render()
	{
		GUI.color = mColor;

		RenderBase();

		GUI.color = Color.white;

		GUI.BeginGroup(mRect);

		foreach (GuiItem item in mItems)
		{
			item.Render();
		}

		GUI.EndGroup();
	}

	/// <summary>
	/// The given tint applies to the base and to the children, which are drawn through RenderSimple
	/// so they do not reset GUI.color.
	/// </summary>
	public void Render(Color color)
	{
		GUI.color = color;
		
		RenderBase();
		
		GUI.BeginGroup(mRect);
		
		foreach (GuiItem item in mItems)
		{
			item.RenderSimple();
		}
		
		GUI.EndGroup();

		GUI.color = Color.white;
	}

	private void RenderBase()
	{
		// The disabled frame is used only when the button is inactive and has one; otherwise the
		// pressed frame is used while held and the normal frame at other times.
		GUI.DrawTextureWithTexCoords(mRect, mTexture, mActive || mDisabled == null ? (mDown ? mPressed.mUV : mNormal.mUV) : mDisabled.mUV);
	}
}
