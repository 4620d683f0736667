/*
 * Draws one cell of a GuiList for a service unit: a popup tinted by the unit's status, with either
 * the part icon or a placeholder icon while the status is Unknown. Its size comes from the list's
 * item size and height.
 */
using UnityEngine;

public class GuiServiceItem : GuiListItem
{
	private GuiImage mPopup;
	
	private GuiImage mIcon;
	
	private GuiImage mIconUnknown;
	
	public Unit mUnit;
	
	public GuiServiceItem(GuiList list, Unit unit)
	{
		mList = list;
		mUnit = unit;
		
		mRect.width = list.mItemSize;
		mRect.height = list.mRect.height;
		
		mPopup = new GuiImage(Content.mTextureMainMenu, 112);
		mPopup.SetPosition(0, 0);
		
		mIcon = new GuiImage(Content.mTextureParts, unit.mService.mData.mPart.mIcon);
		mIcon.SetPosition(mRect, 0, 0, EAlign.Center);
		
		mIconUnknown = new GuiImage(Content.mTextureMainMenu, 60);
		mIconUnknown.SetPosition(mRect, 0, 0, EAlign.Center);
	}
	
	public override void Render()
	{
		GUI.BeginGroup(mRect);
		
		// The tint is set again every frame, so status changes show without rebuilding the item. A
		// status outside these four cases keeps the previous tint.
		switch (mUnit.mStatusType)
		{
		case EUnitStatus.Unknown:
			mPopup.SetColor(Content.mColorUnitNormalInactive);
			break;
		
		case EUnitStatus.Red:
			mPopup.SetColor(Content.mColorUnitRedInactive);
			break;
		
		case EUnitStatus.Yellow:
			mPopup.SetColor(Content.mColorUnitYellowInactive);
			break;
		
		case EUnitStatus.Green:
			mPopup.SetColor(Content.mColorUnitGreenInactive);
			break;
		}
		
		mPopup.Render();
		
		if (mUnit.mStatusType == EUnitStatus.Unknown)
		{
			mIconUnknown.Render();
		}
		else
		{
			mIcon.Render();
		}
		
		GUI.EndGroup();
	}
}
