/*
 * Runs a bike garage menu. One bike from the lineup is shown at a time, spinning on a turntable,
 * and the player steps through the lineup with Next and Previous, buys locked bikes, buys speed,
 * handling and fuel upgrades, and starts play. Progress is kept in PlayerPrefs under "Money",
 * "UnlockBike"+index and the per-stat "...UpgradeCount"+index keys. The Bike tables turn an
 * upgrade count into a stat value and a price. The bikeNo field is the selection that Play, Buy,
 * Next, Previous and the upgrade handlers all read. The handlers reload counts from PlayerPrefs
 * before using them, and the current stat values are written as "Speed"/"Handling"/"Fuel"+index by
 * Start, by each upgrade and again by Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Turned about its Y axis in Update at 25 degrees per second.
    /// </summary>
    public Transform BikeRotate;

    /// <summary>
    /// One model per bike index, parallel to bikePrice and bike. After Start, Next or Previous,
    /// only the model at bikeNo is active.
    /// </summary>
    public GameObject[] PlayerBike;
    /// <summary>
    /// Purchase cost per bike index, read by Buy and shown by Next and Previous for a locked bike.
    /// It needs an entry for every index bikeNo can reach, which is 0 to PlayerBike.Length - 1.
    /// </summary>
    public int[] bikePrice;
    public Text bikePriceText;
    /// <summary>
    /// Shown by Next and Previous only while the selected bike is locked; Start and a successful
    /// Buy hide it.
    /// </summary>
    public GameObject bikePurchaseMenu;

    /// <summary>
    /// Each label shows the price of the next level of its stat. Once the stat reaches count 4 and
    /// its button is hidden, it shows the price at the current level instead.
    /// </summary>
    public Text speedUpgragePriceText;
    public Text handlingUpgragePriceText; 
    public Text fuelUpgradePriceText;

    /// <summary>
    /// Mirrors the saved "Money" value with a "$" prefix and is refreshed after every successful
    /// purchase.
    /// </summary>
    public Text MoneyText;

    /// <summary>
    /// Each label shows the stat value taken from the upgrade array at the current count.
    /// </summary>
    public Text SpeedUpgradeText;
    public Text HandlingUpgradeText;
    public Text FuelUpgradeText;

    /// <summary>
    /// The inner and outer image of each stat form a bar whose X scale follows the upgrade count:
    /// count 0 gives inner 0.66 and outer 0.33, count 1 gives inner 1 and outer 0.66, and count 2
    /// gives both 1.
    /// </summary>
    public Image speedUpgrageInnerBG;
    public Image speedUpgrageOuterBG;

    public Image handlingUpgradeInnerBG;
    public Image handlingUpgradeOuterBG;

    public Image fuelUpgradeInnerBG;
    public Image fuelUpgradeOuterBG;

    /// <summary>
    /// Hidden when its stat reaches count 4 so no further level can be bought. Next and Previous
    /// show it again for a bike whose count is below 4.
    /// </summary>
    public Button speedUpgradeBtn;
    public Button handlingUpgradeBtn;
    public Button fuelUpgradeBtn;

    /// <summary>
    /// Message label for refused actions. Its text is set on each refusal, and Notmoney disables it
    /// again after 1.5 seconds.
    /// </summary>
    public Text NotMoney;

    /// <summary>
    /// Index of the selected bike into PlayerBike, bikePrice and bike. It starts at 0, and Next and
    /// Previous keep it between 0 and PlayerBike.Length - 1.
    /// </summary>
    private int bikeNo = 0;

     public AudioSource aa;

    /// <summary>
    /// Per-bike upgrade tables, serializable so Unity can fill them from the Inspector. Each stat
    /// has a value array indexed by the upgrade count and a price array in which index count + 1 is
    /// the cost of the next level. Because counts run from 0 to 4, each array needs at least five
    /// entries.
    /// </summary>
    [System.Serializable]
    public class Bike
    {
       /// <summary>
       /// Stat value per upgrade count; with speedUpgradeCount 2, for example, the bike's speed
       /// stat is speedUpgrade[2].
       /// </summary>
       public int[] speedUpgrade;
       public int[] handlingUpgrade;
       public int[] fuelUpgrade;

       /// <summary>
       /// Price per level; with count 2 the next speed level costs speedUpgragePrice[3], and at
       /// count 4 the label shows speedUpgragePrice[4]. Index 0 is never read as a price here.
       /// </summary>
       public int[] speedUpgragePrice;
       public int[] handlingUpgragePrice;
       public int[] fuelUpgradePrice;

       /// <summary>
       /// Working copy of the saved level, from 0 to 4. The PlayerPrefs key
       /// "speedUpgradeCount"+index (and its handling and fuel twins) holds the stored value, and
       /// the handlers reload these fields from it before using them.
       /// </summary>
       public int speedUpgradeCount;
       public int handlingUpgradeCount;
       public int fuelUpgradeCount;
    }

    /// <summary>
    /// One Bike per bike index. Start reads every element, and the handlers index it by bikeNo, so
    /// it needs populated entries for at least PlayerBike.Length bikes.
    /// </summary>
    public Bike[] bike = new Bike[6];

    /// <summary>
    /// Builds the first screen for bike 0. It loads every bike's counts from PlayerPrefs, where a
    /// missing key reads as 0, activates only the selected model and writes that bike's current
    /// stats back to PlayerPrefs. It then fills the stat texts, prices, buttons and bars. The
    /// purchase menu starts hidden because bike 0 passes the unlock test with no saved data, as
    /// worked through in Play.
    /// </summary>
    void Start()
    {
        // Cleared when the menu opens; Play sets it to true just before loading the next scene.
        Loading.Loading1 = false;
        bikePurchaseMenu.SetActive(false);

        // GetInt returns 0 when "Money" has never been saved, so a new player sees "$0".
        MoneyText.text = "$" + PlayerPrefs.GetInt("Money").ToString();

        NotMoney.enabled = false;

        // Counts are loaded for every bike, not only the one shown, so each bike's fields start at
        // its saved level.
        for (int j = 0; j < bike.Length; j++)
        {
            bike[j].speedUpgradeCount = PlayerPrefs.GetInt("speedUpgradeCount" + j);
            bike[j].handlingUpgradeCount = PlayerPrefs.GetInt("handlingUpgradeCount" + j);
            bike[j].fuelUpgradeCount = PlayerPrefs.GetInt("fuelUpgradeCount" + j);
        }

        for (int i = 0; i < PlayerBike.Length; i++)
        {
            
            if (i == bikeNo)
            {
                PlayerBike[i].SetActive(true);
            }
            else
            {
                PlayerBike[i].SetActive(false);
            }
        }

        // Keeps the saved stats in step with the counts before any upgrade or Play. For example, a
        // saved speedUpgradeCount of 3 stores speedUpgrade[3] under "Speed0".
        PlayerPrefs.SetInt("Speed"+bikeNo, bike[bikeNo].speedUpgrade[bike[bikeNo].speedUpgradeCount]);
        PlayerPrefs.SetInt("Handling"+bikeNo, bike[bikeNo].handlingUpgrade[bike[bikeNo].handlingUpgradeCount]);
        PlayerPrefs.SetInt("Fuel"+bikeNo, bike[bikeNo].fuelUpgrade[bike[bikeNo].fuelUpgradeCount]);

        // These lines index bike[0], which is the same bike as bikeNo because the selection is
        // still 0 in Start.
        SpeedUpgradeText.text = bike[0].speedUpgrade[bike[0].speedUpgradeCount].ToString();
        HandlingUpgradeText.text = bike[0].handlingUpgrade[bike[0].handlingUpgradeCount].ToString();
        FuelUpgradeText.text = bike[0].fuelUpgrade[bike[0].fuelUpgradeCount].ToString();


        // At count 4 the stat is maxed, so the current price is shown and the button is hidden.
        // Below 4 the next level's price is shown; a count of 1, for example, shows
        // speedUpgragePrice[2].
        if (PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo) == 4)
        {
            speedUpgragePriceText.text = "$" + bike[0].speedUpgragePrice[bike[0].speedUpgradeCount].ToString();
            speedUpgradeBtn.gameObject.SetActive(false);
        }
        else
        {
            speedUpgragePriceText.text = "$" + bike[0].speedUpgragePrice[bike[0].speedUpgradeCount+1].ToString();
        }

        if (PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo) == 4)
        {
            handlingUpgragePriceText.text = "$" + bike[0].handlingUpgragePrice[bike[0].handlingUpgradeCount].ToString();
            handlingUpgradeBtn.gameObject.SetActive(false);
        }
        else
        {
            handlingUpgragePriceText.text = "$" + bike[0].handlingUpgragePrice[bike[0].handlingUpgradeCount + 1].ToString();
        }

        if (PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo) == 4)
        {
            fuelUpgradePriceText.text = "$" + bike[0].fuelUpgradePrice[bike[0].fuelUpgradeCount].ToString();
            fuelUpgradeBtn.gameObject.SetActive(false);
        }
        else
        {
            fuelUpgradePriceText.text = "$" + bike[0].fuelUpgradePrice[bike[0].fuelUpgradeCount + 1].ToString();
       }

        // Only counts 0, 1 and 2 set the bar here. Counts 3 and 4 leave the bars at the scale they
        // have in the scene.
        if (bike[bikeNo].speedUpgradeCount == 0)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].speedUpgradeCount == 1)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].speedUpgradeCount == 2)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }


        // Same count-to-scale mapping as the speed bar.
        if (bike[bikeNo].handlingUpgradeCount == 0)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].handlingUpgradeCount == 1)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].handlingUpgradeCount == 2)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }



        // Same count-to-scale mapping as the speed bar.
        if (bike[bikeNo].fuelUpgradeCount == 0)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].fuelUpgradeCount == 1)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].fuelUpgradeCount == 2)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    void Update()
    {
        // Multiplying by Time.deltaTime makes the turn 25 degrees per second at any frame rate.
        BikeRotate.Rotate(0, 25 * Time.deltaTime, 0);    
    }

    /// <summary>
    /// Starts play with the selected bike if it is unlocked. A bike counts as unlocked when bikeNo
    /// &lt;= the saved "UnlockBike"+bikeNo, which reads 0 when unset. Bike 0 therefore passes from
    /// the start (0 &lt;= 0), while bike 2 fails (2 &lt;= 0) until Buy stores 2.
    /// </summary>
    public void Play()
    {
         aa.Play();
        if (bikeNo <= PlayerPrefs.GetInt("UnlockBike" + bikeNo))
        {
            Loading.Loading1 = true;
              // The selected bike's stats and its index are stored so they are already in
              // PlayerPrefs when the next scene loads.
              PlayerPrefs.SetInt("Speed" + bikeNo, bike[bikeNo].speedUpgrade[bike[bikeNo].speedUpgradeCount]);
              PlayerPrefs.SetInt("Handling" + bikeNo, bike[bikeNo].handlingUpgrade[bike[bikeNo].handlingUpgradeCount]);
               PlayerPrefs.SetInt("Fuel" + bikeNo, bike[bikeNo].fuelUpgrade[bike[bikeNo].fuelUpgradeCount]);
            PlayerPrefs.SetInt("Bike",bikeNo);
        // LoadSceneAsync starts the load in the background, and this method returns at once.
        SceneManager.LoadSceneAsync("LevelSelection");
        
        }else
        {
            // A locked bike is refused with the same "Not Enough Money" text that Buy uses.
            NotMoney.enabled = true;
            NotMoney.text = "Not Enough Money";
            StartCoroutine(Notmoney());
        }
        
    }

    /// <summary>
    /// Buys the selected bike when "Money" covers bikePrice[bikeNo]. It subtracts the price,
    /// refreshes the money label, hides the purchase menu and records the unlock. For example, with
    /// 500 money and a price of 300, 200 remains saved. With less money the refusal message is
    /// shown and nothing is saved.
    /// </summary>
    public void Buy()
    {
         aa.Play();
        if (PlayerPrefs.GetInt("Money") >= bikePrice[bikeNo])
        {
            PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - bikePrice[bikeNo]);
            MoneyText.text = "$" + PlayerPrefs.GetInt("Money").ToString();
            bikePurchaseMenu.SetActive(false);
            // Storing the bike's own index works with the unlock test bikeNo <= stored value; for
            // example, bike 3 stores 3, and 3 <= 3 passes from then on.
            PlayerPrefs.SetInt("UnlockBike" + bikeNo, bikeNo);
        }
        else{
            NotMoney.enabled = true;
            NotMoney.text = "Not Enough Money";
            StartCoroutine(Notmoney());
        }
    }
    /// <summary>
    /// Moves the selection one bike forward, staying put on the last bike. It shows that model,
    /// plus the purchase menu with its price if the bike is locked. It then reloads the bike's
    /// three counts from PlayerPrefs and refreshes each stat's text, price, button and bar.
    /// </summary>
    public void Next()
    {
         aa.Play();
        // With four bikes, bikeNo stops at 3, and pressing again just refreshes the same bike.
        if (bikeNo != PlayerBike.Length - 1)
        {
            bikeNo++;
        }

        for (int i = 0; i < PlayerBike.Length; i++)
        {
            if (i == bikeNo)
            {
                // Same unlock test as Play; i equals bikeNo inside this branch.
                if (bikeNo <= PlayerPrefs.GetInt("UnlockBike" + i))
                {
                    PlayerBike[i].SetActive(true);
                    bikePurchaseMenu.SetActive(false);
                }
                else
                {
                    PlayerBike[i].SetActive(true);
                    bikePurchaseMenu.SetActive(true);
                    bikePriceText.text ="$"+ bikePrice[i].ToString();
                }

            }
            else
            {
                PlayerBike[i].SetActive(false);
            }
        }



        /// <summary>
        ///  this is for speed
        /// </summary>
        bike[bikeNo].speedUpgradeCount = PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo);
        // The count has just been reloaded from PlayerPrefs, so the value shown matches this
        // bike's saved level.
        SpeedUpgradeText.text = bike[bikeNo].speedUpgrade[bike[bikeNo].speedUpgradeCount].ToString();
   
         if (PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo) == 4)
        {
          speedUpgradeBtn.gameObject.SetActive(false);
          speedUpgragePriceText.text = "$" + bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount].ToString();
        }
        else
        {
            // The button is shown again here because the bike viewed before may have hidden it at
            // count 4.
            speedUpgradeBtn.gameObject.SetActive(true);
            speedUpgragePriceText.text = "$" + bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount + 1].ToString();
        }

        // Unlike Start, counts 3 and 4 fall into the >= 2 branch here, so a maxed stat is drawn as
        // a full bar.
        if (bike[bikeNo].speedUpgradeCount == 0)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
             speedUpgrageOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
         }
        else if (bike[bikeNo].speedUpgradeCount == 1)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].speedUpgradeCount >= 2)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }


          /// <summary>
        ///  this is for hadling
        /// </summary>


        bike[bikeNo].handlingUpgradeCount = PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo);
        // Handling goes through the same steps as speed: reload the count, show the value, set the
        // price and button, then the bar.
        HandlingUpgradeText.text = bike[bikeNo].handlingUpgrade[bike[bikeNo].handlingUpgradeCount].ToString();
         if (PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo) == 4)
        {
            handlingUpgradeBtn.gameObject.SetActive(false);
            handlingUpgragePriceText.text = "$" + bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount].ToString();
        }
        else
        {
            handlingUpgradeBtn.gameObject.SetActive(true);
             handlingUpgragePriceText.text = "$" + bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount + 1].ToString();
         }
        if (bike[bikeNo].handlingUpgradeCount == 0)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].handlingUpgradeCount == 1)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].handlingUpgradeCount >= 2)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        /// <summary>
        ///  this is for Fuel
        /// </summary>


         bike[bikeNo].fuelUpgradeCount = PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo);
         // Fuel goes through the same steps, driven by "fuelUpgradeCount"+index.
         FuelUpgradeText.text = bike[bikeNo].fuelUpgrade[bike[bikeNo].fuelUpgradeCount].ToString();
        if (PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo) == 4)
        {
            fuelUpgradeBtn.gameObject.SetActive(false);
            fuelUpgradePriceText.text = "$" + bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount].ToString();
        }
        else
        {
            fuelUpgradeBtn.gameObject.SetActive(true);
            fuelUpgradePriceText.text = "$" + bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount + 1].ToString();
        }

         if (bike[bikeNo].fuelUpgradeCount == 0)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].fuelUpgradeCount == 1)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].fuelUpgradeCount >= 2)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Works like Next but moves one bike back, staying on index 0 if already there. The display
    /// refresh that follows is the same as in Next.
    /// </summary>
    public void Previous()
    {
         aa.Play();
        // At index 0 the selection does not move, and the current bike is simply redrawn.
        if (bikeNo != 0)
        {
            bikeNo--;
        }
        for (int i = 0; i < PlayerBike.Length; i++)
        {
            if (i == bikeNo)
            {
                // A bike is treated as locked while its index is greater than its saved
                // "UnlockBike" value. For such a bike the purchase menu and its price are shown.
                if (bikeNo <= PlayerPrefs.GetInt("UnlockBike" + i))
                {
                    PlayerBike[i].SetActive(true);
                    bikePurchaseMenu.SetActive(false);
                }

                else
                {
                    PlayerBike[i].SetActive(true);
                    bikePurchaseMenu.SetActive(true);
                    bikePriceText.text = "$"+bikePrice[i].ToString();
                }
            }
            else
            {
                PlayerBike[i].SetActive(false);
            }
        }

        /// <summary>
        ///  this is for speed
        /// </summary>
        bike[bikeNo].speedUpgradeCount = PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo);
        // Reads the count reloaded just above, so the text reflects the saved level.
        SpeedUpgradeText.text = bike[bikeNo].speedUpgrade[bike[bikeNo].speedUpgradeCount].ToString();
   
         if (PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo) == 4)
        {
          speedUpgradeBtn.gameObject.SetActive(false);
          speedUpgragePriceText.text = "$" + bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount].ToString();
        }
        else
        {
            speedUpgradeBtn.gameObject.SetActive(true);
            speedUpgragePriceText.text = "$" + bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount + 1].ToString();
        }

        if (bike[bikeNo].speedUpgradeCount == 0)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
             speedUpgrageOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
         }
        else if (bike[bikeNo].speedUpgradeCount == 1)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].speedUpgradeCount >= 2)
        {
            speedUpgrageInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            speedUpgrageOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }


          /// <summary>
        ///  this is for hadling
        /// </summary>


        bike[bikeNo].handlingUpgradeCount = PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo);
        HandlingUpgradeText.text = bike[bikeNo].handlingUpgrade[bike[bikeNo].handlingUpgradeCount].ToString();
         // At 4 the button is hidden, and below 4 it is re-enabled, whatever the previous bike
         // left behind.
         if (PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo) == 4)
        {
            handlingUpgradeBtn.gameObject.SetActive(false);
            handlingUpgragePriceText.text = "$" + bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount].ToString();
        }
        else
        {
            handlingUpgradeBtn.gameObject.SetActive(true);
             handlingUpgragePriceText.text = "$" + bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount + 1].ToString();
         }
        if (bike[bikeNo].handlingUpgradeCount == 0)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].handlingUpgradeCount == 1)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].handlingUpgradeCount >= 2)
        {
            handlingUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            handlingUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        /// <summary>
        ///  this is for Fuel
        /// </summary>


         bike[bikeNo].fuelUpgradeCount = PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo);
         FuelUpgradeText.text = bike[bikeNo].fuelUpgrade[bike[bikeNo].fuelUpgradeCount].ToString();
        if (PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo) == 4)
        {
            fuelUpgradeBtn.gameObject.SetActive(false);
            fuelUpgradePriceText.text = "$" + bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount].ToString();
        }
        else
        {
            fuelUpgradeBtn.gameObject.SetActive(true);
            fuelUpgradePriceText.text = "$" + bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount + 1].ToString();
        }

         // Counts of 2 or more draw the bar at full scale.
         if (bike[bikeNo].fuelUpgradeCount == 0)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(0.66f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(0.33f, 1f, 1f);
        }
        else if (bike[bikeNo].fuelUpgradeCount == 1)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
        }
        else if (bike[bikeNo].fuelUpgradeCount >= 2)
        {
            fuelUpgradeInnerBG.transform.localScale = new Vector3(1f,1f,1f);
            fuelUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Buys one speed level for the selected bike. A locked bike is refused with "Bike Not
    /// Upgrade", and a bike is refused with "Not Enough Money" when "Money" is below
    /// speedUpgragePrice[count + 1]. Otherwise it charges that price, raises the saved count while
    /// it is below 4, stores the new stat under "Speed"+index and refreshes the label, price,
    /// button and bar. Example: at count 1 with 1000 money and a price[2] of 400, 600 remains, the
    /// count becomes 2 and the stat becomes speedUpgrade[2].
    /// </summary>
    public void UpgradeSpeed()
    {
         aa.Play();

        if (bikeNo <= PlayerPrefs.GetInt("UnlockBike" + bikeNo))
        {

            // The count is reloaded first, so the price index comes from the saved level rather
            // than from whatever the field last held.
            bike[bikeNo].speedUpgradeCount = PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo);
            if (PlayerPrefs.GetInt("Money") >= bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount + 1])
            {
                // Money is deducted before the count check below and is read back from PlayerPrefs
                // for the label.
                PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount + 1]);
                MoneyText.text = "$" + PlayerPrefs.GetInt("Money").ToString();

            if (PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo) < 4)
            {
                // The += raises the field and passes the new value to SetInt, so the field and
                // PlayerPrefs both hold the raised count.
                PlayerPrefs.SetInt("speedUpgradeCount" + bikeNo, bike[bikeNo].speedUpgradeCount += 1 );
            }
            
            // Re-reading makes the field equal the stored count even when the increment above was
            // skipped.
            bike[bikeNo].speedUpgradeCount = PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo);
            // Updating the stored stat now keeps "Speed"+index in step with the count without
            // waiting for Play.
            PlayerPrefs.SetInt("Speed"+bikeNo, bike[bikeNo].speedUpgrade[bike[bikeNo].speedUpgradeCount]);
            SpeedUpgradeText.text = bike[bikeNo].speedUpgrade[bike[bikeNo].speedUpgradeCount].ToString();
            
            // Reaching 4 hides the button and leaves the last price on the label. Below 4, the
            // price of the following level is shown.
            if (PlayerPrefs.GetInt("speedUpgradeCount" + bikeNo) == 4)
            {
                speedUpgradeBtn.gameObject.SetActive(false);
                speedUpgragePriceText.text = "$" + bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount].ToString();
            }
            else
            {

                speedUpgragePriceText.text = "$" + bike[bikeNo].speedUpgragePrice[bike[bikeNo].speedUpgradeCount + 1].ToString();
            }

            // After a purchase the count is at least 1, so only counts 1 and 2 change the bar, and
            // counts 3 and 4 leave it as it was.
            if (bike[bikeNo].speedUpgradeCount == 1)
            {
                speedUpgrageInnerBG.transform.localScale = new Vector3(1f, 1f, 1f);
                speedUpgrageOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
            }
            else if (bike[bikeNo].speedUpgradeCount == 2)
            {
                speedUpgrageInnerBG.transform.localScale = new Vector3(1f, 1f, 1f);
                speedUpgrageOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            }
            else{
            NotMoney.enabled = true;
            NotMoney.text = "Not Enough Money";
            StartCoroutine(Notmoney());
            }
        }
        else
        {
            NotMoney.enabled = true;
            // This text is used when the selected bike fails the unlock test.
            NotMoney.text = "Bike Not Upgrade";
            StartCoroutine(Notmoney());
        }
    }

    /// <summary>
    /// Same flow as UpgradeSpeed, but for handling, using "handlingUpgradeCount"+index,
    /// handlingUpgragePrice and the "Handling"+index stat.
    /// </summary>
    public void UpgradeHangling()
    {
         aa.Play();

        if (bikeNo <= PlayerPrefs.GetInt("UnlockBike" + bikeNo))
        {
            // The handling count is reloaded before it is used as a price index.
            bike[bikeNo].handlingUpgradeCount = PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo);
            if (PlayerPrefs.GetInt("Money") >= bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount + 1])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount + 1]);
                MoneyText.text = "$" + PlayerPrefs.GetInt("Money").ToString();
            if (PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo) < 4)
            {
                // The increment raises both the field and the saved count, and it is skipped once
                // the count reaches 4.
                PlayerPrefs.SetInt("handlingUpgradeCount" + bikeNo, bike[bikeNo].handlingUpgradeCount += 1 );
            }
            
            bike[bikeNo].handlingUpgradeCount = PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo);
            // The new handling value is stored at once, and Play writes the same key again before
            // loading the scene.
            PlayerPrefs.SetInt("Handling"+bikeNo, bike[bikeNo].handlingUpgrade[bike[bikeNo].handlingUpgradeCount]);
            HandlingUpgradeText.text = bike[bikeNo].handlingUpgrade[bike[bikeNo].handlingUpgradeCount].ToString();
            
            if (PlayerPrefs.GetInt("handlingUpgradeCount" + bikeNo) == 4)
            {
                handlingUpgradeBtn.gameObject.SetActive(false);
                handlingUpgragePriceText.text = "$" + bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount].ToString();
            }
            else
            {
                handlingUpgragePriceText.text = "$" + bike[bikeNo].handlingUpgragePrice[bike[bikeNo].handlingUpgradeCount + 1].ToString();
            }
            if (bike[bikeNo].handlingUpgradeCount == 1)
            {
                handlingUpgradeInnerBG.transform.localScale = new Vector3(1f, 1f, 1f);
                handlingUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
            }
            else if (bike[bikeNo].handlingUpgradeCount == 2)
            {
                handlingUpgradeInnerBG.transform.localScale = new Vector3(1f, 1f, 1f);
                handlingUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            }
            else
            {
                NotMoney.enabled = true;
                NotMoney.text = "Not Enough Money";
                StartCoroutine(Notmoney());
            }

        }
        else
        {
            NotMoney.enabled = true;
            NotMoney.text = "Bike Not Upgrade";
            StartCoroutine(Notmoney());
        }

    }


    /// <summary>
    /// Same flow as UpgradeSpeed, but for fuel, using "fuelUpgradeCount"+index, fuelUpgradePrice
    /// and the "Fuel"+index stat.
    /// </summary>
    public void UpgradeFuel()
    {
         aa.Play();
        if (bikeNo <= PlayerPrefs.GetInt("UnlockBike" + bikeNo))
        {
            bike[bikeNo].fuelUpgradeCount = PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo);
            // The next level's price is at index count + 1; at count 0 it is fuelUpgradePrice[1].
            if (PlayerPrefs.GetInt("Money") >= bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount + 1])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount + 1]);
                MoneyText.text = "$" + PlayerPrefs.GetInt("Money").ToString();
                if (PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo) < 4)
                {
                    // Raises the field and the saved fuel count together while the count is below
                    // 4.
                    PlayerPrefs.SetInt("fuelUpgradeCount" + bikeNo, bike[bikeNo].fuelUpgradeCount += 1);
                }

                bike[bikeNo].fuelUpgradeCount = PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo);
                PlayerPrefs.SetInt("Fuel"+bikeNo, bike[bikeNo].fuelUpgrade[bike[bikeNo].fuelUpgradeCount]);
                FuelUpgradeText.text = bike[bikeNo].fuelUpgrade[bike[bikeNo].fuelUpgradeCount].ToString();

                if (PlayerPrefs.GetInt("fuelUpgradeCount" + bikeNo) == 4)
                {
                    fuelUpgradeBtn.gameObject.SetActive(false);
                    fuelUpgradePriceText.text = "$" + bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount].ToString();
                }
                else
                {
                    fuelUpgradePriceText.text = "$" + bike[bikeNo].fuelUpgradePrice[bike[bikeNo].fuelUpgradeCount + 1].ToString();
                }

                // As with speed, only counts 1 and 2 change the fuel bar after a purchase.
                if (bike[bikeNo].fuelUpgradeCount == 1)
                {
                    fuelUpgradeInnerBG.transform.localScale = new Vector3(1f, 1f, 1f);
                    fuelUpgradeOuterBG.transform.localScale = new Vector3(0.66f, 1f, 1f);
                }
                else if (bike[bikeNo].fuelUpgradeCount == 2)
                {
                    fuelUpgradeInnerBG.transform.localScale = new Vector3(1f, 1f, 1f);
                    fuelUpgradeOuterBG.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            else
            {
                NotMoney.enabled = true;
                NotMoney.text = "Not Enough Money";
                StartCoroutine(Notmoney());
            }

        }
        else
        {
            NotMoney.enabled = true;
            NotMoney.text = "Bike Not Upgrade";
            StartCoroutine(Notmoney());
        }
    }
     /// <summary>
     /// Hides the message label 1.5 seconds after it starts. WaitForSeconds counts scaled time, so
     /// Time.timeScale affects the delay. Each refusal starts its own coroutine, so one started
     /// earlier can hide a newer message before that message has had its full 1.5 seconds.
     /// </summary>
     IEnumerator Notmoney()
    {
        yield return new WaitForSeconds(1.5f);
        NotMoney.enabled = false;
    }
    public void Exit()
    {
         aa.Play();
        // Application.Quit closes a built player and does nothing in the Unity editor.
        Application.Quit();
    }
}
