/*
 * Keeps a shared list of fixed colours that Init fills and Get samples at random, so Init must run
 * before Get.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarColors
{
    public static List<Color> mColors = new List<Color>();

    public static void Init()
    {
        // Each channel is a byte divided by 255f to reach Unity's 0 to 1 range, so 0xff/255f gives
        // 1, and alpha is always 1. Init only appends, so a second call doubles the list.
        mColors.Add(new Color(0x21/255f, 0x21/255f, 0x21/255f, 1));
        mColors.Add(new Color(0xff/255f, 0xff/255f, 0xff/255f, 1));
        mColors.Add(new Color(0xde/255f, 0x00/255f, 0x00/255f, 1));
        mColors.Add(new Color(0x0e/255f, 0x91/255f, 0xbc/255f, 1));
        mColors.Add(new Color(0xb0/255f, 0xb7/255f, 0xbd/255f, 1));
        mColors.Add(new Color(0x00/255f, 0x48/255f, 0x9a/255f, 1));
        mColors.Add(new Color(0x43/255f, 0x47/255f, 0x48/255f, 1));
        mColors.Add(new Color(0x94/255f, 0x96/255f, 0x93/255f, 1));

        mColors.Add(new Color(0xff/255f, 0xff/255f, 0xff/255f, 1));
        mColors.Add(new Color(0xd5/255f, 0xce/255f, 0xc6/255f, 1));
        mColors.Add(new Color(0xd7/255f, 0xeb/255f, 0xef/255f, 1));
        mColors.Add(new Color(0xb0/255f, 0xb7/255f, 0xbd/255f, 1));
        mColors.Add(new Color(0x60/255f, 0x9a/255f, 0x46/255f, 1));
        mColors.Add(new Color(0xdd/255f, 0xc4/255f, 0x4e/255f, 1));
        mColors.Add(new Color(0xff/255f, 0xff/255f, 0xff/255f, 1));
        mColors.Add(new Color(0x24/255f, 0x42/255f, 0x16/255f, 1));

        mColors.Add(new Color(0xf4/255f, 0xf3/255f, 0xe9/255f, 1));
        mColors.Add(new Color(0xb0/255f, 0xb7/255f, 0xbd/255f, 1));
        mColors.Add(new Color(0xdd/255f, 0xc3/255f, 0x8a/255f, 1));
        mColors.Add(new Color(0x58/255f, 0x18/255f, 0x23/255f, 1));
    }

    public static Color Get()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Count - 1. Colours listed more than once are picked more often.
        return mColors[UnityEngine.Random.Range(0, mColors.Count)];
    }
}
