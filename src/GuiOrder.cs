/*
 * Renders one row of a scrolling order list for a Service and passes presses to an invisible
 * full-size button that tints the row's backdrop. The constructor links the service back to this
 * row and lays out its widgets once. Service group icons are laid out left to right with their
 * unit counts, followed by the time. Points, player level, cash and an optional fast marker are
 * placed relative to the car and client images. Each frame Render draws the widgets in a GUI
 * group. When mRefresh equals Gui.mTime it updates the availability countdown and switches the row
 * to a grey, red, flickering warning once 30 or fewer units remain.
 */
using UnityEngine;

public class GuiOrder : GuiListItem
{
	private GuiPopup mPopup;
	private GuiImage mCarIcon;
	private GuiImage mCarColorIcon;
	private GuiImage[] mServices;
	private GuiText[] mServicesCount;
	private GuiImage mTimeIcon;
	private GuiText mTime;
	private GuiImage mPlayerPointsIcon;
	private GuiImage mWorkshopPointsIcon;
	private GuiText mPlayerPointsCount;
	private GuiText mWorkshopPointsCount;
	private GuiImage mPlayerIcon;
	private GuiText mPlayerLevel;
	private GuiText mCash;
	private GuiTextFlicker mAvailableTime;

	public GuiImage mClient;
	public GuiImage mFast;
	public GuiButton mButton;
	/// <summary>
	/// Compared with Gui.mTime in Render; the countdown text changes only on a matching frame.
	/// </summary>
	public int mRefresh;
	public Service mService;
	
	public GuiOrder(GuiList list, Service service)
	{
		mList = list;
		mService = service;
		// Back-reference so the service can reach its list row.
		mService.mGui = this;

		mRect.width = list.mRect.width;
		mRect.height = list.mItemSize;
		
		mButton = new GuiButton();
		mButton.SetSize((int)mRect.width, (int)mRect.height);
		mButton.onDown += onDown;
		mButton.onUp += onUp;

		mPopup = new GuiPopup(EPopup.Full, Content.mTextureMainMenu, new int[] { 99, 98, 100, 96, 92, 97, 94, 93, 95 }, mRect.width, mRect.height);
		// New orders get the mColorNew tint until SetShowed clears the flag.
		mPopup.SetColor(mService.mNew ? Content.mColorNew : Color.white);
		
		mCarIcon = new GuiImage(Content.mTextureCars, CarData.mIcon[(int)mService.mCar], 7.0f, 7.0f, Color.white);
		// Drawn at the car icon's position, so this colour layer tinted with the service's colour
		// lies over the car image.
		mCarColorIcon = new GuiImage(Content.mTextureCars, CarData.mIconColor[(int)mService.mCar], mCarIcon.GetX(), mCarIcon.GetY(), mService.mColor);

		mClient = new GuiImage(Content.mTextureClients, service.mClient);
		mClient.SetPosition(mRect, -7, 7, EAlign.RightUp);

		mServices = new GuiImage[mService.mGroupsCount];
		mServicesCount = new GuiText[mService.mGroupsCount];
		// Running x position: each group adds its icon width plus 6 and its count's text width.
		// With an icon 30 wide and a text 12 wide, the next group starts 48 px further right, and
		// the time icon follows the last group with 6 more px.
		float offset = mCarIcon.GetRight() + 6;
		for (int i = 0; i < mService.mGroupsCount; i++)
		{
			mServices[i] = new GuiImage(Content.mTextureMainMenu, Service.mIcons[mService.mGroups[i]], offset, mCarIcon.GetY() + 4, Color.white);
			offset += mServices[i].GetWidth() + 6;

			mServicesCount[i] = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 30, Content.mColorText, mService.GetUnitsToFix(mService.mGroups[i]).ToString());
			mServicesCount[i].SetPosition(mServices[i], 2, 0, EAlign.Left);
			offset += mServicesCount[i].GetTextWidth();
		}

