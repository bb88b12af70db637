/*
 * Works out money earned while the game was closed, from the time since the level's saved
 * QuitTime<index> stamp and the unlocked rockets' earning rates. It hides its panel when the gap
 * is under ten minutes or the sum is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class OfflineReward : MonoBehaviour {

    public GameObject rocketList;
    private GameObject[] curRockets;
    public TimeSpan ts;
    private int timeModifier;
    public int maxTime;
    public static ulong offlineMoney = 0;
    public GameObject moneyText;
    public ulong decreaseMoney;

    void Start () {
        curRockets = rocketList.GetComponent<PlanetBehavior>().rockets;
        offlineMoney = 0;

        if (PlayerPrefs.HasKey("QuitTime" + SceneManager.GetActiveScene().buildIndex))
        {
            ts = (System.DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("QuitTime" + SceneManager.GetActiveScene().buildIndex)));
            Debug.Log(ts.Hours + " " + ts.Minutes + " " + ts.Seconds + " ");
        }
        else
        {
            // With no saved stamp the span is zero, which the ten-minute check below treats as too
            // short.
            ts = System.DateTime.Now - System.DateTime.Now;
        }

        if (ts.Days == 0 && ts.Hours == 0 && ts.Minutes < 10)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            // Elapsed seconds are capped at maxTime, so a long absence pays no more than maxTime
            // seconds.
            timeModifier = ts.Seconds + ts.Minutes * 60 + ts.Hours * 60 * 60 + ts.Days * 60 * 60 * 24;

            if (timeModifier > maxTime) timeModifier = maxTime;


            for (int i = 0; i < curRockets.Length; i++)
            {
                if (curRockets[i].GetComponent<RocketController>().rocketUnlocked)
                {
                    // Integer arithmetic runs left to right and truncates at each division: money
                    // 100, level 2, 5 seconds in flight, decreaseMoney 4 and 600 seconds give
                    // 200/5 = 40, 40/4 = 10, 10*600 = 6000. A zero secondsInFlight or
                    // decreaseMoney throws.
                    offlineMoney += (curRockets[i].GetComponent<RocketController>().rocketMoney * (ulong)curRockets[i].GetComponent<RocketController>().rocketLevel) / (ulong)curRockets[i].GetComponent<RocketController>().secondsInFlight / decreaseMoney * (ulong)timeModifier;
                }
            }


        }

        if (offlineMoney == 0)
        {
            this.gameObject.SetActive(false);
        }

        moneyText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(offlineMoney);
    }
	
	
	void Update () {
		
	}

    
}
