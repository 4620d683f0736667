/*
 * Lays out six career purchase buttons in two rows of three, toolboxes above and vulcanization
 * below, centered in a panel the size of the given window. Input and drawing are passed straight
 * to each button. SetWorkshopAvailable refreshes the availability of the second and third item in
 * each row through Career.
 */
using UnityEngine;

public class GuiEquipment : GuiWindow
{
	GuiButton mButtonToolbox1;
	GuiButton mButtonToolbox2;
	GuiButton mButtonToolbox3;

	GuiButton mButtonVulcanization1;
	GuiButton mButtonVulcanization2;
	GuiButton mButtonVulcanization3;

	public GuiEquipment( GuiWindow window )
	{
		SetPosition( 0, 0, ( int )window.mRect.width, ( int )window.mRect.height );

		mButtonToolbox1 = Career.CreateButton( Career.mList[ (int)ECareer.Toolbox1 ] );
		mButtonToolbox2 = Career.CreateButton( Career.mList[ (int)ECareer.Toolbox2 ] );
		mButtonToolbox3 = Career.CreateButton( Career.mList[ (int)ECareer.Toolbox3 ] );

		mButtonVulcanization1 = Career.CreateButton( Career.mList[ (int)ECareer.Vulcanization1 ] );
		mButtonVulcanization2 = Career.CreateButton( Career.mList[ (int)ECareer.Vulcanization2 ] );
		mButtonVulcanization3 = Career.CreateButton( Career.mList[ (int)ECareer.Vulcanization3 ] );

		int w = mButtonToolbox1.GetWidth();
		// Half a button height plus 10, so each row's center sits 10 pixels past its edge. The two
		// rows therefore leave a 20-pixel gap; for a 100-high button, h is 60 and the rows are
		// centered at -60 and +60.
		int h = ( int )( mButtonToolbox1.GetHeight() * 0.5F ) + 10;
		// Both rows are shifted up by half of Gui.mBackHeight.
		int y = ( int )( Gui.mBackHeight * 0.5F );

		// Horizontal offsets of a full width plus 20 leave a 20-pixel gap between neighbouring
		// buttons.
		mButtonToolbox1.SetPosition( mRect, -w - 20, -h - y, EAlign.Center );
		mButtonToolbox2.SetPosition( mRect, 0, -h - y, EAlign.Center );
		mButtonToolbox3.SetPosition( mRect, w + 20, -h - y, EAlign.Center );

		mButtonVulcanization1.SetPosition( mRect, -w - 20, h - y, EAlign.Center );
		mButtonVulcanization2.SetPosition( mRect, 0, h - y, EAlign.Center );
		mButtonVulcanization3.SetPosition( mRect, w + 20, h - y, EAlign.Center );

		// Called with true at construction; the first button of each row is not passed to
		// Career.SetAvailable.
		SetWorkshopAvailable( true );
	}

	public override void Input( Vector2 input )
	{
		mButtonToolbox1.Input( input );
		mButtonToolbox2.Input( input );
		mButtonToolbox3.Input( input );

		mButtonVulcanization1.Input( input );
		mButtonVulcanization2.Input( input );
		mButtonVulcanization3.Input( input );
	}

	public override void Render()
	{
		mButtonToolbox1.Render();
		mButtonToolbox2.Render();
		mButtonToolbox3.Render();

		mButtonVulcanization1.Render();
		mButtonVulcanization2.Render();
		mButtonVulcanization3.Render();
	}

	public void SetWorkshopAvailable( bool init )
	{
		Career.SetAvailable( init, mButtonToolbox2, ECareer.Toolbox2 );
		Career.SetAvailable( init, mButtonToolbox3, ECareer.Toolbox3 );

		Career.SetAvailable( init, mButtonVulcanization2, ECareer.Vulcanization2 );
		Career.SetAvailable( init, mButtonVulcanization3, ECareer.Vulcanization3 );
	}
}
