/*
 * Shows a bottom panel with the player's current car service: unit counts for three groups,
 * remaining time, player and workshop points, player level and cash. Set copies the numbers from a
 * Service into text labels, and Render draws them on each call. Render also steps the slide
 * animation and draws the service details only while Player.mCar.mService is non-null. Showing and
 * Hiding move mRect.y at 2500 units per second until SetShowed or SetHided snaps the position and
 * changes the window state. Show and Hide also toggle the AdMob banner the opposite way.
 */
using UnityEngine;

public class GuiService : GuiWindow
{
    //-----------------------------------------------
    // Variables
    //-----------------------------------------------
    private GuiImage mBackground;
    private GuiText mTitle;
    private GuiButton mButtonBack;
    private GuiImage mCar;
    private GuiImage[] mServices;
    private GuiText[] mServicesCount;
    private GuiImage mClock;
    private GuiText mTime;
    private GuiImage[] mIcons;
    private GuiText[] mPoints;
    private GuiImage mPlayer;
    private GuiText mPlayerLevel;
    private GuiText mCash;

    //-----------------------------------------------
    // Constructor
    //-----------------------------------------------
    public GuiService()
    {
        // The window starts at y = Gui.mHeight, below the visible area, spanning the full width.
        // Its height is the screen height minus Gui.mMainHeight, so when shown at y =
        // Gui.mMainHeight its bottom edge meets the bottom of the screen.
        SetPosition(0, Gui.mHeight, Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

        // Background
        mBackground = new GuiImage(Content.mTextureMainMenu, 17, 0.0f, 0.0f);
        mBackground.SetSize(Gui.mWidth, Gui.mHeight - Gui.mMainHeight);

        // Button Back
        mButtonBack = new GuiButton(Content.mTextureMainMenu, 16, 16);
        // Centres the Back button horizontally and places it against the bottom of the window, one
        // unit lower than flush.
        mButtonBack.SetPosition((int)(Gui.mWidth * 0.5f - mButtonBack.GetWidth() * 0.5f), (int)(mRect.height - mButtonBack.GetHeight() + 1));
        mButtonBack.onClick += onClickBack;

        // Title
        mTitle = new GuiText(Content.mFontBig, TextAnchor.UpperLeft, 6, 6, 200, 40, new Color(0.8f, 0.8f, 0.8f), "Service");

        // Cars
        mCar = new GuiImage(Content.mTextureMainMenu, 9, 3.0f, 3.0f, Color.white);

        // iConstWidth is the shared left margin of the service row and the icon row: the car image
        // width plus 9.
        int iConstWidth = mCar.GetWidth() + 9;
        // iConstRight is 10 units in from the window's right edge and anchors the right-aligned
        // player image and cash label.
        int iConstRight = (int)(mRect.width) - 10;
        float iX = iConstWidth;
        mServices = new GuiImage[3];
        mServices[0] = new GuiImage(Content.mTextureMainMenu, 11, iX, 16, Color.white);
        // The service icons are laid out left to right with 6-unit gaps. After the third icon a
        // 12-unit gap is added, so iX ends where the clock goes.
        iX += mServices[0].GetWidth() + 6;
        mServices[1] = new GuiImage(Content.mTextureMainMenu, 12, iX, 16, Color.white);
        iX += mServices[1].GetWidth() + 6;
        mServices[2] = new GuiImage(Content.mTextureMainMenu, 13, iX, 16, Color.white);
        iX += mServices[2].GetWidth() + 12;

        mServicesCount = new GuiText[3];
        mServicesCount[0] = new GuiText(Content.mFontMedium, TextAnchor.UpperCenter, 60, 32, new Color(0.8f, 0.8f, 0.8f), string.Empty);
        mServicesCount[1] = new GuiText(Content.mFontMedium, TextAnchor.UpperCenter, 60, 32, new Color(0.8f, 0.8f, 0.8f), string.Empty);
        mServicesCount[2] = new GuiText(Content.mFontMedium, TextAnchor.UpperCenter, 60, 32, new Color(0.8f, 0.8f, 0.8f), string.Empty);

        for (int i = 0; i < 3; i++)
        {
            // Each count label is 60 wide, so subtracting 30 from the icon's centre centres the
            // label under it. The -2 tucks the label slightly over the icon's bottom edge.
            mServicesCount[i].SetPosition(mServices[i].GetCenterX() - 30, mServices[i].GetDown() - 2);
        }

        mClock = new GuiImage(Content.mTextureMainMenu, 21, iX, 20, Color.white);
        mTime = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 60, 42, new Color(0.8f, 0.8f, 0.8f), string.Empty);
        // The time text starts 2 units to the right of the clock image.
        mTime.SetPosition(mClock.GetX() + mClock.GetWidth() + 2, 16);

        // Icons
        iX = iConstWidth;
        // The icon row restarts at the left margin at y = 100. The 50 and 40 gaps leave room for
        // the point labels placed to the right of each icon.
        mIcons = new GuiImage[3];
        mIcons[0] = new GuiImage(Content.mTextureMainMenu, 24, iX, 100, Color.white);
        iX += mIcons[0].GetWidth() + 50;
        mIcons[1] = new GuiImage(Content.mTextureMainMenu, 26, iX, 100, Color.white);
        iX += mIcons[1].GetWidth() + 40;
        mIcons[2] = new GuiImage(Content.mTextureMainMenu, 22, iX, 100, Color.white);

        mPoints = new GuiText[3];
        mPoints[0] = new GuiText(Content.mFontMedium, TextAnchor.LowerLeft, 60, 32, new Color(0.8f, 0.8f, 0.8f), string.Empty);
        mPoints[1] = new GuiText(Content.mFontMedium, TextAnchor.LowerLeft, 60, 32, new Color(0.8f, 0.8f, 0.8f), string.Empty);
        mPoints[2] = new GuiText(Content.mFontMedium, TextAnchor.LowerLeft, 60, 32, new Color(0.8f, 0.8f, 0.8f), string.Empty);

        for (int i = 0; i < 3; i++)
        {
            // Each point label sits 1 unit right of its icon, top-aligned with it.
            mPoints[i].SetPosition(mIcons[i].GetRight() + 1, mIcons[i].GetY());
        }

        // Player
        mPlayer = new GuiImage(Content.mTextureMainMenu, 23, 0, 0, new Color(245.0f / 255, 105.0f / 255, 5.0f / 255));
        // The player image is placed at iConstRight - 2 with right alignment. The level text is
        // then placed just left of it at the same y, so it depends on mPlayer's final position.
        mPlayer.SetPosition(iConstRight - 2, 16, EAlign.Right);
        mPlayerLevel = new GuiText(Content.mFontBig, TextAnchor.LowerRight, 60, 42, new Color(0.8f, 0.8f, 0.8f), "3");
        mPlayerLevel.SetPosition(mPlayer.GetX() - 2, mPlayer.GetY(), EAlign.Right);
        mCash = new GuiText(Content.mFontBig, TextAnchor.LowerRight, 200, 40, Content.mColorCash, string.Empty);
        mCash.SetPosition(iConstRight, 70, EAlign.Right);
    }

