/*
 * Loads a second texture from Resources and divides it into 34 GuiFrame entries in the same way as
 * the parts table; the frames are assigned only when Init runs.
 */
using UnityEngine;

public class GuiTextureShop : GuiTexture
{
    public GuiTextureShop() : base()
    {
    }
    public override void Init()
    {
        // If no asset exists at this path, mTexture becomes null and every frame below is built
        // with that null reference.
        mTexture = (Texture2D)Resources.Load("Textures/Shop", (typeof(Texture2D)));

		// Indices 0 to 33 are each set exactly once, so no slot stays null. The third and fourth
		// values recur in groups, such as 196 and 116 at indices 4 and 16 to 19.
		mFrames = new GuiFrame[34];
		mFrames[0] = new GuiFrame(mTexture, 0f, 0f, 134f, 84f);
		mFrames[1] = new GuiFrame(mTexture, 0f, 85f, 130f, 84f);
		mFrames[2] = new GuiFrame(mTexture, 0f, 170f, 136f, 84f);
		mFrames[3] = new GuiFrame(mTexture, 0f, 255f, 152f, 84f);
		mFrames[4] = new GuiFrame(mTexture, 826f, 0f, 196f, 116f);
		mFrames[5] = new GuiFrame(mTexture, 135f, 0f, 98f, 84f);
		mFrames[6] = new GuiFrame(mTexture, 465f, 0f, 118f, 94f);
		mFrames[7] = new GuiFrame(mTexture, 0f, 449f, 108f, 62f);
		mFrames[8] = new GuiFrame(mTexture, 109f, 437f, 126f, 74f);
		mFrames[9] = new GuiFrame(mTexture, 0f, 350f, 144f, 86f);
		mFrames[10] = new GuiFrame(mTexture, 145f, 350f, 144f, 86f);
		// Indices 11 to 13 repeat the third and fourth values of indices 1 to 3. Each starts at
		// that frame's third value plus one, so 11 sits at 0 + 130 + 1 = 131.
		mFrames[11] = new GuiFrame(mTexture, 131f, 85f, 130f, 84f);
		mFrames[12] = new GuiFrame(mTexture, 137f, 170f, 136f, 84f);
		mFrames[13] = new GuiFrame(mTexture, 153f, 255f, 152f, 84f);
		mFrames[14] = new GuiFrame(mTexture, 236f, 449f, 108f, 62f);
		mFrames[15] = new GuiFrame(mTexture, 290f, 374f, 126f, 74f);
		mFrames[16] = new GuiFrame(mTexture, 827f, 117f, 196f, 116f);
		mFrames[17] = new GuiFrame(mTexture, 630f, 117f, 196f, 116f);
		mFrames[18] = new GuiFrame(mTexture, 827f, 234f, 196f, 116f);
		mFrames[19] = new GuiFrame(mTexture, 630f, 234f, 196f, 116f);
		mFrames[20] = new GuiFrame(mTexture, 234f, 0f, 98f, 84f);
		mFrames[21] = new GuiFrame(mTexture, 262f, 85f, 98f, 84f);
		mFrames[22] = new GuiFrame(mTexture, 333f, 0f, 98f, 84f);
		mFrames[23] = new GuiFrame(mTexture, 361f, 85f, 98f, 84f);
		// Frames 24 to 27 share the values 120 and 94 but not a row. Two have second value 0, and
		// two sit at 95 and 190 under first value 509.
		mFrames[24] = new GuiFrame(mTexture, 584f, 0f, 120f, 94f);
		mFrames[25] = new GuiFrame(mTexture, 509f, 95f, 120f, 94f);
		mFrames[26] = new GuiFrame(mTexture, 705f, 0f, 120f, 94f);
		mFrames[27] = new GuiFrame(mTexture, 509f, 190f, 120f, 94f);
		mFrames[28] = new GuiFrame(mTexture, 345f, 449f, 110f, 62f);
		mFrames[29] = new GuiFrame(mTexture, 456f, 449f, 110f, 62f);
		mFrames[30] = new GuiFrame(mTexture, 564f, 362f, 130f, 74f);
		mFrames[31] = new GuiFrame(mTexture, 567f, 437f, 130f, 74f);
		mFrames[32] = new GuiFrame(mTexture, 417f, 362f, 146f, 86f);
		mFrames[33] = new GuiFrame(mTexture, 306f, 275f, 146f, 86f);
    }
}
