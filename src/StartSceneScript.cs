/*
 * Chooses the UI language, stores it in Localization and in the PlayerPrefs key "cLanguage", then
 * loads "MenuScene".
 */
using UnityEngine;

public class StartSceneScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        int cL = GameSaver.LoadSettings()[0];
        // -1 means no language has been chosen yet, so the system language decides. Russian and
        // Ukrainian give 1, German 2, the Chinese variants 3, and English 0.
        if (cL == -1)
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Russian:
                    cL = 1;
                    break;
                case SystemLanguage.Ukrainian:
                    cL = 1;
                    break;
                case SystemLanguage.German:
                    cL = 2;
                    break;
                case SystemLanguage.Chinese:
                    cL = 3;
                    break;
                case SystemLanguage.ChineseSimplified:
                    cL = 3;
                    break;
                case SystemLanguage.ChineseTraditional:
                    cL = 3;
                    break;
                case SystemLanguage.English:
                    cL = 0;
                    break;
                // Any other system language also gets 3, the same as Chinese.
                default:
                    cL = 3;
                    break;
            }
        }
        Localization.cLanguage = cL;
        PlayerPrefs.SetInt("cLanguage", cL);
        LevelLoader.LoadLevel("MenuScene");
    }
}
