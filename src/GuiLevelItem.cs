/*
 * Draws one entry of a GuiList: a background image with an icon centered over it. The entry is
 * sized to the list's item width and height, and mTag keeps the object it represents.
 */
using UnityEngine;

public class GuiLevelItem : GuiListItem
{
	public GuiImage mButton;
	GuiImage mIcon;

	/// <summary>
	/// Receives a Part from ShowPlayer or a Career from ShowWorkshop, and is stored unchanged.
	/// </summary>
	public object mTag;
	
	public GuiLevelItem( GuiList list, GuiTexture texture, int icon, object tag )
	{
		mList = list;
		mRect.width = list.mItemSize;
		mRect.height = list.mRect.height;

		mButton = new GuiImage( Content.mTextureMainMenu, 22 );

		mIcon = new GuiImage( texture, icon );
		mIcon.SetPosition( mRect, 0, 0, EAlign.Center );

		mTag = tag;
	}

	public override void Render()
	{
		GUI.BeginGroup( mRect );

		mButton.Render();
		mIcon.Render();

		GUI.EndGroup();
	}
}
