/*
 * Drives one rocket's flight cycle together with its RocketController. After the planet launches
 * it, touching a wall starts a timed wait, after which the rocket turns upside down and counts as
 * broken; touching the planet again lands it. Fixing a landed rocket, by tapping it or the planet,
 * pays money into MoneyCounter, saves the balance and a QuitTime stamp later read by
 * OfflineReward, and resets the modifiers raised by bonuses picked up in flight. The tutorial
 * counter is stepped along this cycle, ending at 8.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RocketBehavior : MonoBehaviour {

    public GameObject planet;
    public GameObject rController;
    public GameObject flyingMoney;
    private RocketController curController;
    private Vector2 RocketCollider;
    private GameObject flyingMoneyInst;
    

    void Start()
    {
        curController = rController.GetComponent<RocketController>();
        // The original collider size is kept so FixRocket can put it back.
        RocketCollider = gameObject.GetComponent<BoxCollider2D>().size;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Wall" && curController.rocketActivated && !curController.rocketBroken)
        {
            curController.rocketShowOff = true;
            // The rocket is parented under walls while it waits; RocketDelay later moves it back
            // to world.
            rController.transform.parent = planet.GetComponent<PlanetBehavior>().walls.transform;
            StartCoroutine(RocketDelay());

        }

        if (other.gameObject.tag == "Planet" && curController.rocketActivated && curController.rocketBroken)
        {
            // Landing clears rocketActivated but leaves rocketBroken set, which is the state both
            // tap handlers need before they call FixRocket.
            curController.rocketActivated = false;
            rController.transform.parent = planet.transform;
            if(PlayerPrefs.GetInt("Tutorial") == 2)
            {
                PlayerPrefs.SetInt("Tutorial", 3);
            }
            if(PlayerPrefs.GetInt("Tutorial") == 5)
            {
                PlayerPrefs.SetInt("Tutorial", 6);
            }

        }

        if (other.gameObject.tag == "Bonus")
        {
            if (other.GetComponent<BonusBehavior>().moneyBonus)
            {
                // Money and time bonuses only raise their modifier to 2 and never lower a larger
                // value. A tool forces both modifiers to exactly 2 and adds one to both the static
                // and the saved tool count.
                if (curController.moneyModifier < 2)
                {
                    curController.moneyModifier = 2;
                }
                flyingMoneyInst = Instantiate(flyingMoney, gameObject.transform);
                flyingMoneyInst.transform.localPosition = new Vector3(0, 0, -3);
                // The floating label is created at the rocket, then moved under the planet's
                // parent with zero rotation, so it neither follows the rocket nor turns with the
                // planet.
                flyingMoneyInst.transform.parent = planet.transform.parent.transform;
                flyingMoneyInst.transform.eulerAngles = new Vector3(0, 0, 0);
                flyingMoneyInst.GetComponent<TextMesh>().color = new Color(1f, 0.6f, 0f, 1f);
                flyingMoneyInst.GetComponent<TextMesh>().text = "X2 Money";
            }
            if (other.GetComponent<BonusBehavior>().timeBonus)
            {
                if (curController.speedModifier < 2)
                {
                    curController.speedModifier = 2;
                }
                flyingMoneyInst = Instantiate(flyingMoney, gameObject.transform);
                flyingMoneyInst.transform.localPosition = new Vector3(0, 0, -3);
                flyingMoneyInst.transform.parent = planet.transform.parent.transform;
                flyingMoneyInst.transform.eulerAngles = new Vector3(0, 0, 0);
                flyingMoneyInst.GetComponent<TextMesh>().color = new Color(0.6f, 1f, 0f, 1f);
                // Shows half of secondsInFlight as the time saved.
                flyingMoneyInst.GetComponent<TextMesh>().text = "-" + (curController.secondsInFlight / 2).ToString() + " sec";
            }
            if (other.GetComponent<BonusBehavior>().tool)
            {
                curController.speedModifier = 2;
                curController.moneyModifier = 2;
                ToolsCounter.tools += 1;
                PlayerPrefs.SetInt("Tools", PlayerPrefs.GetInt("Tools") + 1);

                flyingMoneyInst = Instantiate(flyingMoney, gameObject.transform);
                flyingMoneyInst.transform.localPosition = new Vector3(0, 0, -3);
                flyingMoneyInst.transform.parent = planet.transform.parent.transform;
                flyingMoneyInst.transform.eulerAngles = new Vector3(0, 0, 0);
                flyingMoneyInst.GetComponent<TextMesh>().color = new Color(1f, 0.1f, 1f, 1f);
                flyingMoneyInst.GetComponent<TextMesh>().text = "X2 Money" + "\n" + "-" + (curController.secondsInFlight / 2).ToString() + " sec";

            }
            // pointActivated is cleared on the bonus's parent BonusPoint before the bonus object
            // is destroyed.
            other.gameObject.GetComponentInParent<BonusPoint>().pointActivated = false;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "UFO")
        {
            planet.GetComponent<PlanetBehavior>().ufoReward.SetActive(true);
            Destroy(other.gameObject);
        }
    }

    void OnMouseUp()
    {
        if (!curController.rocketActivated && curController.rocketBroken) FixRocket();
    }

    IEnumerator RocketDelay ()
    {
        // With secondsInFlight 10 and speedModifier 2 the wait is 5 seconds. Above 1 and up to 2
        // the wait is 1/speedModifier; otherwise it is zero.
        if(curController.secondsInFlight > 2)
            yield return new WaitForSeconds(curController.secondsInFlight / curController.speedModifier);
        else if (curController.secondsInFlight > 1)
            yield return new WaitForSeconds(1f / curController.speedModifier);
        else yield return new WaitForSeconds(0);
        curController.rocketBroken = true;
        // Broken rockets are flipped to 180 degrees and returned to world, where the planet
        // trigger lands them.
        gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, 180);
        rController.transform.parent = planet.GetComponent<PlanetBehavior>().world.transform;
    }

    IEnumerator LastTutorTime()
    {
        yield return new WaitForSeconds(0.01f);
        // Sets step 4 after a short delay rather than during FixRocket itself.
        PlayerPrefs.SetInt("Tutorial", 4);
    }

    public void FixRocket()
    {
        gameObject.GetComponent<BoxCollider2D>().size = RocketCollider;
        gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, 0);
        curController.rocketBroken = false;
        curController.rocketShowOff = false;
        rController.transform.localScale = new Vector3(1f, 1f, 1f);
        // Pays rocketMoney * level * moneyModifier, times a level bonus of level/10 + 1 in integer
        // steps: money 50, level 12 and modifier 2 give 1200 * 2 = 2400. At level 9 the bonus
        // factor is 1.
        ulong addMoney = (curController.rocketMoney * (ulong)curController.rocketLevel * (ulong)curController.moneyModifier) * ((ulong)curController.rocketLevel / 10 + 1);
        MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] += addMoney;
        curController.moneyModifier = 1;
        curController.speedModifier = 1;
        // The balance and time stamp are saved on every payout; the stamp is the QuitTime that
        // OfflineReward measures from.
        PlayerPrefs.SetFloat("Money" + SceneManager.GetActiveScene().buildIndex, MoneyCounter.money[SceneManager.GetActiveScene().buildIndex]);
        PlayerPrefs.SetString("QuitTime" + SceneManager.GetActiveScene().buildIndex, System.DateTime.Now.ToString());
        curController.moneyIcon.gameObject.SetActive(false);

        flyingMoneyInst = Instantiate(flyingMoney, gameObject.transform);
        flyingMoneyInst.transform.localPosition = new Vector3(0, 0, -3);
        flyingMoneyInst.transform.parent = planet.transform.parent.transform;
        flyingMoneyInst.transform.eulerAngles = new Vector3(0, 0, 0);
        flyingMoneyInst.GetComponent<TextMesh>().text = "+$" + MoneyCut.MoneyCutter(addMoney);

        if(PlayerPrefs.GetInt("Tutorial") == 3)
        {
            StartCoroutine(LastTutorTime());
        }

        // Step 6 becomes 7 at once and 8 three seconds later, and the completion event is logged
        // only as the counter leaves 6.
        if(PlayerPrefs.GetInt("Tutorial") == 6)
        {
            PlayerPrefs.SetInt("Tutorial", 7);
            StartCoroutine(FinalTutorialTimer());
            LogTutorialCompleteEvent();
        }


    }

    IEnumerator FinalTutorialTimer()
    {
        yield return new WaitForSeconds(3);
        PlayerPrefs.SetInt("Tutorial", 8);
    }

    public void LogTutorialCompleteEvent ()
    {
        Facebook.Unity.FB.LogAppEvent("TutorialComplete");
    }

}
