/*
 * Checks the main menu through the same scene and button routing the example uses. xUnit builds a
 * new instance for each test, so the constructor wipes PlayerPrefs every time, and Open builds a
 * fresh scene, which unloads the previous test's objects. Each test seeds the save, opens the menu
 * and presses buttons, with one frame after each press. It then compares texts, bar scales,
 * visibility and saved keys against values traced from the example's tables. Loading.Loading1 is
 * static and not reset here, so tests that read it set or check it themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test opens the main menu as the example does: a fresh save, the example's scene, and frames
// of the stand-in engine's loop; presses go through the example's routing to MainMenu.
public class MainMenuTests
{
    public MainMenuTests()
    {
        // Makes unset keys read as 0 again, so levels, unlocks and money from one test cannot leak
        // into another.
        PlayerPrefs.DeleteAll();
    }

    private static MainMenu Open(int money)
    {
        // Saved before Build and the first frame, the same order Program.Main uses, so the menu
        // starts with this money.
        PlayerPrefs.SetInt("Money", money);
        var menu = MainMenuScene.Build();
        Engine.Frame(Program.FrameTime);
        return menu;
    }

    private static void Press(MainMenu menu, string button)
    {
        // A false result would mean an unknown or hidden button, which would make the test
        // meaningless, so it fails here. The frame after the press lets per-frame logic run.
        Assert.True(Program.Press(menu, button));
        Engine.Frame(Program.FrameTime);
    }

    /// <summary>
    /// Passes only when exactly the given bike is active and all the others are hidden.
    /// </summary>
    private static void AssertShownBike(MainMenu menu, int shown)
    {
        for (int i = 0; i < menu.PlayerBike.Length; i++)
        {
            Assert.Equal(i == shown, menu.PlayerBike[i].activeSelf);
        }
    }

    private static void AssertEachUpgradeWarns(MainMenu menu, string warning)
    {
        foreach (var stat in new[] { "speed", "handling", "fuel" })
        {
            // Cleared before each press, so every upgrade must raise the warning itself rather
            // than leave one from the previous press showing.
            menu.NotMoney.enabled = false;
            Press(menu, stat);
            Assert.True(menu.NotMoney.enabled);
            Assert.Equal(warning, menu.NotMoney.text);
        }
    }

    [Fact]
    public void StartShowsTheSavedMoneyAndTheFirstBikeAtItsSavedLevels()
    {
        // Preset to true so the final assert proves that opening the menu clears it.
        Loading.Loading1 = true;
        PlayerPrefs.SetInt("speedUpgradeCount0", 4);
        PlayerPrefs.SetInt("handlingUpgradeCount0", 1);

        var menu = Open(700);

        Assert.Equal("$700", menu.MoneyText.text);
        AssertShownBike(menu, 0);
        Assert.False(menu.bikePurchaseMenu.activeSelf);
        Assert.False(menu.NotMoney.enabled);
        Assert.False(Loading.Loading1);

        // Bike 0 speed at level 4 is Levels(60, 10)[4] = 100. The price shows the top entry, $400,
        // and the button is hidden because no level is left.
        Assert.Equal("100", menu.SpeedUpgradeText.text);
        Assert.Equal("$400", menu.speedUpgragePriceText.text);
        Assert.False(menu.speedUpgradeBtn.gameObject.activeSelf);

        // Handling at level 1 is 48 from 40, 48, 56, ... The price shows the next level's cost,
        // Levels(0, 80)[2] = $160. The bars read 1 / 0.66 at level 1 and 0.66 / 0.33 at level 0
        // (fuel below).
        Assert.Equal("48", menu.HandlingUpgradeText.text);
        Assert.Equal("$160", menu.handlingUpgragePriceText.text);
        Assert.True(menu.handlingUpgradeBtn.gameObject.activeSelf);
        Assert.Equal(1f, menu.handlingUpgradeInnerBG.transform.localScale.x);
        Assert.Equal(0.66f, menu.handlingUpgradeOuterBG.transform.localScale.x);

        Assert.Equal("50", menu.FuelUpgradeText.text);
        Assert.Equal("$60", menu.fuelUpgradePriceText.text);
        Assert.Equal(0.66f, menu.fuelUpgradeInnerBG.transform.localScale.x);
        Assert.Equal(0.33f, menu.fuelUpgradeOuterBG.transform.localScale.x);

        // The current stat values are expected to be saved just by opening the menu.
        Assert.Equal(100, PlayerPrefs.GetInt("Speed0"));
        Assert.Equal(48, PlayerPrefs.GetInt("Handling0"));
        Assert.Equal(50, PlayerPrefs.GetInt("Fuel0"));
    }

    [Fact]
    public void UpdateTurnsTheTurntable25DegreesASecond()
    {
        var menu = Open(0);
        var before = menu.BikeRotate.localEulerAngles.y;

        // About 120 frames of 1/60 s at 25 degrees a second gives 50 degrees. The start angle is
        // taken after the first frame and stays well below 310, so no wrap past 360 disturbs the
        // difference.
        Program.Run(2f);

        Assert.Equal(50f, menu.BikeRotate.localEulerAngles.y - before, 2);
    }

    [Fact]
    public void BrowsingShowsOneBikeWithItsSavedLevelsAndStopsAtTheEnds()
    {
        PlayerPrefs.SetInt("speedUpgradeCount1", 2);
        PlayerPrefs.SetInt("fuelUpgradeCount1", 4);
        var menu = Open(0);

        // Pressing previous on the first bike must leave bike 0 shown.
        Press(menu, "previous");
        AssertShownBike(menu, 0);

        Press(menu, "next");
        AssertShownBike(menu, 1);
        Assert.True(menu.bikePurchaseMenu.activeSelf);
        Assert.Equal("$500", menu.bikePriceText.text);
        // Bike 1 speed count 2: Levels(70, 10)[2] = 90, with next price Levels(0, 200)[3] = $600.
        // Handling level 0 is 50, with next price $160. Fuel count 4 is 100, at the top price
        // Levels(0, 120)[4] = $480, so that button hides.
        Assert.Equal("90", menu.SpeedUpgradeText.text);
        Assert.Equal("$600", menu.speedUpgragePriceText.text);
        Assert.Equal(1f, menu.speedUpgrageOuterBG.transform.localScale.x);
        Assert.Equal("50", menu.HandlingUpgradeText.text);
        Assert.Equal("$160", menu.handlingUpgragePriceText.text);
        Assert.Equal(0.33f, menu.handlingUpgradeOuterBG.transform.localScale.x);
        Assert.Equal("100", menu.FuelUpgradeText.text);
        Assert.Equal("$480", menu.fuelUpgradePriceText.text);
        Assert.False(menu.fuelUpgradeBtn.gameObject.activeSelf);

        Press(menu, "previous");
        AssertShownBike(menu, 0);
        Assert.False(menu.bikePurchaseMenu.activeSelf);
        Assert.Equal("60", menu.SpeedUpgradeText.text);
        Assert.Equal(0.33f, menu.speedUpgrageOuterBG.transform.localScale.x);
        Assert.True(menu.fuelUpgradeBtn.gameObject.activeSelf);

        // Seven presses from bike 0 would pass bike 5, so the last bike must stop the browsing.
        for (int i = 0; i < 7; i++)
        {
            Press(menu, "next");
        }
        AssertShownBike(menu, 5);
        Assert.Equal("$5000", menu.bikePriceText.text);
    }

    [Fact]
    public void BuyTakesThePriceAndUnlocksTheBikeOnlyWithEnoughMoney()
    {
        var menu = Open(700);
        Press(menu, "next");
        Press(menu, "next");

        // Bike 2 costs 1000 against 700, so nothing changes and the warning shows.
        Press(menu, "buy");
        Assert.Equal("Not Enough Money", menu.NotMoney.text);
        Assert.True(menu.NotMoney.enabled);
        Assert.Equal("$700", menu.MoneyText.text);
        Assert.True(menu.bikePurchaseMenu.activeSelf);

        Press(menu, "previous");
        // Bike 1 costs 500: 700 - 500 = 200, saved both on screen and in PlayerPrefs, and the
        // unlock is stored as UnlockBike1 = 1.
        Press(menu, "buy");
        Assert.Equal("$200", menu.MoneyText.text);
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.False(menu.bikePurchaseMenu.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockBike1"));
        // The purchase panel is now hidden, so routing refuses buy.
        Assert.False(Program.Press(menu, "buy"));

        // Bike 1's first speed level costs Levels(0, 200)[1] = 200, which spends the remaining
        // money exactly.
        Press(menu, "speed");
        Assert.Equal(1, PlayerPrefs.GetInt("speedUpgradeCount1"));
        Assert.Equal("$0", menu.MoneyText.text);
    }

    [Fact]
    public void UpgradesTakeTheNextLevelsPriceAndSaveTheLevelAndValue()
    {
        var menu = Open(240);

        // Costs come from index 1 of each price table: 100, then 80, then 60, so 240 goes to 140,
        // 60 and 0.
        Press(menu, "speed");
        Assert.Equal("$140", menu.MoneyText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("speedUpgradeCount0"));
        Assert.Equal(70, PlayerPrefs.GetInt("Speed0"));
        Assert.Equal("70", menu.SpeedUpgradeText.text);
        Assert.Equal("$200", menu.speedUpgragePriceText.text);
        Assert.Equal(1f, menu.speedUpgrageInnerBG.transform.localScale.x);
        Assert.Equal(0.66f, menu.speedUpgrageOuterBG.transform.localScale.x);

        Press(menu, "handling");
        Assert.Equal(60, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("handlingUpgradeCount0"));
        Assert.Equal(48, PlayerPrefs.GetInt("Handling0"));
        Assert.Equal("48", menu.HandlingUpgradeText.text);
        Assert.Equal("$160", menu.handlingUpgragePriceText.text);
        Assert.Equal(0.66f, menu.handlingUpgradeOuterBG.transform.localScale.x);

        Press(menu, "fuel");
        Assert.Equal("$0", menu.MoneyText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("fuelUpgradeCount0"));
        Assert.Equal(60, PlayerPrefs.GetInt("Fuel0"));
        Assert.Equal("60", menu.FuelUpgradeText.text);
        Assert.Equal("$120", menu.fuelUpgradePriceText.text);
        Assert.Equal(0.66f, menu.fuelUpgradeOuterBG.transform.localScale.x);

        // The next prices are now 200, 160 and 120 against 0 money, so each upgrade must warn and
        // leave its level at 1.
        AssertEachUpgradeWarns(menu, "Not Enough Money");
        Assert.Equal(1, PlayerPrefs.GetInt("speedUpgradeCount0"));
        Assert.Equal(1, PlayerPrefs.GetInt("handlingUpgradeCount0"));
        Assert.Equal(1, PlayerPrefs.GetInt("fuelUpgradeCount0"));
    }

    [Fact]
    public void TheFourthLevelHidesTheButtonAndShowsTheTopPrice()
    {
        PlayerPrefs.SetInt("speedUpgradeCount0", 3);
        PlayerPrefs.SetInt("handlingUpgradeCount0", 3);
        PlayerPrefs.SetInt("fuelUpgradeCount0", 3);
        var menu = Open(1000);

        Press(menu, "speed");
        Press(menu, "handling");
        Press(menu, "fuel");

        // Upgrading from level 3 to 4 costs the last table entries, 400 + 320 + 240, which leaves
        // 40.
        Assert.Equal(1000 - 400 - 320 - 240, PlayerPrefs.GetInt("Money"));
        Assert.Equal(100, PlayerPrefs.GetInt("Speed0"));
        Assert.Equal("$400", menu.speedUpgragePriceText.text);
        Assert.Equal("$320", menu.handlingUpgragePriceText.text);
        Assert.Equal("$240", menu.fuelUpgradePriceText.text);
        // Level 4 hides every upgrade button, so routing refuses all three.
        Assert.False(Program.Press(menu, "speed"));
        Assert.False(Program.Press(menu, "handling"));
        Assert.False(Program.Press(menu, "fuel"));
    }

    [Fact]
    public void ALockedBikeRefusesUpgradesAndPlay()
    {
        var menu = Open(1000);
        Press(menu, "next");

        // Bike 1 is locked in a fresh save, so upgrades warn with a different text and spend
        // nothing.
        AssertEachUpgradeWarns(menu, "Bike Not Upgrade");
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("speedUpgradeCount1"));

        Press(menu, "play");
        // Play on a locked bike keeps the scene and leaves the loading flag cleared.
        Assert.Equal("Not Enough Money", menu.NotMoney.text);
        Assert.Equal(MainMenuScene.Name, SceneManager.GetActiveScene().name);
        Assert.False(Loading.Loading1);
    }

    [Fact]
    public void TheWarningHidesAfterOneAndAHalfSeconds()
    {
        var menu = Open(0);
        Press(menu, "next");
        Press(menu, "buy");

        // The two runs bracket 1.5 seconds: the warning must still be on after about 1.4 s and off
        // after about 1.6 s.
        Program.Run(1.4f);
        Assert.True(menu.NotMoney.enabled);
        Program.Run(0.2f);
        Assert.False(menu.NotMoney.enabled);
    }

    [Fact]
    public void PlaySavesTheUnlockedBikesStatsAndLoadsLevelSelection()
    {
        // Any nonzero value counts as unlocked here: 2 is used, not the 1 that Buy writes.
        PlayerPrefs.SetInt("UnlockBike2", 2);
        PlayerPrefs.SetInt("speedUpgradeCount2", 1);
        PlayerPrefs.SetInt("fuelUpgradeCount2", 2);
        var menu = Open(0);
        Press(menu, "next");
        Press(menu, "next");
        Assert.False(menu.bikePurchaseMenu.activeSelf);

        Press(menu, "play");

        Assert.True(Loading.Loading1);
        Assert.Equal(2, PlayerPrefs.GetInt("Bike"));
        // Bike 2 values traced from the tables: speed level 1 is Levels(80, 10)[1] = 90, handling
        // level 0 is 60, and fuel level 2 is Levels(70, 10)[2] = 90.
        Assert.Equal(90, PlayerPrefs.GetInt("Speed2"));
        Assert.Equal(60, PlayerPrefs.GetInt("Handling2"));
        Assert.Equal(90, PlayerPrefs.GetInt("Fuel2"));
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExitQuitsTheApplicationWithAClick()
    {
        var menu = Open(0);
        var quit = false;
        // The handler subscribes for this test only, and the press must raise the event within the
        // same call.
        Application.quitting += () => quit = true;

        Press(menu, "exit");

        Assert.True(quit);
        // Exit is expected to play the click sound on aa before quitting.
        Assert.True(menu.aa.isPlaying);
    }
}
