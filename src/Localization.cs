/*
 * Looks up UI text by numeric index or ETranslate value in one shared static array, and can put
 * integers into placeholders. Init chooses which language's Prepare to call from the device's
 * system language.
 */
using System;
using UnityEngine;

public class Localization
{
    /// <summary>
    /// Every Get reads this table. While it is null, any Get throws NullReferenceException, and an
    /// index outside its length throws IndexOutOfRangeException.
    /// </summary>
    public static string[] mText = null;

    public static String Get(Int32 index)
    {
        return mText[index];
    }

    public static String Get(ETranslate translate)
    {
        // The enum's underlying integer is used as the array position.
        return mText[(Int32)translate];   
    }

    public static String Get(ETranslate translate, Int32 val)
    {
        // Each "%v" is replaced, so "Score: %v" with 12 gives "Score: 12".
        return mText[(Int32)translate].Replace("%v", val.ToString());
    }

    public static String Get(ETranslate translate, Int32 val1, Int32 val2)
    {
        // All "%v1" are replaced before any "%v2".
        return mText[(Int32)translate].Replace("%v1", val1.ToString()).Replace("%v2", val2.ToString());
    }

    public static void Init()
    {
        switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    LocalizationEnglish.Prepare();
                    break;
                case SystemLanguage.Polish:
                    LocalizationPolish.Prepare();
                    break;
                case SystemLanguage.Russian:
                    LocalizationRussian.Prepare();
                    break;
                case SystemLanguage.German:
                    LocalizationGerman.Prepare();
                    break;
                case SystemLanguage.French:
                    LocalizationFrench.Prepare();
                    break;
                case SystemLanguage.Spanish:
                    LocalizationSpanish.Prepare();
                    break;
                case SystemLanguage.Chinese:
                    LocalizationChinese.Prepare();
                    break;

                // Any language not matched above falls back to English.
                default:
                    LocalizationEnglish.Prepare();
                    break;
             }
    }
}
