/*
 * Slides up a panel describing one Service. It shows the car icon tinted to the service colour, an
 * icon and count for each service group, player and workshop points, cash, a client button,
 * remaining time, and a list of units needing work. SetService builds the per-group widgets and
 * fills the list, so it must run before Render, which enumerates those arrays. The client button
 * opens the shared Gui.mOrderInfo popup and hooks its OK button; closing the popup unhooks it. The
 * slide animation and the Show/Hide/Normal/Disabled handling match GuiService, except that input
 * is polled only while this window owns Gui.mInput.
 */
using UnityEngine;

public class GuiServiceInfo : GuiWindow
{
    //-----------------------------------------------
    // Variables
    //-----------------------------------------------
    private GuiImage mBackground;
    private GuiImage mCarIcon;
    private GuiImage mCarColorIcon;
    private GuiImage[] mServices;
    private GuiText[] mServicesCount;
    private GuiText mTime;
    private GuiImage mTimeIcon;
    private GuiImage mPlayerPointsIcon;
    private GuiImage mWorkshopPointsIcon;
    private GuiText mPlayerPointsCount;
    private GuiText mWorkshopPointsCount;
    private GuiButton mButtonClient;
    private GuiText mCash;
    private GuiList mUnits;
    private GuiButton mButtonBack;
    private Service mService;

    //-----------------------------------------------
    // Constructor
    //-----------------------------------------------
    public GuiServiceInfo()
    {
        // The window starts below the visible area with the same size as GuiService, reaching the
        // screen bottom when y = Gui.mMainHeight.
        SetPosition(0, Gui.mHeight, Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

        // Background
        mBackground = new GuiImage(Content.mTextureMainMenu, 17);
        mBackground.SetSize((int)mRect.width, (int)mRect.height);

        // Units
        mUnits = new GuiList(false, 0.0f, (mRect.height * 0.5f) - 40, (int)mRect.width, 126, 206);
        mUnits.SetCentered();

        // Car
        mCarIcon = new GuiImage(Content.mTextureMainMenu, 9);
        mCarIcon.SetPosition(mRect, (int)(mCarIcon.GetWidth() * 0.5f) + 4, -110, EAlign.Center);
        // The colour overlay is created at the car icon's position and is later tinted with
        // mService.mColor, so the two images stack.
        mCarColorIcon = new GuiImage(Content.mTextureMainMenu, 19, mCarIcon.GetX(), mCarIcon.GetY(), Color.white);

        // PlayerPoints
        mPlayerPointsIcon = new GuiImage(Content.mTextureMainMenu, 24);
        mPlayerPointsCount = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 32, Content.mColorText, string.Empty);

        // WorkshopPoints
        mWorkshopPointsIcon = new GuiImage(Content.mTextureMainMenu, 26);
        mWorkshopPointsCount = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 32, Content.mColorText, string.Empty);

        // Client
        mButtonClient = new GuiButton(Content.mTextureClients, 0, 0);
        mButtonClient.SetPosition(mCarIcon, -10, 0, EAlign.RightUp);
        mButtonClient.onClick += onClickInfo;

        // Cash
        mCash = new GuiText(Content.mFontBig, TextAnchor.LowerRight, 200, 40, Content.mColorCash, string.Empty);
        mCash.SetPosition(mButtonClient, -6, 4, EAlign.RightDown);

        // Time
        mTimeIcon = new GuiImage(Content.mTextureMainMenu, 21, 0, 0, Color.white);
        // The time icon and text share the vertical offset of 110, so they form one row.
        mTimeIcon.SetPosition(mRect, -(int)(mTimeIcon.GetWidth() * 0.5f) - 4, 110, EAlign.Center);
        mTime = new GuiText(Content.mFontSmall, TextAnchor.MiddleLeft, 100, (int)mRect.height, Content.mColorText, "0");
        mTime.SetPosition(mRect, 54, 110, EAlign.Center);

