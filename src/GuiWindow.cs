/*
 * Base for screen windows, holding a rectangle in screen coordinates and a display state. Show and
 * Hide register the window with Gui and set the state. The Silent variants only set the state, and
 * SetShowed and SetHided move it to Normal or Disabled. The SetPosition overloads place the
 * rectangle using Gui.mWidth and Gui.mHeight, and GetPosition aligns a child item inside it.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiWindow
{
    public EWindowState mWindowState;
    public Rect mRect = new Rect(0, 0, 1, 1);

    public GuiWindow()
    {
    }

    public virtual void Render()
    {
    }

    public virtual void Input(Vector2 input)
    {
    }


    public virtual void Show()
    {
        Gui.ShowWindow(this);
        mWindowState = EWindowState.Show;
    }

    public virtual void Hide()
    {
        Gui.HideWindow(this);
        mWindowState = EWindowState.Hide;
    }
    public virtual void ShowSilent()
    {
        mWindowState = EWindowState.Show;
    }

    public virtual void HideSilent()
    {
        mWindowState = EWindowState.Hide;
    }

    public virtual void SetShowed()
    {
        mWindowState = EWindowState.Normal;
    }

    public virtual void SetHided()
    {
        mWindowState = EWindowState.Disabled;
    }

    public virtual void SetState(EWindowState state)
    {
        mWindowState = state;
    }

    public void SetPosition(int x, int y, int width, int height)
    {
        mRect.x = x;
        mRect.y = y;
        mRect.width = width;
        mRect.height = height;
    }

    /// <summary>
    /// Aligns against the screen: Center on a 1024 by 768 screen with a 400 by 300 window gives x
    /// 312, y 234. Any other EAlign value changes only the size.
    /// </summary>
    public void SetPosition(int width, int height, EAlign align)
    {
        mRect.width = width;
        mRect.height = height;

        switch (align)
        {
            case EAlign.Left:
                mRect.x = 0;
                mRect.y = (int)(Gui.mHeight * 0.5f - mRect.height * 0.5f);
                break;
            case EAlign.Center:
                mRect.x = (int)(Gui.mWidth * 0.5f - mRect.width * 0.5f);
                mRect.y = (int)(Gui.mHeight * 0.5f - mRect.height * 0.5f);
                break;
            case EAlign.Right:
                mRect.x = (Gui.mWidth - mRect.width);
                mRect.y = (int)(Gui.mHeight * 0.5f - mRect.height * 0.5f);
                break;
            case EAlign.Up:
                mRect.x = (int)(Gui.mWidth * 0.5f - mRect.width * 0.5f);
                mRect.y = 0;
                break;
            case EAlign.Down:
                mRect.x = (int)(Gui.mWidth * 0.5f - mRect.width * 0.5f);
                mRect.y = (Gui.mHeight - mRect.height);
                break;
        }
    }

    /// <summary>
    /// x and y are offsets added after the alignment.
    /// </summary>
    public void SetPosition(int x, int y, int width, int height, EAlign align)
    {
        SetPosition(width, height, align);
        mRect.x += x;
        mRect.y += y;
    }

    /// <summary>
    /// Returns one coordinate, x or y depending on align, relative to the window. CenterH for a
    /// 100-wide item in a 400-wide window gives 150. Values not listed give 0.
    /// </summary>
    public int GetPosition(GuiItem item, EAlign align)
    {
        switch (align)
        {
            case EAlign.Left:
                return 0;
            case EAlign.CenterH:
                return (int)(mRect.width * 0.5f - item.GetWidth() * 0.5f);
            case EAlign.CenterV:
                return (int)(mRect.height * 0.5f - item.GetHeight() * 0.5f);
            case EAlign.Right:
                return (int)mRect.width - item.GetWidth();
            case EAlign.Down:
                return (int)mRect.height - item.GetHeight();
        }
        return 0;
    }
}
