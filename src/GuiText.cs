/*
 * A text label drawn with GUI.Label, with setters that format numbers, percentages, money and
 * times. mValue caches the last number shown, so the numeric setters rebuild mText only when it
 * changes. SetText clears that cache.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiText : GuiItem
{
    Font mFont;
    public TextAnchor mAnchor = TextAnchor.LowerLeft;
    public Color mColor = Color.white;
    public string mText = string.Empty;
    /// <summary>
    /// -1 means no number is cached, so after SetText a numeric call with -1 leaves the text
    /// unchanged.
    /// </summary>
    public int mValue = -1;

    public GuiText()
    {
    }

    public GuiText(Font font, TextAnchor anchor, int x, int y, int width, int height, Color color, string text)
    {
        SetData(font, anchor, x, y, width, height, color, text);
    }

    public GuiText(Font font, TextAnchor anchor, int width, int height, Color color, string text)
    {
        SetData(font, anchor, 0, 0, width, height, color, text);
    }

    public void SetData(Font font, TextAnchor anchor, int x, int y, int width, int height, Color color, string text)
    {
        mFont = font;
        mAnchor = anchor;
        mColor = color;

        mRect.x = x;
        mRect.y = y;
        mRect.width = width;
        mRect.height = height;

        mText = text;
    }

    public void SetText(string text)
    {
        mText = text;
        mValue = -1;
    }

    public void SetValue(int value)
    {
        if (mValue != value)
        {
            mValue = value;
            mText = value.ToString();
        }
    }

    public void SetPercent(int value)
    {
        if (mValue != value)
        {
            mValue = value;
            mText = value + "%";
        }
    }

    public void SetCash(int value)
    {
        if (mValue != value)
        {
            mValue = value;
            mText = Helper.ToCash(value);
        }
    }

    /// <summary>
    /// Does not update mValue.
    /// </summary>
    public void SetTime(int time)
    {
        mText = Helper.ToHoursTime(time);
    }

    public override void SetColor(Color color)
    {
        mColor = color;
    }

    public override Color GetColor()
    {
        return mColor;
    }

    public int GetTextWidth()
    {
        // Both calls use the shared GUI.skin.label, so the style must carry this font before
        // measuring.
        GUI.skin.label.font = mFont;
        return (int)(GUI.skin.label.CalcSize(new GUIContent(mText)).x);
    }

    public override void Render()
    {
        // Font, alignment and colour are set on the shared skin at every draw, since other labels
        // change the same style.
        GUI.skin.label.font = mFont;
        GUI.skin.label.alignment = mAnchor;
        GUI.skin.label.normal.textColor = mColor;

        GUI.Label(mRect, mText);
    }

    public override void RenderSimple()
    {
        Render();
    }
}