        // Button Back
        mButtonBack = new GuiButton(Content.mTextureMainMenu, 16, 75);
        mButtonBack.SetPosition(mRect, 0, 0, EAlign.Down);
        mButtonBack.AddIcon(Content.mTextureMainMenu, 76, 0, 0, EAlign.Center);
        mButtonBack.onClick += onClickBack;
    }

    //-----------------------------------------------
    // Methods
    //-----------------------------------------------
    public void SetService(Service service)
    {
        mService = service;
        // mService.mCar is cast to int to index the CarData icon tables, so it must be within
        // their range.
        mCarIcon.SetImage(Content.mTextureCars, CarData.mIcon[(int)mService.mCar]);
        mCarColorIcon.SetImage(Content.mTextureCars, CarData.mIconColor[(int)mService.mCar]);
        mCarColorIcon.SetColor(mService.mColor);
        mButtonClient.SetView(Content.mTextureClients, mService.mClient, mService.mClient);

        float iX = mCarIcon.GetRight() + 6;
        // Both arrays are rebuilt on every call and sized by mGroupsCount. The previous widgets
        // are dropped.
        mServices = new GuiImage[mService.mGroupsCount];
        mServicesCount = new GuiText[mService.mGroupsCount];

        for (int i = 0; i < mService.mGroupsCount; i++)
        {
            mServices[i] = new GuiImage(Content.mTextureMainMenu, Service.mIcons[mService.mGroups[i]], iX, mCarIcon.GetY() + 4, Color.white);
            // iX advances by the icon width plus 6, then by the count's text width. The next group
            // therefore starts right after the previous count's text.
            iX += mServices[i].GetWidth() + 6;
            mServicesCount[i] = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 30, Content.mColorText, mService.GetUnitsToFix(mService.mGroups[i]).ToString());
            mServicesCount[i].SetPosition(mServices[i], 2, 0, EAlign.Left);
            iX += mServicesCount[i].GetTextWidth();
        }

        mPlayerPointsCount.SetText(mService.mPlayerPoints.ToString());
        mWorkshopPointsCount.SetText(mService.mWorkshopPoints.ToString());
        mPlayerPointsIcon.SetPosition(mCarIcon, 6, -4, EAlign.LeftDown);
        mPlayerPointsCount.SetPosition(mPlayerPointsIcon, 2, 0, EAlign.Left);
        // The workshop icon is offset from the car icon by the player icon's width, the player
        // count's text width and 16 more. This keeps the two point pairs from overlapping.
        mWorkshopPointsIcon.SetPosition(mCarIcon, mPlayerPointsIcon.GetWidth() + mPlayerPointsCount.GetTextWidth() + 16, -4, EAlign.LeftDown);
        mWorkshopPointsCount.SetPosition(mWorkshopPointsIcon, 2, 0, EAlign.Left);

        mCash.SetText(Helper.ToCashSign(mService.mCash));

        // The list is rebuilt from Player.mCar.mUnits, not from mService. Units without a service
        // or with green status are skipped.
        mUnits.Clear();

        foreach (Unit unit in Player.mCar.mUnits)
        {
            if (unit.mService == null || unit.mStatusBaseType == EUnitStatus.Green)
            {
                continue;
            }

            GuiServiceItem item = new GuiServiceItem(mUnits, unit);
            mUnits.Add(item);
        }
    }

    // Refresh
    public void Refresh()
    {
        // Show calls this so the time is current when the panel opens.
        mTime.SetTime(mService.mTime);
    }

    // Render
    public override void Render()
    {
        // Buttons
        if (Gui.mInput == this)
        {
            // Pointer input is handled only while this window owns Gui.mInput.
            Input(GuiInput.mPosition);
        }

        // Time
        if (mService.mRefresh == Gui.mTime)
        {
            // The time text is refreshed only on the frame where Gui.mTime equals
            // mService.mRefresh.
            mTime.SetTime(mService.mTime);
        }

        switch (mWindowState)
        {
            case EWindowState.Hide:
                Hiding();
                break;
            case EWindowState.Show:
                Showing();
                break;
        }

        // Draw
        Gui.Render();

        GUI.BeginGroup(mRect);

        mBackground.Render();
        mCarIcon.Render();
        mCarColorIcon.Render();

        foreach (GuiImage service in mServices)
        {
            service.Render();
        }

        foreach (GuiText count in mServicesCount)
        {
            count.Render();
        }

        // The time row is drawn only while service time remains.
        if (mService.mTime > 0)
        {
            mTimeIcon.Render();
            mTime.Render();
        }

        mUnits.Render();
        mPlayerPointsIcon.Render();
        mWorkshopPointsIcon.Render();
        mPlayerPointsCount.Render();
        mWorkshopPointsCount.Render();
        mButtonClient.Render();
        mCash.Render();
        mButtonBack.Render();

        GUI.EndGroup();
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

        mButtonBack.Input(input);
        mUnits.Input(input);
        mButtonClient.Input(input);
    }

    private void onClickInfo(GuiButton button, object tag)
    {
        ShowOrderInfo();
    }

    private void onClickOrderInfo(GuiButton button, object tag)
    {
        HideOrderInfo();
    }

    private void ShowOrderInfo()
    {
        Gui.mOrderInfo.Set(mService, false);
        // The handler added here is removed in HideOrderInfo, so each opening of the popup leaves
        // one handler attached while it is open.
        Gui.mOrderInfo.mButtonOk.onClick += onClickOrderInfo;
        Gui.ShowPopup(Gui.mOrderInfo);
    }

    private void HideOrderInfo()
    {
        Gui.mOrderInfo.mButtonOk.onClick -= onClickOrderInfo;
        Gui.HidePopup(Gui.mOrderInfo);
    }

    private void onClickBack(GuiButton button, object tag)
    {
        if(Gui.mTutorial.mActive)
        {
            // The tutorial is told about the Back press before the panel starts hiding.
            Gui.mTutorial.SetNext("ServiceBack");
        }

        Hide();
    }

    // Show
    public override void Show()
    {
        base.Show();
        AdMob.Hide();
        Refresh();
    }

    // Hide
    public override void Hide()
    {
        base.Hide();
        AdMob.Show();
    }

    // Showing
    public void Showing()
    {
        // Same 2500 units per second slide as GuiService. SetShowed snaps the position to
        // Gui.mMainHeight.
        mRect.y -= 2500.0f * Gui.mDeltaTime;

        if (mRect.y < Gui.mMainHeight)
        {
            SetShowed();
        }
    }

    // Hiding
    public void Hiding()
    {
        mRect.y += 2500.0f * Gui.mDeltaTime;

        if (mRect.y > mRect.height)
        {
            SetHided();
        }
    }

    // Set Showed
    public override void SetShowed()
    {
        mRect.y = Gui.mMainHeight;
        mWindowState = EWindowState.Normal;
    }

    // Set Hided
    public override void SetHided()
    {
        mRect.y = mRect.height;
        // Disabled stops the slide and input, and Gui.mState returns to Main.
        mWindowState = EWindowState.Disabled;
        Gui.mState = EGuiState.Main;
    }
}
