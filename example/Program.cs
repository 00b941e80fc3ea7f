/*
 * Drives the main menu from the console. Main seeds the saved money from the first argument,
 * builds the scene, runs one frame and prints the screen. Each input line is either "wait
 * SECONDS", which runs enough fixed frames to cover that time, or a button name, which Press maps
 * to a MainMenu method before one more frame runs. Unknown names and hidden buttons are skipped.
 * After any accepted command the loop ends if Application.quitting has fired or the active scene
 * is no longer MainMenu; otherwise it prints the screen again.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does Unity's part for the main menu: builds the scene, runs frames, and delivers one button press
// a line from standard input to the button that the screen shows.
public static class Program
{
    /// <summary>
    /// The fixed step passed to every Engine.Frame call. Run converts seconds into a frame count
    /// with it, and the tests reuse it.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public static void Main(string[] args)
    {
        // This must be written before the first frame, because the menu shows the saved money
        // after that frame. A non-numeric argument makes int.Parse throw, and no argument means 0.
        PlayerPrefs.SetInt("Money", args.Length > 0 ? int.Parse(args[0]) : 0);
        var quit = false;
        // The handler only sets a local flag. The loop checks that flag after each accepted
        // command, so quitting is noticed after the frame in which Exit ran.
        Application.quitting += () => quit = true;
        var menu = MainMenuScene.Build();
        Engine.Frame(FrameTime);
        Show(menu);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces collapse, so "  next " is read as "next". A blank line leaves no
            // words and is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // Invariant culture keeps "0.5" parsing the same under any locale. "wait" with a
            // missing or bad number fails this test and falls through to Press, which prints the
            // Unknown message.
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                Run(seconds);
            }
            else if (Press(menu, words[0]))
            {
                Engine.Frame(FrameTime);
            }
            else
            {
                // A rejected command skips the quit and scene checks and does not reprint the
                // screen.
                continue;
            }
            if (quit)
            {
                Console.WriteLine("Application quit");
                return;
            }
            // A successful Play loads another scene, and this name check is how the loop notices
            // it.
            if (SceneManager.GetActiveScene().name != MainMenuScene.Name)
            {
                Console.WriteLine("Scene loaded: " + SceneManager.GetActiveScene().name);
                return;
            }
            Show(menu);
        }
    }

    // Runs frames until the given seconds have passed.
    public static void Run(float seconds)
    {
        // The count is rounded up, so a partial frame counts as a whole one: 0.02 s is 1.2 frames,
        // so 2 frames run. Zero or negative seconds run no frames.
        for (int frames = (int)Math.Ceiling(seconds / FrameTime); frames > 0; frames--)
        {
            Engine.Frame(FrameTime);
        }
    }

    // Calls the method behind the named button if the screen shows that button.
    public static bool Press(MainMenu menu, string button)
    {
        // It stays null for next, previous, play and exit, which are therefore always pressable.
        GameObject shown = null;
        Action press;
        switch (button)
        {
            case "next": press = menu.Next; break;
            case "previous": press = menu.Previous; break;
            case "play": press = menu.Play; break;
            case "exit": press = menu.Exit; break;
            // Buy is offered only while the purchase panel is active. The upgrade buttons are
            // checked through their own GameObjects.
            case "buy": press = menu.Buy; shown = menu.bikePurchaseMenu; break;
            case "speed": press = menu.UpgradeSpeed; shown = menu.speedUpgradeBtn.gameObject; break;
            case "handling": press = menu.UpgradeHangling; shown = menu.handlingUpgradeBtn.gameObject; break;
            case "fuel": press = menu.UpgradeFuel; shown = menu.fuelUpgradeBtn.gameObject; break;
            default:
                Console.WriteLine("Unknown: " + button + " (next, previous, buy, play, speed, handling, fuel, exit, wait SECONDS)");
                return false;
        }
        // Only the button's own active flag is checked, not its parents'.
        if (shown != null && !shown.activeSelf)
        {
            Console.WriteLine("The " + button + " button is not shown");
            return false;
        }
        press();
        return true;
    }

    private static void Show(MainMenu menu)
    {
        // FindIndex gives -1 when no bike is active, which prints as "bike 0/6".
        var shown = Array.FindIndex(menu.PlayerBike, bike => bike.activeSelf);
        // Money is read back from the Text the menu wrote, not from PlayerPrefs, so this line
        // shows what the screen would show.
        Console.WriteLine("Money " + menu.MoneyText.text + " | bike " + (shown + 1) + "/" + menu.PlayerBike.Length
            + " | turntable " + menu.BikeRotate.localEulerAngles.y.ToString("0.0", CultureInfo.InvariantCulture) + " deg");
        if (menu.bikePurchaseMenu.activeSelf)
        {
            Console.WriteLine("  Locked: buy for " + menu.bikePriceText.text);
        }
        ShowStat("Speed", menu.SpeedUpgradeText, menu.speedUpgragePriceText, menu.speedUpgradeBtn, menu.speedUpgrageInnerBG, menu.speedUpgrageOuterBG);
        ShowStat("Handling", menu.HandlingUpgradeText, menu.handlingUpgragePriceText, menu.handlingUpgradeBtn, menu.handlingUpgradeInnerBG, menu.handlingUpgradeOuterBG);
        ShowStat("Fuel", menu.FuelUpgradeText, menu.fuelUpgradePriceText, menu.fuelUpgradeBtn, menu.fuelUpgradeInnerBG, menu.fuelUpgradeOuterBG);
        if (menu.NotMoney.enabled)
        {
            Console.WriteLine("  ! " + menu.NotMoney.text);
        }
    }

    private static void ShowStat(string name, Text value, Text price, Button button, Image inner, Image outer)
    {
        // Columns: name left-aligned in 8, value right-aligned in 4, price left-aligned in 6. The
        // bars are the x scales of the inner and outer images, for example "bars 1.00/0.66" after
        // one handling upgrade.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0,-8} {1,4}  price {2,-6} {3,-13} bars {4:0.00}/{5:0.00}",
            name, value.text, price.text, button.gameObject.activeSelf ? "[upgrade]" : "(no upgrade)",
            inner.transform.localScale.x, outer.transform.localScale.x));
    }
}
