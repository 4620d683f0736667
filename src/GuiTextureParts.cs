/*
 * Loads one texture through Unity's Resources folder and divides it into a table of 79 GuiFrame
 * entries, each built from that same texture plus four numbers. The constructor only calls the
 * base constructor, and mTexture and mFrames are assigned only in Init, so Init must run before
 * this class's frames exist. Each frame is reached only by its array position, so inserting or
 * reordering an assignment shifts every later index.
 */
using UnityEngine;

public class GuiTextureParts : GuiTexture
{
    public GuiTextureParts() : base()
    {
    }
    /// <summary>
    /// Each call assigns a new array and loads the asset again, so calling Init twice builds fresh
    /// GuiFrame objects instead of reusing the old ones.
    /// </summary>
    public override void Init()
    {
        // Resources.Load returns null when no asset exists at this path, and the cast passes null
        // through. A missing asset therefore leaves mTexture null, and every frame below receives
        // that null reference instead of failing here.
        mTexture = (Texture2D)Resources.Load("Textures/Parts", (typeof(Texture2D)));

		// The size must equal the highest assigned index plus one. Indices 0 to 78 are each set
		// exactly once, so no slot stays null, and adding a frame means raising this size too.
		mFrames = new GuiFrame[79];
		// Frames in a row share the second and fourth values. Within a row, each first value is
		// the previous first value plus the previous third value plus one, so frame 1 starts at 0
		// + 92 + 1 = 93 and frame 2 at 93 + 104 + 1 = 198.
		mFrames[0] = new GuiFrame(mTexture, 0f, 0f, 92f, 98f);
		mFrames[1] = new GuiFrame(mTexture, 93f, 0f, 104f, 98f);
		mFrames[2] = new GuiFrame(mTexture, 198f, 0f, 84f, 98f);
		mFrames[3] = new GuiFrame(mTexture, 283f, 0f, 142f, 98f);
		mFrames[4] = new GuiFrame(mTexture, 426f, 0f, 98f, 98f);
		mFrames[5] = new GuiFrame(mTexture, 525f, 0f, 94f, 98f);
		mFrames[6] = new GuiFrame(mTexture, 620f, 0f, 104f, 98f);
		mFrames[7] = new GuiFrame(mTexture, 725f, 0f, 78f, 98f);
		mFrames[8] = new GuiFrame(mTexture, 804f, 0f, 78f, 98f);
		mFrames[9] = new GuiFrame(mTexture, 883f, 0f, 94f, 98f);
		// A new row starts where the first value resets to 0 and the second value grows by 99,
		// which is the shared fourth value 98 plus one.
		mFrames[10] = new GuiFrame(mTexture, 0f, 99f, 100f, 98f);
		mFrames[11] = new GuiFrame(mTexture, 101f, 99f, 144f, 98f);
		mFrames[12] = new GuiFrame(mTexture, 246f, 99f, 128f, 98f);
		mFrames[13] = new GuiFrame(mTexture, 375f, 99f, 112f, 98f);
		mFrames[14] = new GuiFrame(mTexture, 488f, 99f, 96f, 98f);
		mFrames[15] = new GuiFrame(mTexture, 585f, 99f, 116f, 98f);
		mFrames[16] = new GuiFrame(mTexture, 702f, 99f, 114f, 98f);
		mFrames[17] = new GuiFrame(mTexture, 817f, 99f, 112f, 98f);
		mFrames[18] = new GuiFrame(mTexture, 930f, 99f, 84f, 98f);
		mFrames[19] = new GuiFrame(mTexture, 0f, 198f, 100f, 98f);
		mFrames[20] = new GuiFrame(mTexture, 101f, 198f, 118f, 98f);
		mFrames[21] = new GuiFrame(mTexture, 220f, 198f, 82f, 98f);
		mFrames[22] = new GuiFrame(mTexture, 303f, 198f, 80f, 98f);
		mFrames[23] = new GuiFrame(mTexture, 384f, 198f, 70f, 98f);
		mFrames[24] = new GuiFrame(mTexture, 455f, 198f, 70f, 98f);
		mFrames[25] = new GuiFrame(mTexture, 526f, 198f, 74f, 98f);
		mFrames[26] = new GuiFrame(mTexture, 601f, 198f, 70f, 98f);
		mFrames[27] = new GuiFrame(mTexture, 672f, 198f, 86f, 98f);
		mFrames[28] = new GuiFrame(mTexture, 759f, 198f, 72f, 98f);
		mFrames[29] = new GuiFrame(mTexture, 832f, 198f, 90f, 98f);
		mFrames[30] = new GuiFrame(mTexture, 0f, 297f, 174f, 98f);
		mFrames[31] = new GuiFrame(mTexture, 175f, 297f, 88f, 98f);
		mFrames[32] = new GuiFrame(mTexture, 264f, 297f, 94f, 98f);
		mFrames[33] = new GuiFrame(mTexture, 359f, 297f, 86f, 98f);
		mFrames[34] = new GuiFrame(mTexture, 446f, 297f, 86f, 98f);
		mFrames[35] = new GuiFrame(mTexture, 533f, 297f, 86f, 98f);
		mFrames[36] = new GuiFrame(mTexture, 620f, 297f, 72f, 98f);
		mFrames[37] = new GuiFrame(mTexture, 693f, 297f, 86f, 98f);
		mFrames[38] = new GuiFrame(mTexture, 780f, 297f, 76f, 98f);
		mFrames[39] = new GuiFrame(mTexture, 857f, 297f, 80f, 98f);
		// Index 40 breaks the grouping: its second value 198 matches frames 19 to 29, not its
		// neighbours at 297. Array order is therefore not strictly row order.
		mFrames[40] = new GuiFrame(mTexture, 938f, 198f, 60f, 98f);
		mFrames[41] = new GuiFrame(mTexture, 0f, 396f, 100f, 98f);
		mFrames[42] = new GuiFrame(mTexture, 101f, 396f, 82f, 98f);
		mFrames[43] = new GuiFrame(mTexture, 184f, 396f, 84f, 98f);
		mFrames[44] = new GuiFrame(mTexture, 269f, 396f, 82f, 98f);
		mFrames[45] = new GuiFrame(mTexture, 352f, 396f, 82f, 98f);
		mFrames[46] = new GuiFrame(mTexture, 435f, 396f, 76f, 98f);
		mFrames[47] = new GuiFrame(mTexture, 512f, 396f, 76f, 98f);
		mFrames[48] = new GuiFrame(mTexture, 589f, 396f, 84f, 98f);
		mFrames[49] = new GuiFrame(mTexture, 674f, 396f, 88f, 98f);
		mFrames[50] = new GuiFrame(mTexture, 763f, 396f, 80f, 98f);
		mFrames[51] = new GuiFrame(mTexture, 844f, 396f, 94f, 98f);
		// Index 52 likewise carries the second value 297 of an earlier row, although it sits
		// between the 396 and 495 rows.
		mFrames[52] = new GuiFrame(mTexture, 939f, 297f, 76f, 98f);
		mFrames[53] = new GuiFrame(mTexture, 0f, 495f, 68f, 98f);
		mFrames[54] = new GuiFrame(mTexture, 69f, 495f, 74f, 98f);
		mFrames[55] = new GuiFrame(mTexture, 144f, 495f, 74f, 98f);
		mFrames[56] = new GuiFrame(mTexture, 219f, 495f, 64f, 98f);
		mFrames[57] = new GuiFrame(mTexture, 284f, 495f, 66f, 98f);
		mFrames[58] = new GuiFrame(mTexture, 351f, 495f, 118f, 98f);
		mFrames[59] = new GuiFrame(mTexture, 470f, 495f, 44f, 98f);
		mFrames[60] = new GuiFrame(mTexture, 515f, 495f, 106f, 98f);
		mFrames[61] = new GuiFrame(mTexture, 622f, 495f, 102f, 98f);
		mFrames[62] = new GuiFrame(mTexture, 725f, 495f, 90f, 98f);
		mFrames[63] = new GuiFrame(mTexture, 816f, 495f, 110f, 98f);
		mFrames[64] = new GuiFrame(mTexture, 0f, 594f, 96f, 98f);
		mFrames[65] = new GuiFrame(mTexture, 97f, 594f, 94f, 98f);
		mFrames[66] = new GuiFrame(mTexture, 192f, 594f, 134f, 98f);
		mFrames[67] = new GuiFrame(mTexture, 327f, 594f, 116f, 98f);
		mFrames[68] = new GuiFrame(mTexture, 444f, 594f, 134f, 98f);
		mFrames[69] = new GuiFrame(mTexture, 579f, 594f, 82f, 98f);
		mFrames[70] = new GuiFrame(mTexture, 662f, 594f, 92f, 98f);
		mFrames[71] = new GuiFrame(mTexture, 755f, 594f, 80f, 98f);
		mFrames[72] = new GuiFrame(mTexture, 836f, 594f, 86f, 98f);
		mFrames[73] = new GuiFrame(mTexture, 923f, 594f, 96f, 98f);
		mFrames[74] = new GuiFrame(mTexture, 0f, 693f, 108f, 98f);
		mFrames[75] = new GuiFrame(mTexture, 109f, 693f, 130f, 98f);
		mFrames[76] = new GuiFrame(mTexture, 240f, 693f, 56f, 98f);
		mFrames[77] = new GuiFrame(mTexture, 297f, 693f, 116f, 98f);
		mFrames[78] = new GuiFrame(mTexture, 414f, 693f, 98f, 98f);
    }
}
