/*
 * Shows a centred 540x380 popup summarising a finished service: base cash, a parts amount that
 * counts up, a time bonus, a workshop bonus, then a total with an OK button. Set must be called
 * before Render, because Render reads mService and the amounts Set computes. On each Render call,
 * part of the remaining parts amount moves into mPartsCash. Once mParts reaches 0, Render computes
 * mService.mCashSummary once and reveals the total and the OK button. Input reaches OK only after
 * that. Show and Hide animate by scaling the GUI matrix around Gui.mCenter, and Render restores
 * the matrix after drawing.
 */
using UnityEngine;

public class GuiServiceComplete : GuiWindow
{
    //-----------------------------------------------
    // Variables
    //-----------------------------------------------
    private GuiPopup mPopup;
    private GuiText mCongratulation;
    private GuiImage mPlayerPointsIcon;
    private GuiImage mWorkshopPointsIcon;
    private GuiText mPlayerPointsText;
    private GuiText mWorkshopPointsText;
    private GuiText mCashText;
    private GuiText mCashValue;
    private GuiText mPartsText;
    private GuiText mPartsValue;
    private GuiText mBonusText;
    private GuiText mBonusTimeText;
    private GuiText mBonusTimeValue;
    private GuiText mBonusWorkshopText;
    private GuiText mBonusWorkshopValue;
    private GuiText mSummaryText;
    private GuiText mSummaryValue;
    private int mCash;
    private int mBonusTime;
    private int mBonusWorkshop;
    private int mParts;
    private int mPartsCash;
    private float mPartsProgress;
    /// <summary>
    /// At most one count-up step happens per Render call, and only once the accumulated time in
    /// mPartsProgress exceeds this 0.01.
    /// </summary>
    private float mPartsSpeed = 0.01f;
    /// <summary>
    /// Set once the total has been computed. It also gates whether OK receives input.
    /// </summary>
    private bool mSummary;
    private Service mService;
    /// <summary>
    /// Scale factor for the pop animation, kept between 0.01 and 1.
    /// </summary>
    private float mScale = 1.0f;
    /// <summary>
    /// Public so the owner can subscribe to its onClick; this class adds no handler of its own.
    /// </summary>
    public GuiButton mButtonOk;

    //-----------------------------------------------
    // Constructor
    //-----------------------------------------------
    public GuiServiceComplete()
    {
        SetPosition(540, 380, EAlign.Center);

        // default
        mWindowState = EWindowState.Normal;

        // Popup
        mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mRect.width, mRect.height);

        // Congratulation
        mCongratulation = new GuiText(Content.mFontMedium, TextAnchor.LowerCenter, 400, 40, Content.mColorText, Localization.Get(ETranslate.Congratulations));
        // Positions here are offsets from mRect. Each row takes its y from the GetDown of the row
        // above, so moving one row shifts every row below it.
        mCongratulation.SetPosition(mRect, 0, 10, EAlign.Up);

        // PlayerPoints
        mPlayerPointsIcon = new GuiImage(Content.mTextureMainMenu, 24);
        // The two point icons sit either side of the horizontal centre, each offset by half its
        // width plus 10.
        mPlayerPointsIcon.SetPosition(mRect, (int)(-mPlayerPointsIcon.GetWidth() * 0.5f) - 10, mCongratulation.GetDown() + 10, EAlign.Up);

        mPlayerPointsText = new GuiText(Content.mFontMedium, TextAnchor.MiddleRight, 60, 40, Content.mColorText, "1");
        mPlayerPointsText.SetPosition(mPlayerPointsIcon, -2, 0, EAlign.Right);

        // WorkshopPoints
        mWorkshopPointsIcon = new GuiImage(Content.mTextureMainMenu, 26);
        mWorkshopPointsIcon.SetPosition(mRect, (int)(mWorkshopPointsIcon.GetWidth() * 0.5f) + 10, mCongratulation.GetDown() + 10, EAlign.Up);

