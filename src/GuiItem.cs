/*
 * The base for GUI widgets. It holds a rect and a lookup code, has integer getters, and offers
 * three ways to position an item. SetPosition(x, y, align) treats the point as the matching anchor
 * on the item itself. The Rect overload aligns the item within a container's size, and the GuiItem
 * overload places it beside another item. SetColor, GetColor, Render and RenderSimple do nothing
 * unless a subclass overrides them.
 */
using UnityEngine;

public class GuiItem
{
	/// <summary>
	/// GuiButton uses this code to find child items; it defaults to 0 and need not be unique.
	/// </summary>
	public int mCode;
	public Rect mRect = new Rect(0, 0, 1, 1);

	public GuiItem()
	{
	}

	/// <summary>
	/// The getters truncate toward zero, so an x of 10.7 returns 10.
	/// </summary>
	public int GetX()
	{
		return (int)mRect.x;
	}
	
	public int GetY()
	{
		return (int)mRect.y;
	}
	
	/// <summary>
	/// Each part is truncated separately: an x of 10.6 with a width of 21 gives 10 + 10 = 20.
	/// </summary>
	public int GetCenterX()
	{
		return (int)(mRect.x) + (int)(GetWidth() * 0.5);
	}
	
	public int GetCenterY()
	{
		return (int)(mRect.y) + (int)(GetHeight() * 0.5);
	}

	public int GetRight()
	{
		return (int)mRect.x + GetWidth();
	}
	
	public int GetDown()
	{
		return (int)mRect.y + GetHeight();
	}
	
	public int GetWidth()
	{
		return (int)mRect.width;
	}
	
	public int GetHeight()
	{
		return (int)mRect.height;
	}
	
	public void SetRect(float x, float y, float width, float height)
	{
		mRect.x = x;
		mRect.y = y;
		mRect.width = width;
		mRect.height = height;
	}
	
	public void SetRect(float x, float y, GuiFrame frame)
	{
		SetRect(x, y, frame.mRect.width, frame.mRect.height);
	}
	
	public void SetPosition(int x, int y)
	{
		mRect.x = x;
		mRect.y = y;
	}
	
	/// <summary>
	/// The point becomes the named anchor of the item: Center at (100, 50) for a 40x20 item gives x
	/// 80 and y 40. EAlign values without a case leave the rect unchanged.
	/// </summary>
	public void SetPosition(int x, int y, EAlign align)
	{
		switch (align)
		{
		case EAlign.LeftUp:
			mRect.x = x;
			mRect.y = y;
			break;
		case EAlign.Left:
			mRect.x = x;
			mRect.y = y - (int)(GetHeight() * 0.5f);
			break;
		case EAlign.LeftDown:
			mRect.x = x;
			mRect.y = y - GetHeight();
			break;
		case EAlign.Center:
			mRect.x = x - (int)(GetWidth() * 0.5f);
			mRect.y = y - (int)(GetHeight() * 0.5f);
			break;
		case EAlign.RightUp:
			mRect.x = x - GetWidth();
			mRect.y = y;
			break;
		case EAlign.Right:
			mRect.x = x - GetWidth();
			mRect.y = y - (int)(GetHeight() * 0.5f);
			break;
		case EAlign.RightDown:
			mRect.x = x - GetWidth();
			mRect.y = y - GetHeight();
			break;
		}
	}

	/// <summary>
	/// Only the size of rect is used, never its position, so the result is local to that rect.
	/// Centering a 40x20 item in a 200x100 rect with zero offsets gives 80, 40.
	/// </summary>
	public void SetPosition(Rect rect, int x, int y, EAlign align)
	{
		switch (align)
		{
		case EAlign.LeftUp:
			mRect.x = x;
			mRect.y = y;
			break;
		case EAlign.Left:
			mRect.x = x;
			mRect.y = y + (int)((rect.height - GetHeight()) * 0.5f);
			break;
		case EAlign.LeftDown:
			mRect.x = x;
			mRect.y = y + rect.height - GetHeight();
			break;
		case EAlign.Center:
			mRect.x = x + (int)((rect.width - GetWidth()) * 0.5f);
			mRect.y = y + (int)((rect.height - GetHeight()) * 0.5f);
			break;
		case EAlign.RightUp:
			mRect.x = x + rect.width - GetWidth();
			mRect.y = y;
			break;
		case EAlign.Right:
			mRect.x = x + rect.width - GetWidth();
			mRect.y = y + (int)((rect.height - GetHeight()) * 0.5f);
			break;
		case EAlign.RightDown:
			mRect.x = x + rect.width - GetWidth();
			mRect.y = y + rect.height - GetHeight();
			break;
		case EAlign.Up:
			mRect.x = x + (int)((rect.width - GetWidth()) * 0.5f);
			mRect.y = y;
			break;
		case EAlign.Down:
			mRect.x = x + (int)((rect.width - GetWidth()) * 0.5f);
			mRect.y = y + rect.height - GetHeight();
			break;
		}
	}
	
	/// <summary>
	/// The Left cases start this item at the other item's right edge, and the Right cases end it at
	/// the other item's x. For example, an item at x 10 with width 30, aligned Left with x 5, puts
	/// this item at 45.
	/// </summary>
	public void SetPosition(GuiItem item, int x, int y, EAlign align)
	{
		switch (align)
		{
		case EAlign.LeftUp:
			mRect.x = item.GetRight() + x;
			mRect.y = item.GetY() + y;
			break;
		case EAlign.Left:
			mRect.x = item.GetRight() + x;
			mRect.y = item.GetY() + (int)((item.GetHeight() - GetHeight()) * 0.5f) + y;
			break;
		case EAlign.LeftDown:
			mRect.x = item.GetRight() + x;
			mRect.y = item.GetY() + item.GetHeight() - GetHeight() + y;
			break;
		case EAlign.Center:
			mRect.x = item.GetX() + (int)((item.GetWidth() - GetWidth()) * 0.5f) + x;
			mRect.y = item.GetY() + (int)((item.GetHeight() - GetHeight()) * 0.5f) + y;
			break;
		case EAlign.RightUp:
			mRect.x = x + item.GetX() - GetWidth();
			mRect.y = y + item.GetY();
			break;
		case EAlign.Right:
			mRect.x = x + item.GetX() - GetWidth();
			mRect.y = item.GetY() + (int)((item.GetHeight() - GetHeight()) * 0.5f) + y;
			break;
		case EAlign.RightDown:
			mRect.x = x + item.GetX() - GetWidth();
			mRect.y = y + item.GetDown() - GetHeight();
			break;
		}
	}
	
	public void SetPositionX(int x)
	{
		mRect.x = x;
	}

	public void SetPositionY(int y)
	{
		mRect.y = y;
	}
	
	public virtual void SetWidth(int width)
	{
		mRect.width = width;
	}
	
	public virtual void SetHeight(int height)
	{
		mRect.height = height;
	}
	
	public virtual void SetSize(int width, int height)
	{
		mRect.width = width;
		mRect.height = height;
	}

	/// <summary>
	/// Does nothing here, so only types that override it respond to color changes.
	/// </summary>
	public virtual void SetColor(Color color)
	{
	}

	public virtual Color GetColor()
	{
		return Color.white;
	}

	public virtual void Render()
	{
	}


	public virtual void RenderSimple()
	{
	}
}
