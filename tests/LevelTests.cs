using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void ContinueSpawnsTheTruckChosenForTheNewGame()
    {
        StartGame();
        NewGame(right: 1);
        Assert.True(Shown("Truck1(Clone)"));

        Play("tap ButtonPause", "tap ButtonMainMenu", "wait 1", "tap ButtonContinue", "wait 1");

        Assert.Equal("MainLevel", Engine.SceneName);
        Assert.True(Shown("Truck1(Clone)"));
        Assert.False(Shown("Truck0(Clone)"));
    }
}
