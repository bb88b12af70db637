/*
 * Drives the star upgrade button. RefreshStarButton reads the StarsSpawner's level, start price
 * and money to compute the next price and profit and fill in the labels, and Start calls it once
 * after caching the Button. Update keeps the button shown as locked until the RocketController on
 * lockObject passes level 0. After that it recolors the button each frame and enables or disables
 * it depending on whether MoneyCounter.money for the current scene covers curPrice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpgradeStarSettings : MonoBehaviour {
    
    public GameObject stars;
    public GameObject starIcon;
    public GameObject priceText;
    public GameObject profitText;
    public GameObject profitPref;
    public GameObject upgradeIcon;
    public GameObject levelPref;
    public GameObject levelText;
    public GameObject levelCircle;
    public GameObject backFade;
    public GameObject unlockText;
    public GameObject lockObject;

    public ulong curPrice;
    public ulong curProfit;
    int startPrice;
    int level;

    Button curButton;
    /// <summary>
    /// Latches to true once the lock rocket's level exceeds 0 and is never reset, so the locked
    /// branch stops running after that.
    /// </summary>
    bool isUnlocked = false;
   
	// Use this for initialization
	void Start () {
        curButton = gameObject.GetComponent<Button>();
        RefreshStarButton();
	}
	
	// Update is called once per frame
	void Update () {
        if (lockObject.GetComponent<RocketController>().rocketLevel > 0 && isUnlocked == false)
        {
            backFade.SetActive(false);
            unlockText.SetActive(false);
            isUnlocked = true;
        }



        // The locked state hides the level and profit groups, shows the fade and unlock text, and
        // greys the price and icons. It is reapplied every frame until the latch flips.
        if (isUnlocked == false)
        {
            levelPref.SetActive(false);
            profitPref.SetActive(false);
            backFade.SetActive(true);
            unlockText.SetActive(true);
            priceText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
            upgradeIcon.GetComponent<Image>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);

            starIcon.GetComponent<Image>().color = new Vector4(153f / 255f, 153f / 255f, 153f / 255f, 1f);
        }
        else
        {
            // Unlike the rocket button, these branches set active states and colors every frame
            // rather than only on change; only interactable and the profit group are guarded.
            if (MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] >= curPrice)
            {
                backFade.SetActive(false);

                if (curButton.interactable == false)
                {
                    curButton.interactable = true;
                }

                if (unlockText.activeSelf != false)
                {
                    unlockText.SetActive(false);
                }

                if (profitPref.activeSelf == false)
                {
                    profitPref.SetActive(true);
                }
                levelPref.SetActive(true);

                priceText.GetComponent<Text>().color = new Vector4(1f, 1f, 1f, 1f);
                upgradeIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);

                starIcon.GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);
            }
            else
            {
                if (curButton.interactable != false)
                {
                    curButton.interactable = false;
                }

                if (profitPref.activeSelf == false)
                {
                    profitPref.SetActive(true);
                }
                levelPref.SetActive(true);

                backFade.SetActive(true);
                // The unaffordable state keeps the fade but hides the unlock text, so an unlocked
                // but unaffordable button looks different from a locked one.
                unlockText.SetActive(false);

                priceText.GetComponent<Text>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);
                upgradeIcon.GetComponent<Image>().color = new Vector4(171f / 255f, 171f / 255f, 171f / 255f, 1f);

                starIcon.GetComponent<Image>().color = new Vector4(153f / 255f, 153f / 255f, 153f / 255f, 1f);
            }
        }
    }

    public void RefreshStarButton()
    {
        StarsSpawner thisStars = stars.GetComponent<StarsSpawner>();
        // Below level 10, price is startPrice × 1.3^level and profit is starMoney × level. From
        // level 10 up, both are multiplied by (level / 10) × 5 using integer division. Example:
        // starMoney 2 gives profit 18 at level 9 but 2 × 10 × 5 = 100 at level 10.
        if (thisStars.starLevel / 10 == 0)
        {
            curPrice = (ulong)(thisStars.startPrice * Mathf.Pow(1.3f, thisStars.starLevel));
            curProfit = (ulong)(thisStars.starMoney * thisStars.starLevel);
        }
        else
        {
            curPrice = (ulong)(thisStars.startPrice * Mathf.Pow(1.3f, thisStars.starLevel) * ((thisStars.starLevel / 10) * 5));
            curProfit = (ulong)(thisStars.starMoney * thisStars.starLevel * ((thisStars.starLevel / 10) * 5));
        }
        priceText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curPrice);
        profitText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curProfit);

        levelText.GetComponent<Text>().text = thisStars.starLevel.ToString();
        // Same tier-progress ring as the rocket button: level 10 resets the fill to 0.
        levelCircle.GetComponent<Image>().fillAmount = thisStars.starLevel % 10f / 10f;
        // Because Start calls this method, the animation also plays once when the scene starts.
        gameObject.GetComponent<Animation>().Play();
    }
}
