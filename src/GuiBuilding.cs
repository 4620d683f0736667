/*
 * Lays out three career buttons for the building choices in a row inside a panel the size of its
 * parent window, then passes input and rendering on to them. The buttons are built by
 * Career.CreateButton from Career.mList entries indexed by ECareer. Their spacing comes from the
 * first button's width.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
// GuiBuilding
//-----------------------------------------------------------------------------

public class GuiBuilding : GuiWindow
{
	GuiButton mButtonBuilding1;
	GuiButton mButtonBuilding2;
	GuiButton mButtonBuilding3;
	
	//-------------------------------------------------------------------------
	
	public GuiBuilding( GuiWindow window )
	{
		// The panel covers the parent window exactly, starting at its own origin.
		SetPosition( 0, 0, (int)window.mRect.width, (int)window.mRect.height );
		
		mButtonBuilding1 = Career.CreateButton( Career.mList[ (int)ECareer.Building1 ] );
		mButtonBuilding2 = Career.CreateButton( Career.mList[ (int)ECareer.Building2 ] );
		mButtonBuilding3 = Career.CreateButton( Career.mList[ (int)ECareer.Building3 ] );
		
		int width = mButtonBuilding1.GetWidth();
		// The row is raised above the center by half of Gui.mBackHeight.
		int y = -(int)(Gui.mBackHeight * 0.5f);

		// The buttons are centered with a 20 pixel gap between them: for a width of 100 the x
		// offsets are -120, 0 and 120.
		mButtonBuilding1.SetPosition( mRect, -width -20, y, EAlign.Center );
		mButtonBuilding2.SetPosition( mRect, 0, y, EAlign.Center );
		mButtonBuilding3.SetPosition( mRect,  width +20, y, EAlign.Center );
		
		SetWorkshopAvailable( true );
	}
	
	//-------------------------------------------------------------------------
	
	public override void Input( Vector2 input )
	{
		mButtonBuilding1.Input( input );
		mButtonBuilding2.Input( input );
		mButtonBuilding3.Input( input );
	}
	
	//-------------------------------------------------------------------------
	
	public override void Render()
	{
		mButtonBuilding1.Render();
		mButtonBuilding2.Render();
		mButtonBuilding3.Render();
	}

	//-------------------------------------------------------------------------
	
	public void SetWorkshopAvailable( bool init )
	{
		// Only the second and third buttons get availability updates here, and the init flag is
		// passed straight to Career.SetAvailable.
		Career.SetAvailable( init, mButtonBuilding2, ECareer.Building2 );
		Career.SetAvailable( init, mButtonBuilding3, ECareer.Building3 );
	}
}
