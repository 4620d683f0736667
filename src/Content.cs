/*
 * Gathers shared fonts, materials, GUI texture atlases and colours in static fields. The atlas
 * objects exist as soon as the class is first used. Fonts and materials stay null until Init loads
 * them from Resources and runs each atlas's own Init.
 */
using UnityEngine;

public class Content
{
	public static Font      mFontBig;
	public static Font      mFontMedium;
	public static Font      mFontSmall;
	
	public static Material  mMaterialCar;
	public static Material  mMaterialCarW1;
	public static Material  mMaterialCarW2;
	public static Material  mMaterialCarW3;
	public static Material  mMaterialCarUnitDetaching;
	
	public static Material  mMaterialToolbox;
	public static Material  mMaterialVulcanization;
	
	public static GuiTexture mTextureMainMenu = new GuiTextureMainMenu();
	public static GuiTexture mTextureShop     = new GuiTextureShop();
	public static GuiTexture mTextureParts    = new GuiTextureParts();
	public static GuiTexture mTextureCars     = new GuiTextureCars();
	public static GuiTexture mTextureClients  = new GuiTextureClients();
	public static GuiTexture mTextureLogos    = new GuiTextureLogos();

    /// <summary>
    /// Each channel is a byte divided by 255f. Career buttons use mColorCash and mColorCoins for
    /// their two prices and mColorGray for those prices while locked.
    /// </summary>
    public static Color mColorCash      = new Color(0x35/255f, 0xf8/255f, 0x43/255f, 1);
    public static Color mColorCoins     = new Color(0xf5/255f, 0xd0/255f, 0x52/255f, 1);
    public static Color mColorText      = new Color(0x93/255f, 0xc4/255f, 0xe6/255f, 1);
    public static Color mColorParts     = new Color(1, 1, 1, 1);
    public static Color mColorBonus     = new Color(0xf5/255f, 0xf5/255f, 0x1e/255f, 1);
    public static Color mColorNew       = new Color(0x8c/255f, 0xff/255f, 0x8c/255f, 1);
    public static Color mColorGray      = new Color(0xdc/255f, 0xdc/255f, 0xdc/255f, 1);


    /// <summary>
    /// Each unit colour has an Inactive twin with the same RGB at alpha 0.5.
    /// </summary>
    public static Color mColorUnitNormal            = new Color(1, 1, 1, 1);
    public static Color mColorUnitNormalInactive    = new Color(1, 1, 1, 0.5f);
    public static Color mColorUnitRed               = new Color(1, 0, 0, 1);
    public static Color mColorUnitRedInactive       = new Color(1, 0, 0, 0.5f);
    public static Color mColorUnitYellow            = new Color(1, 0xc8/255f, 0, 1);
    public static Color mColorUnitYellowInactive    = new Color(1, 0xc8/255f, 0, 0.5f);
    public static Color mColorUnitGreen             = new Color(0, 1, 0, 1);
    public static Color mColorUnitGreenInactive     = new Color(0, 1, 0, 0.5f);

    public static Color mColorInactive              = new Color(1, 1, 1, 0.2f);

    public static void Init()
    {
        // Paths are relative to a Resources folder. The as cast yields null when the asset is
        // missing or is not of the requested type.
        mFontBig    = Resources.Load("Fonts/Big", typeof(Font)) as Font;
        mFontMedium = Resources.Load("Fonts/Medium", typeof(Font)) as Font;
        mFontSmall  = Resources.Load("Fonts/Small", typeof(Font)) as Font;

        mMaterialCar                = Resources.Load("Objects/Materials/Lakier", typeof(Material)) as Material;
        mMaterialCarW1              = Resources.Load("Objects/Materials/LakierReflectivityW1", typeof(Material)) as Material;
        mMaterialCarW2              = Resources.Load("Objects/Materials/LakierReflectivityW2", typeof(Material)) as Material;
        mMaterialCarW3              = Resources.Load("Objects/Materials/LakierReflectivityW3", typeof(Material)) as Material;
        mMaterialCarUnitDetaching   = Resources.Load("Objects/Materials/UnitDetaching", typeof(Material)) as Material;

        mMaterialToolbox            = Resources.Load("Objects/Materials/Narzedzia", typeof(Material)) as Material;
        mMaterialVulcanization      = Resources.Load("Objects/Materials/Wulkanizacja", typeof(Material)) as Material;
        
		// The atlas objects were already created with the class, and these calls only run each
		// one's own setup.
		mTextureMainMenu.Init();
        mTextureShop.Init();
        mTextureParts.Init();
        mTextureCars.Init();
        mTextureClients.Init();
        mTextureLogos.Init();
    }
}