        mWorkshopPointsText = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 40, Content.mColorText, "1");
        mWorkshopPointsText.SetPosition(mWorkshopPointsIcon, 2, 0, EAlign.Left);

        // Cash
        mCashText = new GuiText(Content.mFontMedium, TextAnchor.UpperRight, 200, 40, Content.mColorText, Localization.Get(ETranslate.ServiceCash));
        // Each row puts its label at -102 and its value at +102 from the centre. Labels are
        // right-anchored and values left-anchored, so the two columns face each other.
        mCashText.SetPosition(mRect, -102, mPlayerPointsIcon.GetDown() + 10, EAlign.Up);

        mCashValue = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 200, 40, Content.mColorCash, "$0");
        mCashValue.SetPosition(mRect, 102, mPlayerPointsIcon.GetDown() + 10, EAlign.Up);

        // Parts
        mPartsText = new GuiText(Content.mFontMedium, TextAnchor.UpperRight, 200, 40, Content.mColorText, Localization.Get(ETranslate.ServiceParts));
        mPartsText.SetPosition(mRect, -102, mCashText.GetDown() - 5, EAlign.Up);

        mPartsValue = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 200, 40, Content.mColorCash, "$0");
        mPartsValue.SetPosition(mRect, 102, mCashText.GetDown() - 5, EAlign.Up);

        // Bonus
        mBonusText = new GuiText(Content.mFontMedium, TextAnchor.UpperCenter, 200, 40, Content.mColorText, Localization.Get(ETranslate.ServiceBonus));
        mBonusText.SetPosition(mRect, 0, mPartsText.GetDown(), EAlign.Up);

        // BonusTime
        mBonusTimeText = new GuiText(Content.mFontMedium, TextAnchor.UpperRight, 200, 40, Content.mColorText, Localization.Get(ETranslate.ServiceBonusTime));
        mBonusTimeText.SetPosition(mRect, -102, mBonusText.GetDown() - 10, EAlign.Up);

        mBonusTimeValue = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 200, 30, Content.mColorBonus, "$0");
        mBonusTimeValue.SetPosition(mRect, 102, mBonusText.GetDown() - 10, EAlign.Up);

        // BonusWorkshop
        mBonusWorkshopText = new GuiText(Content.mFontMedium, TextAnchor.UpperRight, 200, 40, Content.mColorText, Localization.Get(ETranslate.ServiceBonusWorkshop));
        mBonusWorkshopText.SetPosition(mRect, -102, mBonusTimeText.GetDown() - 10, EAlign.Up);

        mBonusWorkshopValue = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 200, 40, Content.mColorBonus, "$0");
        mBonusWorkshopValue.SetPosition(mRect, 102, mBonusTimeText.GetDown() - 10, EAlign.Up);

        // Ok
        mButtonOk = new GuiButton(Content.mTextureMainMenu, 31, 56);
        // OK sits 20 units in from the left and bottom edges. The summary row below reuses its y.
        mButtonOk.SetPosition(20, (int)(mRect.height - mButtonOk.GetHeight() - 20));
        mButtonOk.AddIcon(Content.mTextureMainMenu, 57, 0, -6, EAlign.Center);

        // Summary
        mSummaryText = new GuiText(Content.mFontBig, TextAnchor.MiddleRight, 200, 60, Content.mColorText, Localization.Get(ETranslate.ServiceSummary));
        mSummaryText.SetPosition(mRect, -102, mButtonOk.GetY(), EAlign.Up);

        mSummaryValue = new GuiText(Content.mFontBig, TextAnchor.MiddleLeft, 200, 60, Content.mColorCash, "$0");
        mSummaryValue.SetPosition(mRect, 102, mButtonOk.GetY(), EAlign.Up);
    }

    //-----------------------------------------------
    // Methods
    //-----------------------------------------------
    public void Set(Car car, Service service)
    {
        mService = service;
        mCash = service.mCash;
        // The time bonus is twice the remaining service time, or 0 once the time has run out. For
        // example, mTime = 45 gives 90.
        mBonusTime = service.mTime > 0 ? service.mTime * 2 : 0;
        mBonusWorkshop = 0;
        mParts = 0;
        mPartsCash = 0;
        mPartsProgress = 0;
        mSummary = false;

        // Parts are summed only for units that have a service, have red base status and have
        // mBoughtByClient equal to 0.
        foreach (Unit unit in car.mUnits)
        {
            if (unit.mService != null)
            {
                if (unit.mStatusBaseType == EUnitStatus.Red)
                {
                    if (unit.mBoughtByClient == 0)
                    {
                        mParts += unit.mService.mData.mPart.mPrice;
                    }
                }
            }
        }

        mPlayerPointsText.SetValue(service.mPlayerPoints);
        mWorkshopPointsText.SetValue(service.mWorkshopPoints);
        // Resets the parts display so each Set restarts the count from $0.
        mPartsValue.SetText("$0");
        mCashValue.SetText(Helper.ToCashSign(mCash));

        // Bonus
        switch (Player.mWorkshopSet)
        {
            // Workshop set 2 adds 15% of mCash and set 3 adds 30%, truncated. For example, cash
            // 1000 gives 150 or 300. Any other set leaves the bonus at 0.
            case 2:
                mBonusWorkshop = (int)(mCash * 0.15f);
                break;
            case 3:
                mBonusWorkshop = (int)(mCash * 0.3f);
                break;
        }

        mBonusTimeValue.SetText(Helper.ToCashSign(mBonusTime));
        mBonusWorkshopValue.SetText(Helper.ToCashSign(mBonusWorkshop));
    }

    // Render
    public override void Render()
    {
        // Input is called on every Render, but it returns early unless the window is Normal.
        Input(GuiInput.mPosition);

        if (mParts > 0)
        {
            mPartsProgress += Gui.mDeltaTime;

            if (mPartsProgress > mPartsSpeed)
            {
                mPartsProgress -= mPartsSpeed;

                // Each step moves 6% of what remains, at least 1. For example, 500 becomes 470
                // then 442. Below 17, (int)(mParts * 0.06) is 0, so the step is forced to 1 and
                // the count always reaches 0.
                int item = (int)(mParts * 0.06f);
                item = item == 0 ? 1 : item;
                mParts -= item;
                mPartsCash += item;

                if (mParts < 0)
                {
                    mPartsCash -= mParts;
                    mParts = 0;
                }

                mPartsValue.SetText(Helper.ToCashSign(mPartsCash));
            }
        }

        // Showing and Hiding change GUI.matrix through ScaleAroundPivot. The saved matrix is
        // restored at the end so windows drawn afterwards are not scaled.
        Matrix4x4 matrix = GUI.matrix;

        switch (mWindowState)
        {
            case EWindowState.Hide:
                Hiding();
                break;
            case EWindowState.Show:
                Showing();
                break;
        }

        GUI.BeginGroup(mRect);
        mPopup.Render();
        mCongratulation.Render();
        mPlayerPointsIcon.Render();
        mWorkshopPointsIcon.Render();
        mPlayerPointsText.Render();
        mWorkshopPointsText.Render();
        mCashText.Render();
        mCashValue.Render();
        mPartsText.Render();
        mPartsValue.Render();
        mBonusText.Render();
        mBonusTimeText.Render();
        mBonusTimeValue.Render();
        mBonusWorkshopText.Render();
        mBonusWorkshopValue.Render();
        mSummaryText.Render();

        // The total and OK appear only after the count-up ends. If Set found no parts, this
        // happens on the first Render.
        if (mParts <= 0)
        {
            if (mSummary == false)
            {
                mSummary = true;
                // Computed once and stored on the Service. For example, 1000 cash + 300 parts + 90
                // time + 150 workshop gives 1540.
                mService.mCashSummary = mCash + mPartsCash + mBonusTime + mBonusWorkshop;
                mSummaryValue.SetText(Helper.ToCashSign(mService.mCashSummary));
            }

            mSummaryValue.Render();
            mButtonOk.Render();
        }

        GUI.EndGroup();
        GUI.matrix = matrix;
    }

    // Input
    public override void Input(Vector2 input)
    {
        if (mWindowState != EWindowState.Normal)
        {
            return;
        }

        input.x -= mRect.x;
        input.y -= mRect.y;

        // OK ignores input until the summary has been computed.
        if (mSummary)
        {
            mButtonOk.Input(input);
        }
    }

    // Showing
    public void Showing()
    {
        // The scale grows by 5 per second, so going from 0.01 to 1 takes about 0.2 seconds.
        mScale += Gui.mDeltaTime * 5;

        if (mScale >= 1.0f)
        {
            SetShowed();
            mScale = 1.0f;
        }

        // Applied on every animating frame, including the final one at scale 1.
        GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
    }

    // Hiding
    public void Hiding()
    {
        mScale -= Gui.mDeltaTime * 5;

        // Shrinks at the same rate as Showing and stops at 0.01 rather than 0.
        if (mScale <= 0.01f)
        {
            SetHided();
            mScale = 0.01f;
        }

        GUIUtility.ScaleAroundPivot(new Vector2(mScale, mScale), Gui.mCenter);
    }

    // Show
    public override void Show()
    {
        base.Show();
        // Show restarts the pop-in from tiny, and Hide restarts the shrink from full size.
        mScale = 0.01f;
    }

    // Hide
    public override void Hide()
    {
        base.Hide();
        mScale = 1.0f;
    }
}
