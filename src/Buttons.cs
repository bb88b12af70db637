/*
 * UI handlers for upgrading rockets and stars, opening and closing windows, and collecting offline
 * and UFO rewards, all against the money balance indexed by the active scene's build index. An
 * upgrade computes its price from the current level and goes through only when the balance covers
 * it. It then raises the level, saves the level and balance to PlayerPrefs and logs an app event
 * through the Facebook SDK. The button's settings component is refreshed afterwards whether or not
 * the purchase succeeded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
public class Buttons : MonoBehaviour
{
    public GameObject planet;
    public GameObject toolsSpawner;
    public GameObject buyEffect;

    public void UpgradeRocketPrefs(GameObject button)
    {

        GameObject rocket = (button.GetComponent<UpgradeButtonSettings>().rocket.gameObject);
        RocketController rocketControl = (button.GetComponent<UpgradeButtonSettings>().rocket.gameObject.GetComponent<RocketController>());
        ulong price;
        // Levels 0 to 9 cost startPrice times 1.3 to the power of the level; from level 10,
        // integer division adds a factor of 2.5 for each full ten levels.
        if (rocketControl.rocketLevel / 10 == 0)
        {
            price = (ulong)(rocketControl.startPrice * Mathf.Pow(1.3f, rocketControl.rocketLevel));
        }
        else
        {
            // Example: startPrice 100 at level 12 gives 100 × 1.3^12 × 2.5, about 5824 after
            // truncation to ulong.
            price = (ulong)(rocketControl.startPrice * Mathf.Pow(1.3f, rocketControl.rocketLevel) * ((rocketControl.rocketLevel / 10) * 2.5f));
      
        }
        if (price <= MoneyCounter.money[SceneManager.GetActiveScene().buildIndex])
        {
            Instantiate(buyEffect, (button.GetComponent<UpgradeButtonSettings>().rocket.gameObject.GetComponent<RocketController>().rocket.transform));
            rocketControl.rocketLevel += 1;
            // Reaching level 1 is the first purchase: it unlocks and shows the rocket and adds one
            // to this scene's Condition_..._2 counter.
            if (rocketControl.rocketLevel == 1)
            {
                rocketControl.rocketUnlocked = true;
                rocket.SetActive(true);
                PlayerPrefs.SetInt("Condition_" + SceneManager.GetActiveScene().buildIndex + "_2", PlayerPrefs.GetInt("Condition_" + SceneManager.GetActiveScene().buildIndex + "_2") + 1);
                if (rocket.name == "Rocket_1_1" && PlayerPrefs.GetInt("Tutorial") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial", 1);
                }
            }
            // The level and the new balance are written right after the change, so they persist
            // across runs.
            PlayerPrefs.SetInt(rocket.name + "_level", rocketControl.rocketLevel);
            MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] -= price;
            PlayerPrefs.SetFloat("Money" + SceneManager.GetActiveScene().buildIndex, MoneyCounter.money[SceneManager.GetActiveScene().buildIndex]);
            // Every successful rocket upgrade also asks ToolsSpawner to spawn a tool.
            toolsSpawner.GetComponent<ToolsSpawner>().SpawnTheTool();
            LogRocketsUpgradedEvent(SceneManager.GetActiveScene().buildIndex, rocket.name, 1);
        }
        button.GetComponent<UpgradeButtonSettings>().RefreshUpgradeButton();
    }

    public void UpgradeStars(GameObject button)
    {

        StarsSpawner starControl = (button.GetComponent<UpgradeStarSettings>().stars.gameObject.GetComponent<StarsSpawner>());
        ulong price;
        // Stars follow the same curve, but with a factor of 5 for each full ten levels instead of
        // 2.5.
        if (starControl.starLevel / 10 == 0)
            price = (ulong)(starControl.startPrice * Mathf.Pow(1.3f, starControl.starLevel));
        else
            price = (ulong)(starControl.startPrice * Mathf.Pow(1.3f, starControl.starLevel) * ((starControl.starLevel / 10) * 5));
        // Star upgrades also require the rocket referenced by lockObject to be unlocked.
        if (price <= MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] && button.GetComponent<UpgradeStarSettings>().lockObject.GetComponent<RocketController>().rocketUnlocked)
        {
            starControl.starLevel += 1;
            PlayerPrefs.SetInt("Stars_level", starControl.starLevel);
            MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] -= price;
            PlayerPrefs.SetFloat("Money" + SceneManager.GetActiveScene().buildIndex, MoneyCounter.money[SceneManager.GetActiveScene().buildIndex]);
            LogStarsUpgradedEvent(SceneManager.GetActiveScene().buildIndex, 1);
        }
        button.GetComponent<UpgradeStarSettings>().RefreshStarButton();
        Debug.Log("StarPrice " + price);
    }

    public void OpenWindow(GameObject window)
    {
        window.SetActive(true);
    }

    public void CloseWindow(GameObject window)
    {
        window.SetActive(false);
    }
    public void NextLevelButton(GameObject button)
    {
        button.GetComponent<NextLevel>().NextLevelButtonPressed();
    }

    public void CollectOfflineMoney(GameObject window)
    {
        // Reward collection changes only the in-memory balance; this method writes nothing to
        // PlayerPrefs.
        MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] += OfflineReward.offlineMoney;
        window.SetActive(false);
    }

    public void CollectUFOMoney(GameObject window)
    {
        // The UFO reward event is logged before the money is added.
        LogUfoRewardsEvent(SceneManager.GetActiveScene().buildIndex, 1);
        MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] += UfoReward.ufoMoney;
        window.SetActive(false);
    }
    public void LevelSwitchButton(GameObject button)
    {
        button.GetComponent<LevelButtonPrefs>().UpdateLevelButton();
    }

    /// <summary>
    /// Each logger sends a named app event with valToSum cast to float and the level number as a
    /// parameter; the callers here always pass 1.
    /// </summary>
    public void LogRocketsUpgradedEvent(int levelNumber, string rocketID, double valToSum)
    { 
        var parameters = new Dictionary<string, object>();
        parameters["LevelNumber"] = levelNumber;
        parameters["RocketID"] = rocketID;

        FB.LogAppEvent("RocketsUpgraded", (float)valToSum, parameters);
    }
    public void LogStarsUpgradedEvent(int levelNumber, double valToSum)
    {
        var parameters = new Dictionary<string, object>();
        parameters["LevelNumber"] = levelNumber;

        FB.LogAppEvent("StarsUpgraded", (float)valToSum, parameters);
    }

    public void LogUfoRewardsEvent(int levelNumber, double valToSum)
    {
        var parameters = new Dictionary<string, object>();
        parameters["LevelNumber"] = levelNumber;

        FB.LogAppEvent("UfoRewards", (float)valToSum, parameters);
    }
}
