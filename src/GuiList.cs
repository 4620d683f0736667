/*
 * Lays out GuiListItem objects along one axis as a scrollable strip, optionally several per row
 * across the other axis, and drives drag scrolling with inertia. Add, Remove and Update call
 * Reposition, which derives mOffset and places every item from its index and the shared
 * mScrollOffset; Move then shifts items by a delta. Input starts and tracks a drag and passes
 * clicks to items. Render calls the private Update each frame, which applies drag or inertial
 * movement, drops items whose mActive is false and draws the items that overlap the list rectangle
 * inside a GUI group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiList
{
    public Rect mRect = new Rect(0, 0, 0, 0);
    public bool mInput = true;
    public bool mInputScroll = true;

    bool mVertical = true;
    /// <summary>
    /// Items per row across the scroll axis. Reposition divides the index by it, so it must stay at
    /// least 1, which SetMultiItems enforces.
    /// </summary>
    public int mMultiItems = 1;
    bool mCenter;
    public int mMultiItemSize;
    float mMultiItemOffset;

    /// <summary>
    /// Free space along the scroll axis minus the content length, set by SetOffset. A negative
    /// value means the content overflows, and mScrollOffset may then range from mOffset up to 0.
    /// </summary>
    float mOffset;
    float mStaticOffset;
    bool mBeginEndOffset;

    bool mScroll;
    bool mScrollMoving;
    float mScrollPos;
    float mScrollOffset;
    /// <summary>
    /// Remaining inertial speed after a release, kept as a magnitude. mScrollAutoDir holds its
    /// sign, and friction lowers it to zero.
    /// </summary>
    float mScrollAuto;
    float mScrollInput;
    int mScrollAutoDir;

    /// <summary>
    /// Shared tuning for every list. Friction is the speed lost per second of inertia, speed turns
    /// distance into movement per second, and start is the pixel distance a drag must cover before
    /// it counts as scrolling.
    /// </summary>
    public static float mScrollFriction = 150.0f;
    public static float mScrollSpeed = 12.0f;
    public static float mScrollStart = 15.0f;

    public List<GuiListItem> mList = new List<GuiListItem>();

    public int mItemSize = 100;
    public int mItemOffset = 10;

    public GuiList(bool vertical, float x, float y, int width, int height, int itemSize)
    {
        mVertical = vertical;
        mRect.x = x;
        mRect.y = y;
        mRect.width = width;
        mRect.height = height;

        mItemSize = itemSize;
    }

    public GuiList(bool vertical, Rect rect, int itemSize)
    {
        mVertical = vertical;
        mRect = rect;

        mItemSize = itemSize;
    }

    public void SetMultiItems(int size)
    {
        SetMultiItems(size, (int)((mVertical ? mRect.width : mRect.height) / (size + mItemOffset)));
    }

    /// <summary>
    /// A count below 1 becomes 1. The margin centres the columns: 5 columns of 90 with a gap of 10
    /// span 490, so in a width of 500 the margin is (500 - 490) * 0.5 = 5. Call this before adding
    /// items, because Add fixes each item's cross-axis slot.
    /// </summary>
    public void SetMultiItems(int size, int count)
    {
        mMultiItemSize = size;
        mMultiItems = count;
        mMultiItems = mMultiItems <= 0 ? 1 : mMultiItems;
        mMultiItemOffset = ((mVertical ? mRect.width : mRect.height) - (mMultiItems * (size + mItemOffset) - mItemOffset)) * 0.5f;
    }

    public void SetOffset(float staticOffset, bool beginEndOffset)
    {
        mStaticOffset = staticOffset;
        mBeginEndOffset = beginEndOffset;
    }

    public void SetCentered()
    {
        mCenter = true;
    }

    public void Add(GuiListItem item)
    {
        // The cross-axis slot comes from the index the item is about to take. The item at index 7
        // with 5 columns lands in slot 2, at 2 * (90 + 10) + 5 = 205.
        if (mMultiItems > 1)
        {
            item.SetPositionItem(mVertical, mList.Count % mMultiItems * (mMultiItemSize + mItemOffset) + mMultiItemOffset);
        }

        mList.Add(item);

        Reposition();
    }

    public void Remove(GuiListItem item)
    {
        mList.Remove(item);

        Reposition();
    }

    public void Clear()
    {
        mList.Clear();

        mScroll = false;
        mScrollMoving = false;
        mScrollPos = 0;
        mScrollOffset = 0;
        mScrollAuto = 0;
        mScrollInput = 0;
        mScrollAutoDir = 0;
    }

    public void Reposition()
    {
        SetOffset();
        float center = 0;
        if (mOffset > 0.0f)
        {
            mScrollOffset = 0.0f;
            if (mCenter)
            {
                center = mOffset * 0.5f;
            }
        }
        else if (mScrollOffset < mOffset)
        {
            mScrollOffset = mOffset;
        }
        int i = 0;
        foreach (GuiListItem item in mList)
        {
            // Row index times the item pitch, plus the optional leading gap, the scroll shift and
            // the centring offset. Index 7 with 5 columns, size 100, gap 10 and scroll -40 gives 1
            // * 110 - 40 = 70.
            item.SetPosition(mVertical, i++ / mMultiItems * (mItemSize + mItemOffset) + (mBeginEndOffset ? mItemOffset : 0) + mScrollOffset + center);
        }
    }

    void SetOffset()
    {
        // Rows are (Count - 1) / mMultiItems + 1, and the gap after the last row is added back.
        // Height 400 with five items of 100 and gap 10 in one column gives 400 - 5 * 110 + 10 =
        // -140, so the list can scroll by 140.
        mOffset = GetSize() - (((mList.Count - 1) / mMultiItems) + 1) * (mItemSize + mItemOffset) - (mBeginEndOffset ? mItemOffset * 2 : 0) - mStaticOffset + mItemOffset;
    }

    float GetSize()
    {
        return mVertical ? mRect.height : mRect.width;
    }

    public void Refresh()
    {
        foreach (GuiListItem item in mList)
        {
            item.Refresh();
        }
    }

    public void ClearScroll()
    {
        mScroll = false;
        mScrollMoving = false;
        mScrollAuto = 0;
    }

    public void Input(Vector2 input)
    {
        if (mInput && mRect.Contains(input) && GuiInput.mOver == null)
        {
            if (mInputScroll)
            {
                // Scrolling works in screen coordinates, so it runs before the conversion to
                // list-local ones.
                InputScroll(input);
            }
            input.x -= mRect.x;
            input.y -= mRect.y;
            float size = GetSize();
            foreach (GuiListItem item in mList)
            {
                // The loop stops at the first item past the far edge and also at the first item
                // with mInput false. Items after that one get no input.
                if (!item.mInput || item.GetPosition(mVertical) > size)
                {
                    break;
                }
                if (item.IsVisible(mVertical))
                {
                    // Items receive mScrollMoving so they can tell a drag from a tap.
                    item.Input(input, mScrollMoving);
                }
            }
        }
        else if (mScroll && !GuiInput.mIsDown)
        {
            SetScrollAuto();
        }
    }

    /// <summary>
    /// Acts only when the content overflows. A press inside the rectangle anchors a drag. While the
    /// drag lasts the pointer is sampled, and a release turns it into inertia. Movement starts only
    /// once the pointer is more than mScrollStart from the anchor.
    /// </summary>
    void InputScroll(Vector2 input)
    {
        if (mOffset < 0.0f)
        {
            if (mScroll)
            {
                mScrollInput = mVertical ? input.y : input.x;

                if (!GuiInput.mIsDown)
                {
                    SetScrollAuto();
                }

                if (!mScrollMoving && Mathf.Abs(mScrollInput - mScrollPos) > mScrollStart)
                {
                    mScrollMoving = true;
                }
            }
            else if (GuiInput.mDown && mRect.Contains(input))
            {
                ClearScroll();

                mScroll = true;
                mScrollPos = mVertical ? input.y : input.x;
            }
        }
    }

    /// <summary>
    /// The speed is the pointer's lead over the anchor at release. It is zeroed when the list
    /// already rests at the end it would push towards, for example a positive push while
    /// mScrollOffset is 0.
    /// </summary>
    void SetScrollAuto()
    {
        ClearScroll();

        mScrollAuto = mScrollInput - mScrollPos;
        if ((mScrollAuto > 0 && mScrollOffset == 0) || (mScrollAuto < 0 && mScrollOffset == mOffset))
        {
            mScrollAuto = 0;
            return;
        }
        mScrollAutoDir = mScrollAuto > 0 ? 1 : -1;
        mScrollAuto = Mathf.Abs(mScrollAuto);
    }

    /// <summary>
    /// Runs once per Render. The frame time is capped at 0.03 s so that one long frame cannot throw
    /// the list far.
    /// </summary>
    void Update()
    {
        if (mScroll)
        {
            if (mScrollMoving)
            {
                float dt = Gui.mDeltaTime > 0.03f ? 0.03f : Gui.mDeltaTime;
                // Moves a share of the gap between pointer and anchor: a gap of 50 at 0.016 s
                // gives 50 * 12 * 0.016 = 9.6 pixels. The anchor then advances by the same amount,
                // so the list eases towards the pointer, and the clamp below keeps mScrollOffset
                // within mOffset..0.
                float offset = (mScrollInput - mScrollPos) * mScrollSpeed * dt;
                if (mScrollOffset + offset > 0)
                {
                    offset = -mScrollOffset;
                }
                else if (mScrollOffset + offset < mOffset)
                {
                    offset = mOffset - mScrollOffset;
                }
                Move(offset);
                mScrollPos += offset;
            }
        }
        else if (mScrollAuto > 0)
        {
            float dt = Gui.mDeltaTime > 0.03f ? 0.03f : Gui.mDeltaTime;
            // Inertia stops dead at either end. Otherwise friction removes 150 * dt per frame, 2.4
            // at 0.016 s, until the speed runs out.
            float offset = mScrollAuto * mScrollAutoDir * mScrollSpeed * dt;
            if (mScrollOffset + offset > 0)
            {
                Move(-mScrollOffset);
                mScrollAuto = 0;
            }
            else if (mScrollOffset + offset < mOffset)
            {
                Move(mOffset - mScrollOffset);
                mScrollAuto = 0;
            }
            else
            {
                Move(offset);
                mScrollAuto -= mScrollFriction * dt;
            }
        }

        bool refresh = false;
        foreach (GuiListItem item in mList)
        {
            item.Update();
            if (!item.mActive)
            {
                refresh = true;
            }
        }
        if (refresh)
        {
            // Items are removed back to front so the indices still to be checked do not shift.
            for (int i = mList.Count - 1; i >= 0; i--)
            {
                if (!mList[i].mActive)
                {
                    mList.RemoveAt(i);
                }
            }
            Reposition();
        }
    }

    void Move(float offset)
    {
        mScrollOffset += offset;
        foreach (GuiListItem item in mList)
        {
            item.Move(mVertical, offset);
        }
    }

    /// <summary>
    /// Returns 0 at the start and 1 at the end of the range; -70 of -140 gives 0.5.
    /// </summary>
    public float GetShift()
    {
        return mScrollOffset / mOffset;
    }

    public void SetShift(float percent)
    {
        ClearScroll();
        Move(mOffset * percent - mScrollOffset);
        mScrollOffset = mOffset * percent;
    }

    public void Render()
    {
        Update();

        GUI.BeginGroup(mRect);

        float size = GetSize();
        foreach (GuiListItem item in mList)
        {
            // Stops at the first item that starts beyond the far edge, and skips items lying
            // wholly before the start.
            if (item.GetPosition(mVertical) > size)
            {
                break;
            }
            if (item.IsVisible(mVertical))
            {
                item.Render();
            }
        }

        GUI.EndGroup();
    }

    public void SetInput(bool input)
    {
        foreach (GuiListItem item in mList)
        {
            item.mInput = input;
        }
    }
}

public class GuiListItem
{
    public GuiList mList;

    /// <summary>
    /// When this is false, the list's Update removes the item and repositions the rest.
    /// </summary>
    public bool mActive = true;
    public bool mInput = true;

    public Rect mRect = new Rect(0, 0, 1, 1);

    public GuiListItem()
    {
    }

    public void SetSize(int width, int height)
    {
        mRect.width = width;
        mRect.height = height;
    }

    /// <summary>
    /// Sets the coordinate along the scroll axis. SetPositionItem sets the one across it.
    /// </summary>
    public virtual void SetPosition(bool vertical, float value)
    {
        if (vertical)
        {
            mRect.y = value;
        }
        else
        {
            mRect.x = value;
        }
    }

    public virtual void SetPositionItem(bool vertical, float value)
    {
        if (vertical)
        {
            mRect.x = value;
        }
        else
        {
            mRect.y = value;
        }
    }

    public virtual float GetPosition(bool vertical)
    {
        return vertical ? mRect.y : mRect.x;
    }

    public virtual void Move(bool vertical, float value)
    {
        if (vertical)
        {
            mRect.y += value;
        }
        else
        {
            mRect.x += value;
        }
    }

    public virtual bool IsVisible(bool vertical)
    {
        return (vertical ? mRect.y + mRect.height > 0 : mRect.x + mRect.width > 0);
    }

    public virtual void Input(Vector2 input, bool scroll)
    {
    }
    public virtual void Refresh()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void Render()
    {
    }
}
