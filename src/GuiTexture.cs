/*
 * Describes texture atlases. GuiFrame turns a pixel rectangle in a texture into its size plus
 * normalized UV coordinates for GUI.DrawTextureWithTexCoords. Each GuiTexture subclass loads one
 * texture from Resources and fills mFrames in Init. Constructors load nothing, so Init must run
 * before the texture or frames are used.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiFrame
{
    public Rect mRect;
    public Rect mUV;

    public GuiFrame(Texture2D texture, float left, float top, float width, float height)
    {
        // Holds only the size, at origin 0,0; callers place it.
        mRect = new Rect(0, 0, width, height);
        // Pixel top is measured from the top edge, but UV v runs from the bottom, hence 1 - (top +
        // height) / texture height. Top 0 and height 86 in a 512-pixel-high texture give v = 1 -
        // 86 / 512 ≈ 0.832.
        mUV = new Rect(left / texture.width, 1 - (top + height) / texture.height, width / texture.width, height / texture.height);
    }
}

public class GuiTexture
{
    public Texture2D mTexture;
    /// <summary>
    /// Indexed by the frame numbers passed to GuiPopup, GuiToolbar, GuiSlider and GuiImage.
    /// </summary>
    public GuiFrame[] mFrames;
    public GuiTexture()
    {
    }

    public virtual void Init()
    {
    }
}

public class GuiTextureCars : GuiTexture
{
    public GuiTextureCars()
        : base()
    {
    }

    public override void Init()
    {
        mTexture = (Texture2D)Resources.Load("Textures/Cars", typeof(Texture2D));
        // Eight 136 by 86 frames in two columns and four rows, one pixel apart.
        mFrames = new GuiFrame[8];
        mFrames[0] = new GuiFrame(mTexture, 0, 0, 136, 86);
        mFrames[1] = new GuiFrame(mTexture, 137, 0, 136, 86);
        mFrames[2] = new GuiFrame(mTexture, 0, 87, 136, 86);
        mFrames[3] = new GuiFrame(mTexture, 137, 87, 136, 86);
        mFrames[4] = new GuiFrame(mTexture, 0, 174, 136, 86);
        mFrames[5] = new GuiFrame(mTexture, 137, 174, 136, 86);
        mFrames[6] = new GuiFrame(mTexture, 0, 261, 136, 86);
        mFrames[7] = new GuiFrame(mTexture, 137, 261, 136, 86);
    }
}

public class GuiTextureClients : GuiTexture
{
    public GuiTextureClients()
        : base()
    {
    }

    public override void Init()
    {
        mTexture = (Texture2D)Resources.Load("Textures/Clients", typeof(Texture2D));
        // A 5 by 5 grid of 86-pixel squares on an 89-pixel pitch, filled row by row.
        mFrames = new GuiFrame[25];
        mFrames[0] = new GuiFrame(mTexture, 1, 1, 86, 86);
        mFrames[1] = new GuiFrame(mTexture, 90, 1, 86, 86);
        mFrames[2] = new GuiFrame(mTexture, 179, 1, 86, 86);
        mFrames[3] = new GuiFrame(mTexture, 268, 1, 86, 86);
        mFrames[4] = new GuiFrame(mTexture, 357, 1, 86, 86);
        mFrames[5] = new GuiFrame(mTexture, 1, 90, 86, 86);
        mFrames[6] = new GuiFrame(mTexture, 90, 90, 86, 86);
        mFrames[7] = new GuiFrame(mTexture, 179, 90, 86, 86);
        mFrames[8] = new GuiFrame(mTexture, 268, 90, 86, 86);
        mFrames[9] = new GuiFrame(mTexture, 357, 90, 86, 86);
        mFrames[10] = new GuiFrame(mTexture, 1, 179, 86, 86);
        mFrames[11] = new GuiFrame(mTexture, 90, 179, 86, 86);
        mFrames[12] = new GuiFrame(mTexture, 179, 179, 86, 86);
        mFrames[13] = new GuiFrame(mTexture, 268, 179, 86, 86);
        mFrames[14] = new GuiFrame(mTexture, 357, 179, 86, 86);
        mFrames[15] = new GuiFrame(mTexture, 1, 268, 86, 86);
        mFrames[16] = new GuiFrame(mTexture, 90, 268, 86, 86);
        mFrames[17] = new GuiFrame(mTexture, 179, 268, 86, 86);
        mFrames[18] = new GuiFrame(mTexture, 268, 268, 86, 86);
        mFrames[19] = new GuiFrame(mTexture, 357, 268, 86, 86);
        mFrames[20] = new GuiFrame(mTexture, 1, 357, 86, 86);
        mFrames[21] = new GuiFrame(mTexture, 90, 357, 86, 86);
        mFrames[22] = new GuiFrame(mTexture, 179, 357, 86, 86);
        mFrames[23] = new GuiFrame(mTexture, 268, 357, 86, 86);
        mFrames[24] = new GuiFrame(mTexture, 357, 357, 86, 86);
    }
}

public class GuiTextureLogos : GuiTexture
{
    public GuiTextureLogos()
        : base()
    {
    }

    public override void Init()
    {
        mTexture = (Texture2D)Resources.Load("Textures/Logos", typeof(Texture2D));
        mFrames = new GuiFrame[3];
        mFrames[0] = new GuiFrame(mTexture, 2, 1, 322, 400);
        mFrames[1] = new GuiFrame(mTexture, 327, 2, 280, 400);
        mFrames[2] = new GuiFrame(mTexture, 611, 3, 302, 378);
    }
}