    //-----------------------------------------------
    // Methods
    //-----------------------------------------------
    public void Set(Service service)
    {
        // mUnitsRed is indexed 0 to 2, so it needs at least three entries or these lines throw.
        mPoints[0].SetText(service.mPlayerPoints.ToString());
        mPoints[1].SetText(service.mWorkshopPoints.ToString());
        mServicesCount[0].SetText(service.mUnitsRed[0].ToString());
        mServicesCount[1].SetText(service.mUnitsRed[1].ToString());
        mServicesCount[2].SetText(service.mUnitsRed[2].ToString());
        mPlayerLevel.SetText(service.mPlayerLevel.ToString());
        mCash.SetText(Helper.ToCash(service.mCash));
        mTime.SetText(Helper.ToTime(service.mTime));
    }

    // Render
    public override void Render()
    {
        // Buttons
        if (Gui.mInput == null)
        {
            // Pointer input is polled here only while Gui.mInput is null.
            Input(GuiInput.mPosition);
        }

        // The animation step runs before drawing, so the group uses this frame's position. Normal
        // and Disabled states do not move the window.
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

        // BeginGroup makes every child position relative to mRect, which is why Input subtracts
        // mRect.x and mRect.y. It must stay paired with the EndGroup below.
        GUI.BeginGroup(mRect);

        mBackground.Render();
        mTitle.Render();
        mButtonBack.Render();

        // Background, title and Back button are always drawn. Everything else appears only while
        // the player's car has a service.
        if (Player.mCar.mService != null)
        {
            mCar.Render();

            foreach (GuiImage service in mServices)
            {
                service.Render();
            }

            foreach (GuiText servicecount in mServicesCount)
            {
                servicecount.Render();
            }

            mClock.Render();
            mTime.Render();

            foreach (GuiImage icon in mIcons)
            {
                icon.Render();
            }

            foreach (GuiText point in mPoints)
            {
                point.Render();
            }

            mPlayer.Render();
            mPlayerLevel.Render();
            mCash.Render();
        }

        GUI.EndGroup();
    }

    // Input
    public override void Input(Vector2 input)
    {
        if (mWindowState != EWindowState.Normal)
        {
            return;
        }

        // Converts the pointer into window-local coordinates, matching the offsets used by the GUI
        // group.
        input.x -= mRect.x;
        input.y -= mRect.y;

        mButtonBack.Input(input);
    }

    private void onClickBack(GuiButton button, object tag)
    {
        Hide();
    }

    // Show
    public override void Show()
    {
        base.Show();
        // The ad banner is hidden while this panel is up and shown again in Hide.
        AdMob.Hide();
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
        // At 60 frames per second, mDeltaTime is about 0.0167, so the panel moves about 41.7 units
        // per frame.
        mRect.y -= 2500.0f * Gui.mDeltaTime;

        // Any overshoot past Gui.mMainHeight is removed by SetShowed, which snaps y back to it.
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
        // Disabled stops both the slide and Input handling. Gui.mState returns to Main so the main
        // screen takes over again.
        mWindowState = EWindowState.Disabled;
        Gui.mState = EGuiState.Main;
    }
}
