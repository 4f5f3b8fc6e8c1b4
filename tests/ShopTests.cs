/*
 * Opens the truck shop from a new game and checks names, prices, wrapping, buying and starting the
 * level against values saved by GameSaver. A new game starts with 16000. The first truck costs
 * 5000 and the one to its right 10000, so buying them leaves 11000 or 6000. In LoadPlayer the
 * first value is money, and the last follows the truck that was bought.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Starts the game and taps new game; the one-second wait lets the shop load before any check.
    /// </summary>
    void OpenShop()
    {
        StartGame();
        Play("tap ButtonNewGame", "wait 1");
    }

    [Fact]
    public void TheShopShowsEachTruckAndWrapsBothWays()
    {
        OpenShop();
        Assert.Equal("Hauler", Text("TruckName"));
        Assert.Equal("t$ 5000", Text("TruckPrice"));

        // Left from the first truck wraps to the last one, Goliath, with slider values 8, 5 and 10
        // and the camera moved near point p5; Right then wraps back.
        Play("tap ButtonLeft", "wait 2");
        Assert.Equal("Goliath", Text("TruckName"));
        Assert.Equal("t$ 60000", Text("TruckPrice"));
        Assert.Equal(new[] { 8f, 5f, 10f }, new[] { 0, 1, 2 }.Select(i => Find("Slider" + i).GetComponent<Slider>().value));
        Assert.True(Vector3.Distance(Find("Main Camera").transform.position, Find("p5").transform.position) < 1);

        Play("tap ButtonRight");
        Assert.Equal("Hauler", Text("TruckName"));
    }

    [Fact]
    public void TheChineseNameShowsInLanguageThree()
    {
        // Language 3 in the saved settings selects the Chinese truck name.
        GameSaver.SaveSettings(3, 0, 10);
        OpenShop();
        Assert.Equal("搬运工", Text("TruckName"));
    }

    [Fact]
    public void BuyingTakesTheMoneyOnlyWhenThereIsEnough()
    {
        OpenShop();
        // Buying the 10000 truck out of 16000 leaves 6000, marks the truck owned and swaps Buy for
        // Play.
        Play("tap ButtonRight", "tap ButtonBuy");
        Assert.True(Shown("BoughtPanel"));
        Assert.Equal(new[] { 6000, 0, 1 }, GameSaver.LoadPlayer());
        Assert.Equal(1, GameSaver.LoadPTrucks()[1]);
        Assert.Equal("6000", Text("PlayerMoney"));
        Assert.True(Shown("ButtonPlay") && !Shown("ButtonBuy"));

        // With only 6000, the next truck to the right cannot be bought, so money and ownership
        // stay unchanged.
        Play("tap ButtonClose", "tap ButtonRight", "tap ButtonBuy");
        Assert.True(Shown("NotEnoughMoneyPanel") && !Shown("BoughtPanel"));
        Assert.Equal(6000, GameSaver.LoadPlayerMoney());
        Assert.Equal(0, GameSaver.LoadPTrucks()[2]);
        Play("tap ButtonClose");
        Assert.False(Shown("NotEnoughMoneyPanel"));
    }

    [Fact]
    public void PlaySavesTheChoiceAndOpensTheLevel()
    {
        OpenShop();
        // Play is unavailable for a truck that is not owned, so the scene stays and nothing is
        // spent.
        Assert.Contains("No button for ButtonPlay", Play("tap ButtonRight", "tap ButtonPlay", "wait 1"));
        Assert.Equal("CarShopScene", Engine.SceneName);
        Assert.Equal(new[] { 16000, 0, 0 }, GameSaver.LoadPlayer());

        // Buying the 5000 truck and playing loads MainLevel with 11000 saved and continue cleared
        // to 0.
        Play("tap ButtonLeft", "tap ButtonBuy", "tap ButtonClose", "tap ButtonPlay", "wait 1");
        Assert.Equal("MainLevel", Engine.SceneName);
        Assert.Equal(new[] { 11000, 0, 0 }, GameSaver.LoadPlayer());
        Assert.Equal(0, GameSaver.LoadContinue());
        Assert.False(Shown("music"));
    }

    [Fact]
    public void TheAllTrucksUnlockOwnsAllSix()
    {
        // The all-trucks flag makes every one of the six trucks owned, so even Goliath shows Play.
        GameSaver.SaveAllTrucks(1);
        OpenShop();
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, GameSaver.LoadPTrucks());
        Play("tap ButtonLeft");
        Assert.True(Shown("ButtonPlay") && !Shown("ButtonBuy"));
    }
}