		mTimeIcon = new GuiImage(Content.mTextureMainMenu, 21, offset + 6, mCarIcon.GetY() + 4, Color.white);
		mTime = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 100, 30, Content.mColorText, Helper.ToTime(mService.mTime));
		mTime.SetPosition(mTimeIcon, 4, 0, EAlign.Left);

		mPlayerPointsIcon = new GuiImage(Content.mTextureMainMenu, 24);
		mPlayerPointsIcon.SetPosition(mCarIcon, 6, -4, EAlign.LeftDown);
		mPlayerPointsCount = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 32, Content.mColorText, mService.mPlayerPoints.ToString());
		mPlayerPointsCount.SetPosition(mPlayerPointsIcon, 2, 0, EAlign.Left);

		mWorkshopPointsIcon = new GuiImage(Content.mTextureMainMenu, 26);
		// Placed after the player points icon and its actual text width plus 16 px, so it does not
		// overlap longer numbers.
		mWorkshopPointsIcon.SetPosition(mCarIcon, mPlayerPointsIcon.GetWidth() + mPlayerPointsCount.GetTextWidth() + 16, -4, EAlign.LeftDown);
		mWorkshopPointsCount = new GuiText(Content.mFontMedium, TextAnchor.MiddleLeft, 60, 32, Content.mColorText, mService.mWorkshopPoints.ToString());
		mWorkshopPointsCount.SetPosition(mWorkshopPointsIcon, 2, 0, EAlign.Left);

		mPlayerIcon = new GuiImage(Content.mTextureMainMenu, 24);
		mPlayerIcon.SetPosition(mClient, -6, 4, EAlign.RightUp);
		mPlayerLevel = new GuiText(Content.mFontBig, TextAnchor.LowerRight, 60, 42, Content.mColorText, service.mPlayerLevel.ToString());
		mPlayerLevel.SetPosition(mPlayerIcon.GetX() - 2, mPlayerIcon.GetY() - 2, EAlign.RightUp);

		mCash = new GuiText(Content.mFontBig, TextAnchor.LowerRight, 200, 40, Content.mColorCash, Helper.ToCashSign(mService.mCash));
		mCash.SetPosition(mClient, -6, -10, EAlign.RightDown);
		
		// mFast stays null when the service has no fast level. Render checks the same condition
		// before drawing it. A level of 1 uses frame 114 and any higher level uses 115.
		if (mService.mFast > 0)
		{
			mFast = new GuiImage(Content.mTextureMainMenu, mService.mFast == 1 ? 114 : 115);
			mFast.SetPosition(mClient, -140, 0, EAlign.Right);
		}

		mAvailableTime = new GuiTextFlicker(Content.mFontSmall, TextAnchor.LowerRight, 100, 30, Content.mColorText, string.Empty);
		mAvailableTime.SetTime(mService.mAvailableTime);
		mAvailableTime.SetPosition(mClient, -6, 6, EAlign.RightDown);
	}
	
	public override void Input(Vector2 input, bool scroll)
	{
		input.x -= mRect.x;
		input.y -= mRect.y;

		mButton.Input(input, scroll);
	}

	public override void Render()
	{
		GUI.BeginGroup(mRect);
		mPopup.Render();
		mCarIcon.Render();
		mCarColorIcon.Render();
		foreach (GuiImage image in mServices)
		{
			image.Render();
		}
		foreach (GuiText text in mServicesCount)
		{
			text.Render();
		}
		mTimeIcon.Render();
		mTime.Render();
		mPlayerPointsIcon.Render();
		mWorkshopPointsIcon.Render();
		mPlayerPointsCount.Render();
		mWorkshopPointsCount.Render();
		mPlayerIcon.Render();
		mPlayerLevel.Render();
		mCash.Render();
		if (mService.mFast > 0)
		{
			mFast.Render();
		}
		if (mRefresh == Gui.mTime)
		{
			// The mFlicker check makes the warning switch happen once. Later refreshes only update
			// the time text.
			if (mService.mAvailableTime <= 30 && mAvailableTime.mFlicker == false)
			{
				mPopup.SetColor(Color.gray);

				mAvailableTime.SetColor(Color.red);
				mAvailableTime.SetFlicker(true);
			}
			mAvailableTime.SetTime(mService.mAvailableTime);
		}
		mAvailableTime.Render();
		
		mClient.Render();
		GUI.EndGroup();
	}
	
	private void onDown(GuiButton sender, object tag)
	{
		mPopup.SetColor(Color.gray);
	}

	private void onUp(GuiButton sender, object tag)
	{
		// After a press ends the row goes back to grey if the warning is active, so the press does
		// not clear it.
		mPopup.SetColor(mAvailableTime.mFlicker ? Color.gray : Color.white);
	}

	public void SetShowed()
	{
		mService.mNew = false;
		// Sets the backdrop to plain white, removing the new-order tint.
		mPopup.SetColor(Color.white);
	}
}
