/*
 * Drives the upgrade button for one rocket. It reads the rocket's RocketController level, start
 * price, money and flight time, derives the next upgrade price and the displayed profit, and
 * writes them into the linked text and image objects. Start and RefreshUpgradeButton run the same
 * computation, and the refresh also plays the button's Animation. Update polls the current scene's
 * money every frame and toggles the button's interactable state, greying the price, seconds and
 * icons when the price is not covered.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpgradeButtonSettings : MonoBehaviour {
    
    public GameObject rocket;
    public GameObject rocketIcon;
    public GameObject priceText;
    public GameObject profitText;
    public GameObject profitPref;
    public GameObject upgradeIcon;
    public GameObject backFade;
    public GameObject levelText;
    public GameObject levelCircle;
    public GameObject levelElement;
    public GameObject secondsText;

    /// <summary>
    /// Price of the next upgrade; it is recalculated only in Start and RefreshUpgradeButton, while
    /// Update compares money against it every frame.
    /// </summary>
    public ulong curPrice;
    public ulong curProfit;
    int startPrice;
    int level;

    /// <summary>
    /// Cached in Start; Update reads and writes its interactable flag.
    /// </summary>
    Button curButton;
   
	// Use this for initialization
	void Start () {
        curButton = gameObject.GetComponent<Button>();
        // Integer division: levels 0–9 give 0, so the price is just startPrice × 1.3^level with no
        // tier multiplier.
        if(rocket.GetComponent<RocketController>().rocketLevel / 10 == 0)
        {
            curPrice = (ulong)(rocket.GetComponent<RocketController>().startPrice * Mathf.Pow(1.3f, rocket.GetComponent<RocketController>().rocketLevel));
        }
        else
        {
            // From level 10 up, the price is also multiplied by (level / 10) × 2.5, where level /
            // 10 is computed in integers first. Example: startPrice 100 at level 10 gives 100 ×
            // 1.3^10 ≈ 1378.6, times 2.5 ≈ 3446 after the ulong cast truncates; level 20 uses a
            // factor of 5.
            curPrice = (ulong)(rocket.GetComponent<RocketController>().startPrice * Mathf.Pow(1.3f, rocket.GetComponent<RocketController>().rocketLevel) * ((rocket.GetComponent<RocketController>().rocketLevel / 10) * 2.5f));
        }
       
        priceText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curPrice);
        // Profit is rocketMoney × level × (level / 10 + 1). For example, rocketMoney 5 at level 12
        // gives 5 × 12 × 2 = 120, and at level 0 it is 0.
        curProfit = rocket.GetComponent<RocketController>().rocketMoney * (ulong)(rocket.GetComponent<RocketController>().rocketLevel) * (ulong)(rocket.GetComponent<RocketController>().rocketLevel / 10 + 1);


          // Level 0 hides the level badge and shows a green "Unlock" label instead of a profit
          // amount.
          if (rocket.GetComponent<RocketController>().rocketLevel == 0)
            {
                levelElement.SetActive(false);
                profitText.GetComponent<Text>().color = new Vector4(36f / 255f, 100f / 255f, 0f, 1f);
                profitText.GetComponent<Text>().text = "Unlock";
            }

            else
            {
                profitPref.SetActive(true);
                profitText.GetComponent<Text>().color = new Vector4(0f, 0f, 0f, 1f);
                profitText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curProfit);
                levelElement.SetActive(true);
            }
        

        // Start checks affordability against the float stored in PlayerPrefs under "Money" plus
        // the scene build index, truncated to ulong. Update uses MoneyCounter.money for the same
        // scene instead.
        if (curPrice <= (ulong)PlayerPrefs.GetFloat("Money" + SceneManager.GetActiveScene().buildIndex))
        {
            backFade.SetActive(false);
            priceText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
            secondsText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
            upgradeIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);

            rocketIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);
        }
        else
        {
            // Unaffordable style shows the fade overlay and greys the text and upgrade icon to
            // 171/255, with the rocket icon slightly darker at 153/255.
            backFade.SetActive(true);
            priceText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
            secondsText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
            upgradeIcon.GetComponent<Image>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);

            rocketIcon.GetComponent<Image>().color = new Vector4(153f / 255f, 153f / 255f, 153f / 255f, 1f);
        }

        secondsText.GetComponent<Text>().text = rocket.GetComponent<RocketController>().secondsInFlight.ToString() + "s";
        levelText.GetComponent<Text>().text = rocket.GetComponent<RocketController>().rocketLevel.ToString();
        // The ring shows progress within the current ten-level tier: level 23 gives 3 / 10 = 0.3,
        // and any multiple of 10 shows an empty ring.
        levelCircle.GetComponent<Image>().fillAmount = rocket.GetComponent<RocketController>().rocketLevel % 10f / 10f;
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame but restyles only on a transition: the inner interactable checks mean
        // the fade and colors are rewritten only when affordability flips.
        if (MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] >= curPrice)
        {
            if (curButton.interactable == false)
            {
                curButton.interactable = true;

                backFade.SetActive(false);
                priceText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
                secondsText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
                upgradeIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);

                rocketIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            if (curButton.interactable == true)
            {
                curButton.interactable = false;

                backFade.SetActive(true);
                priceText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
                secondsText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
                upgradeIcon.GetComponent<Image>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);

                rocketIcon.GetComponent<Image>().color = new Vector4(153f / 255f, 153f / 255f, 153f / 255f, 1f);
            }
        }
	}

    /// <summary>
    /// Recomputes price, profit and every label exactly as Start does, then plays this object's
    /// Animation, so the object needs an Animation component or the last call throws.
    /// </summary>
    public void RefreshUpgradeButton()
    {
        if (rocket.GetComponent<RocketController>().rocketLevel / 10 == 0)
        {
            curPrice = (ulong)(rocket.GetComponent<RocketController>().startPrice * Mathf.Pow(1.3f, rocket.GetComponent<RocketController>().rocketLevel));
        }
        else
        {
            curPrice = (ulong)(rocket.GetComponent<RocketController>().startPrice * Mathf.Pow(1.3f, rocket.GetComponent<RocketController>().rocketLevel) * ((rocket.GetComponent<RocketController>().rocketLevel / 10) * 2.5f));
        }

        priceText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curPrice);
        curProfit = rocket.GetComponent<RocketController>().rocketMoney * (ulong)(rocket.GetComponent<RocketController>().rocketLevel) * (ulong)(rocket.GetComponent<RocketController>().rocketLevel / 10 + 1);


        if (rocket.GetComponent<RocketController>().rocketLevel == 0)
        {
            levelElement.SetActive(false);
            profitText.GetComponent<Text>().color = new Vector4(36f / 255f, 100f / 255f, 0f, 1f);
            profitText.GetComponent<Text>().text = "Unlock";
        }

        else
        {
            profitPref.SetActive(true);
            profitText.GetComponent<Text>().color = new Vector4(0f, 0f, 0f, 1f);
            profitText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curProfit);
            levelElement.SetActive(true);
        }


        // Like Start, this affordability check reads the PlayerPrefs value, and it does not touch
        // interactable; Update changes that flag on a later frame if affordability differs from
        // it.
        if (curPrice <= (ulong)PlayerPrefs.GetFloat("Money" + SceneManager.GetActiveScene().buildIndex))
        {
            backFade.SetActive(false);
            priceText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
            secondsText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
            upgradeIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);

            rocketIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);
        }
        else
        {
            backFade.SetActive(true);
            priceText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
            secondsText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
            upgradeIcon.GetComponent<Image>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);

            rocketIcon.GetComponent<Image>().color = new Vector4(153f / 255f, 153f / 255f, 153f / 255f, 1f);
        }

        secondsText.GetComponent<Text>().text = rocket.GetComponent<RocketController>().secondsInFlight.ToString() + "s";
        levelText.GetComponent<Text>().text = rocket.GetComponent<RocketController>().rocketLevel.ToString();
        levelCircle.GetComponent<Image>().fillAmount = rocket.GetComponent<RocketController>().rocketLevel % 10f / 10f;
        // Plays the default clip of the Animation attached to this button.
        gameObject.GetComponent<Animation>().Play();
    }
}
