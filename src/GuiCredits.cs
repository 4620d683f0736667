using UnityEngine;

/// <summary>
/// Credits subpage of the options window, sized from the parent. The text height leaves room for
/// the bottom back bar.
/// </summary>
public class GuiCredits : GuiWindow
{
	GuiImage mBackground;
	GuiText mText;

	public GuiCredits( GuiWindow window )
	{
		SetPosition( 0, 0, ( int )window.mRect.width, ( int )window.mRect.height );

		mBackground = new GuiImage( Content.mTextureMainMenu, 17, 0, 0 );
		mBackground.SetSize( Gui.mWidth, Gui.mHeight - Gui.mMainHeight );

		mText = new GuiText( Content.mFontSmall, TextAnchor.MiddleCenter, ( int )mRect.width, ( int )mRect.height - Gui.mBackHeight, Content.mColorText, Localization.Get( ETranslate.CREDITS ) );
		mText.SetPosition( mRect, 0, 0, EAlign.Up );
	}

	public override void Render()
	{
		GUI.BeginGroup( mRect );

		mBackground.Render();
		mText.Render();

		GUI.EndGroup();
	}
}
