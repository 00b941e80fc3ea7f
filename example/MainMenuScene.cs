/*
 * Builds the main-menu scene in code. Build first makes MainMenu the active scene, then creates
 * the MainMenu component and fills each public field it reads with a new object or component. The
 * six bikes get a purchase price and five-level stat and upgrade-price tables from Levels, and
 * each later bike starts higher and climbs in bigger steps. No frame runs here: Program.Main and
 * the tests run the first one after Build returns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The main-menu scene as Unity would load it: the MainMenu object with every object and value its
// public fields expect. The values are the example's own.
public static class MainMenuScene
{
    public const string Name = "MainMenu";

    public static MainMenu Build()
    {
        // The load has to come first. Here it unloads the objects made before it, so only the
        // objects created below belong to the new scene. It also sets the active scene name that
        // Program compares with MainMenuScene.Name.
        SceneManager.LoadSceneAsync(Name);
        var menu = new GameObject(Name).AddComponent<MainMenu>();
        menu.aa = menu.gameObject.AddComponent<AudioSource>();
        menu.BikeRotate = new GameObject("BikeRotate").transform;

        menu.PlayerBike = new GameObject[6];
        // Indexed like PlayerBike. Bike 0 costs 0, and the tests buy bike 1 for 500.
        menu.bikePrice = new[] { 0, 500, 1000, 2000, 3500, 5000 };
        for (int i = 0; i < menu.PlayerBike.Length; i++)
        {
            menu.PlayerBike[i] = new GameObject("Bike" + i);
            // Worked example for bike 2 (i = 2): speed 80, 90, 100, 110, 120; handling 60 to 92 in
            // steps of 8; speed upgrade prices 0, 300, 600, 900, 1200. The tests read a saved
            // level as an index into these arrays.
            menu.bike[i] = new MainMenu.Bike
            {
                speedUpgrade = Levels(60 + 10 * i, 10),
                handlingUpgrade = Levels(40 + 10 * i, 8),
                fuelUpgrade = Levels(50 + 10 * i, 10),
                speedUpgragePrice = Levels(0, 100 * (i + 1)),
                handlingUpgragePrice = Levels(0, 80 * (i + 1)),
                fuelUpgradePrice = Levels(0, 60 * (i + 1)),
            };
        }
        menu.bikePriceText = New<Text>("BikePrice");
        menu.bikePurchaseMenu = new GameObject("PurchasePanel");

        menu.MoneyText = New<Text>("Money");
        menu.NotMoney = New<Text>("Warning");

        menu.SpeedUpgradeText = New<Text>("Speed");
        menu.speedUpgragePriceText = New<Text>("SpeedPrice");
        menu.speedUpgrageInnerBG = New<Image>("SpeedInner");
        menu.speedUpgrageOuterBG = New<Image>("SpeedOuter");
        menu.speedUpgradeBtn = New<Button>("SpeedUpgrade");

        menu.HandlingUpgradeText = New<Text>("Handling");
        menu.handlingUpgragePriceText = New<Text>("HandlingPrice");
        menu.handlingUpgradeInnerBG = New<Image>("HandlingInner");
        menu.handlingUpgradeOuterBG = New<Image>("HandlingOuter");
        menu.handlingUpgradeBtn = New<Button>("HandlingUpgrade");

        menu.FuelUpgradeText = New<Text>("Fuel");
        menu.fuelUpgradePriceText = New<Text>("FuelPrice");
        menu.fuelUpgradeInnerBG = New<Image>("FuelInner");
        menu.fuelUpgradeOuterBG = New<Image>("FuelOuter");
        menu.fuelUpgradeBtn = New<Button>("FuelUpgrade");
        return menu;
    }

    // Five levels, 0 to 4, from first in equal steps.
    private static int[] Levels(int first, int step)
    {
        // Example: Levels(40, 8) gives 40, 48, 56, 64, 72.
        return new[] { first, first + step, first + 2 * step, first + 3 * step, first + 4 * step };
    }

    /// <summary>
    /// Each widget gets its own GameObject, so hiding one button or panel through its activeSelf
    /// leaves the others alone.
    /// </summary>
    private static T New<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
