using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartSavesTheSystemLanguageAndOpensTheMenuInIt()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        StartGame();

        Assert.Equal(2, PlayerPrefs.GetInt("cLanguage"));
        Assert.Equal("MenuScene", Engine.SceneName);
        Assert.Equal("Neues Spiel", Text("ButtonNewGameOnly"));
        Assert.Equal("Lkw-Fahrer", Text("Title"));
    }
}
