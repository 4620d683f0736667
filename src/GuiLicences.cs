/*
 * Places four licence purchase buttons in a two-by-two grid, centered in a panel the size of the
 * given window. It forwards input and drawing to each button. SetWorkshopAvailable refreshes the
 * availability of licences 2 to 4 through Career.
 */
using UnityEngine;

public class GuiLicences : GuiWindow
{
	GuiButton mButtonLicence1;
	GuiButton mButtonLicence2;
	GuiButton mButtonLicence3;
	GuiButton mButtonLicence4;

	public GuiLicences( GuiWindow window )
	{
		SetPosition( 0, 0, ( int )window.mRect.width, ( int )window.mRect.height );

		mButtonLicence1 = Career.CreateButton( Career.mList[ (int)ECareer.Licence1 ] );
		mButtonLicence2 = Career.CreateButton( Career.mList[ (int)ECareer.Licence2 ] );
		mButtonLicence3 = Career.CreateButton( Career.mList[ (int)ECareer.Licence3 ] );
		mButtonLicence4 = Career.CreateButton( Career.mList[ (int)ECareer.Licence4 ] );

		// Half a button size plus 10 on each axis puts 20 pixels between neighbouring buttons; for
		// a 120-wide button, w is 70 and the centers sit at -70 and +70.
		int w = ( int )( mButtonLicence1.GetWidth() * 0.5F ) + 10;
		int h = ( int )( mButtonLicence1.GetHeight() * 0.5F ) + 10;
		// The whole grid is shifted up by half of Gui.mBackHeight.
		int y = ( int )( Gui.mBackHeight * 0.5F );

		mButtonLicence1.SetPosition( mRect, -w, -h - y, EAlign.Center );
		mButtonLicence2.SetPosition( mRect, w, -h - y, EAlign.Center );
		mButtonLicence3.SetPosition( mRect, -w, h - y, EAlign.Center );
		mButtonLicence4.SetPosition( mRect, w, h - y, EAlign.Center );

		SetWorkshopAvailable( true );
	}

	public override void Input( Vector2 input )
	{
		mButtonLicence1.Input( input );
		mButtonLicence2.Input( input );
		mButtonLicence3.Input( input );
		mButtonLicence4.Input( input );
	}

	public override void Render()
	{
		mButtonLicence1.Render();
		mButtonLicence2.Render();
		mButtonLicence3.Render();
		mButtonLicence4.Render();
	}

	public void SetWorkshopAvailable( bool init )
	{
		// The first licence is not passed to Career.SetAvailable.
		Career.SetAvailable( init, mButtonLicence2, ECareer.Licence2 );
		Career.SetAvailable( init, mButtonLicence3, ECareer.Licence3 );
		Career.SetAvailable( init, mButtonLicence4, ECareer.Licence4 );
	}
}
