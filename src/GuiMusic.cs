/*
 * A settings panel with two sliders, one for music volume and one for sound volume. Each slider
 * has a caption and a percent label, and starts from the value stored in Player. Every slider
 * change updates its label and the stored value. Music also changes the main camera's audio volume
 * directly, while sound is passed to Player.SetSound.
 */
using UnityEngine;

public class GuiMusic : GuiWindow
{
	GuiImage mBackground;
	GuiText mMusicText;
	GuiSlider mMusic;
	GuiText mMusicPercent;

	GuiText mSoundText;
	GuiSlider mSound;
	GuiText mSoundPercent;

	public GuiMusic( GuiWindow window )
	{
		SetPosition( 0, 0, ( int )window.mRect.width, ( int )window.mRect.height );

		mBackground = new GuiImage( Content.mTextureMainMenu, 17, 0, 0 );
		// Covers the full screen width and the screen height minus the main bar height.
		mBackground.SetSize( Gui.mWidth, Gui.mHeight - Gui.mMainHeight );

		mMusicText = new GuiText( Content.mFontMedium, TextAnchor.LowerCenter, 300, 30, Content.mColorText, Localization.Get( ETranslate.Music ) );
		mMusicText.SetPosition( mRect, 0, -90, EAlign.Center );

		mMusic = new GuiSlider( Content.mTextureMainMenu, 65, 64, 66, 63, 300, 40 );
		// Each element is placed from the bottom edge of the one above it, so moving the first
		// caption moves the whole stack.
		mMusic.SetPosition( mRect, 0, mMusicText.GetDown() - 6, EAlign.Up );
		mMusic.SetValue( Player.mMusic );
		// The handler is attached after SetValue, so setting the starting value does not run it
		// here.
		mMusic.onChanged += onChangeMusic;

		mMusicPercent = new GuiText( Content.mFontSmall, TextAnchor.UpperCenter, 300, 30, Content.mColorText, Player.mMusic + "%" );
		mMusicPercent.SetPosition( mRect, 0, mMusic.GetDown() - 12, EAlign.Up );

		mSoundText = new GuiText( Content.mFontMedium, TextAnchor.LowerCenter, 300, 30, Content.mColorText, Localization.Get( ETranslate.Sound ) );
		mSoundText.SetPosition( mRect, 0, mMusicPercent.GetDown(), EAlign.Up );

		mSound = new GuiSlider( Content.mTextureMainMenu, 65, 64, 66, 63, 300, 40 );
		mSound.SetPosition( mRect, 0, mSoundText.GetDown() - 6, EAlign.Up );
		mSound.SetValue( Player.mSound );
		mSound.onChanged += onChangeSound;

		mSoundPercent = new GuiText( Content.mFontSmall, TextAnchor.UpperCenter, 300, 30, Content.mColorText, Player.mSound + "%" );
		mSoundPercent.SetPosition( mRect, 0, mSound.GetDown() - 12, EAlign.Up );
	}

	public override void Render()
	{
		GUI.BeginGroup( mRect );

		mBackground.Render();

		mMusicText.Render();
		mMusic.Render();
		mMusicPercent.Render();

		mSoundText.Render();
		mSound.Render();
		mSoundPercent.Render();

		GUI.EndGroup();
	}

	public override void Input( Vector2 input )
	{
		mMusic.Input( input );
		mSound.Input( input );
	}

	void onChangeMusic( GuiItem sender, int value )
	{
		mMusicPercent.SetPercent( value );

		Player.mMusic = value;
		// Sliders give 0 to 100, while audio volume runs from 0 to 1, so 50 becomes 0.5.
		Camera.main.audio.volume = value * 0.01F;
	}

	void onChangeSound( GuiItem sender, int value )
	{
		mSoundPercent.SetPercent( value );
		Player.SetSound( value );
	}
}
