/*
 * Checks GameSaver against a fresh save file. It covers the values each Load returns when nothing
 * was saved, which saved values SaveNewGame resets and which it keeps, and the fuel default for
 * each truck.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSaverTests : GameTest
{
    [Fact]
    public void AnEmptySaveGivesTheDefaults()
    {
        Assert.Equal(new[] { 16000, 0, 0 }, GameSaver.LoadPlayer());
        Assert.Equal(new[] { -1, 0, 10 }, GameSaver.LoadSettings());
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, GameSaver.LoadPTrucks());
        Assert.Equal(-1, GameSaver.LoadCMissionId());
        Assert.Equal(0, GameSaver.LoadContinue());
        Assert.Equal(-1, GameSaver.LoadMission()[6]);
        Assert.Equal(new Vector3(0, 1, 0).ToString(), GameSaver.LoadPlayerPosition().ToString());
    }

    [Fact]
    public void SaveNewGameClearsThePlayerAndTrucksButKeepsSettingsAndMission()
    {
        GameSaver.SavePlayer(500, 3, 2);
        GameSaver.SavePTrucks(1, 1, 0, 0, 0, 1);
        GameSaver.SaveCMissionId(4);
        GameSaver.SaveSettings(2, 1, 7);
        GameSaver.SaveMission(2, 120, 10, 120, 80, 90, 3);
        GameSaver.SavePlayerFuel(1, 300);

        // Resets the continue flag, player, trucks, fuel and current mission id, while the
        // settings and the saved mission survive, as the asserts below require.
        GameSaver.SaveNewGame();

        Assert.Equal(0, GameSaver.LoadContinue());
        Assert.Equal(new[] { 16000, 0, 0 }, GameSaver.LoadPlayer());
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, GameSaver.LoadPTrucks());
        // The 300 saved for truck 1 is gone, and the truck is back at its 1250 default.
        Assert.Equal(1250, GameSaver.LoadPlayerFuel(1));
        Assert.Equal(-1, GameSaver.LoadCMissionId());
        Assert.Equal(new[] { 2, 1, 7 }, GameSaver.LoadSettings());
        Assert.Equal(new[] { 2, 120, 10, 120, 80, 90, 3 }, GameSaver.LoadMission());
    }

    [Fact]
    public void EachTruckHasItsOwnFuelDefaultAndKeepsItsFuel()
    {
        // Trucks 0 to 4 default to 1000 plus 250 per index, and truck 5 drops back to 1000.
        Assert.Equal(new[] { 1000, 1250, 1500, 1750, 2000, 1000 }, new[] { 0, 1, 2, 3, 4, 5 }.Select(GameSaver.LoadPlayerFuel));
        GameSaver.SavePlayerFuel(1, 300);
        GameSaver.SavePlayerFuel(5, 300);
        Assert.Equal(300, GameSaver.LoadPlayerFuel(1));
        Assert.Equal(300, GameSaver.LoadPlayerFuel(5));
    }
}
