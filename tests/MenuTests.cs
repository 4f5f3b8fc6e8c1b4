/*
 * Drives the menu scene and checks several parts of it. These are the language saved on first
 * start, which of New Game and Continue appear, and a new game clearing the save on the way to the
 * shop. They also include quitting, the share links, and the settings panel's wrapping, clamping,
 * saving and discarding. Each test starts from an empty save, so any save a test needs is written
 * through GameSaver before StartGame.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartSavesTheSystemLanguageAndOpensTheMenuInIt()
    {
        // A German UI culture is saved as game language 2, and the menu is shown in German.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        StartGame();

        Assert.Equal(2, PlayerPrefs.GetInt("cLanguage"));
        Assert.Equal("MenuScene", Engine.SceneName);
        Assert.Equal("Neues Spiel", Text("ButtonNewGameOnly"));
        Assert.Equal("Lkw-Fahrer", Text("Title"));
    }

    [Fact]
    public void SystemLanguagesMapToTheGamesAndASavedOneWins()
    {
        // Russian and Ukrainian share language 1, Chinese is 3 and English 0, and French, an
        // unknown language, also gives 3.
        foreach (var c in new[] { ("ru-RU", 1), ("uk-UA", 1), ("zh-CN", 3), ("en-GB", 0), ("fr-FR", 3) })
        {
            CultureInfo.CurrentUICulture = new CultureInfo(c.Item1);
            PlayerPrefs.DeleteKey("cLanguage");
            StartGame();
            Assert.Equal(c.Item2, PlayerPrefs.GetInt("cLanguage"));
        }
        // Without deleting the key, the 3 saved by the last run is kept and the title stays
        // Chinese.
        StartGame();
        Assert.Equal(3, PlayerPrefs.GetInt("cLanguage"));
        Assert.Equal("卡车司机", Text("Title"));
    }

    [Fact]
    public void FirstRunOffersOnlyNewGameAndASaveAddsContinue()
    {
        StartGame();
        Assert.True(Shown("ButtonNewGameOnly"));
        Assert.False(Shown("ButtonNewGame") || Shown("ButtonContinue"));
        // Tapping a button that is not shown only prints a notice, and the scene stays.
        Assert.Contains("No button for ButtonContinue", Play("tap ButtonContinue", "wait 1"));
        Assert.Equal("MenuScene", Engine.SceneName);

        GameSaver.SaveContinue(1);
        StartGame();
        Assert.True(Shown("ButtonNewGame") && Shown("ButtonContinue"));
        Assert.False(Shown("ButtonNewGameOnly"));
        Play("tap ButtonContinue", "wait 1");
        Assert.Equal("MainLevel", Engine.SceneName);
    }

    [Fact]
    public void NewGameClearsTheSaveAndKeepsTheMenuMusicIntoTheShop()
    {
        GameSaver.SavePlayer(300, 4, 2);
        GameSaver.SavePTrucks(1, 1, 1, 0, 0, 0);
        StartGame();
        GameObject music = Find("music");

        string printed = Play("tap ButtonNewGame", "wait 1");

        Assert.Equal("CarShopScene", Engine.SceneName);
        // The music object survives the scene change as the same instance, and the shop theme is
        // not started over it.
        Assert.True(music && Find("music") == music);
        Assert.DoesNotContain("shop theme", printed);
        Assert.Equal("16000", Text("PlayerMoney"));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, GameSaver.LoadPTrucks());
    }

    [Fact]
    public void QuitEndsTheGameAndTheLinksOpenTheirAddresses()
    {
        StartGame();
        string printed = Play("tap BtnF", "tap BtnT", "tap BtnV", "tap BtnMoreGames");
        Assert.Contains("Open URL: http://m.facebook.com/sharer.php", printed);
        Assert.Contains("Open URL: http://twitter.com/intent/tweet", printed);
        Assert.Contains("Open URL: http://vk.com/share.php", printed);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer", printed);

        Play("tap ButtonX");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SettingsWrapClampAndSaveIntoANewMenu()
    {
        StartGame();
        Play("tap ButtonSettings");
        Assert.True(Shown("SettingsPanel") && !Shown("MainPanel"));
        Assert.Equal("english", Text("LanguageText"));

        // From language 0, controls 0 and music 10, a step of -1 wraps the language to 3 and the
        // controls to 1 (the wheel), while +1 keeps the music at 10.
        Play("tap ButtonLanguage -1", "tap ButtonControls -1", "tap ButtonMusic 1");
        Assert.Equal("中文", Text("LanguageText"));
        Assert.True(Shown("ControlWheel") && !Shown("ControlButtons"));
        Assert.Equal("10", Text("MusicText"));
        // The language goes 3, 0, 1 (Russian), and the controls wrap back to 0.
        Play("tap ButtonLanguage 1", "tap ButtonLanguage 1", "tap ButtonControls 1");
        Assert.Equal("русский", Text("LanguageText"));
        Assert.True(Shown("ControlButtons"));
        // Twelve steps down from 10 stop at 0.
        for (int i = 0; i < 12; i++) Play("tap ButtonMusic -1");
        Assert.Equal("0", Text("MusicText"));
        // This ends at language 2, controls 1 and music 1, which the save and a volume of 0.1
        // reflect.
        Play("tap ButtonMusic 1", "tap ButtonControls 1", "tap ButtonLanguage 1");

        Play("tap ButtonSaveSettings", "wait 1");

        Assert.Equal(new[] { 2, 1, 1 }, GameSaver.LoadSettings());
        Assert.Equal(0.1f, Find("music").GetComponent<AudioSource>().volume, 3);
        Assert.True(Shown("MainPanel") && !Shown("SettingsPanel"));
        Assert.Equal("Lkw-Fahrer", Text("Title"));
    }

    [Fact]
    public void BackDropsTheChanges()
    {
        StartGame();
        // Back throws away the pending language and music changes, so the volume, panel texts and
        // save keep their defaults.
        Play("tap ButtonSettings", "tap ButtonLanguage 1", "tap ButtonMusic -1", "tap ButtonBack");
        Assert.True(Shown("MainPanel") && !Shown("SettingsPanel"));
        Assert.Equal(1f, Find("music").GetComponent<AudioSource>().volume, 3);

        Play("tap ButtonSettings");
        Assert.Equal("english", Text("LanguageText"));
        Assert.Equal("10", Text("MusicText"));
        Assert.Equal(new[] { 0, 0, 10 }, GameSaver.LoadSettings());
    }

    [Fact]
    public void EachLocalizedTextShowsTheChosenLanguage()
    {
        var titles = new[] { "Truck Driver", "Водитель грузовика", "Lkw-Fahrer", "卡车司机" };
        var continues = new[] { "Continue", "Продолжить", "Weiter", "继续" };
        GameSaver.SaveContinue(1);
        for (int language = 0; language < 4; language++)
        {
            GameSaver.SaveSettings(language, 0, 10);
            StartGame();
            Assert.Equal(titles[language], Text("Title"));
            Assert.Equal(continues[language], Text("ButtonContinue"));
        }
    }
}
