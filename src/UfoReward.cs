/*
 * When enabled, works out the UFO reward from the rockets listed on rocketList's PlanetBehavior,
 * puts it in the static ufoMoney, and shows it formatted as "$" text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UfoReward : MonoBehaviour
{
    public GameObject rocketList;
    GameObject[] curRockets;

    public int timeModifier;
    public static ulong ufoMoney;
    public GameObject moneyText;

    void OnEnable()
    {
        curRockets = rocketList.GetComponent<PlanetBehavior>().rockets;

        // The total is reset on each enable, so it always reflects the rockets' current unlock
        // state and levels.
        ufoMoney = 0;
        for (int i = 0; i < curRockets.Length; i++)
        {
            if (curRockets[i].GetComponent<RocketController>().rocketUnlocked)
            {
                // For each unlocked rocket this adds (rocketMoney × rocketLevel) / secondsInFlight
                // × timeModifier, with the whole-number division done first. For example, 10 × 3 =
                // 30, 30 / 4 = 7, and 7 × 60 = 420. secondsInFlight must be nonzero.
                ufoMoney += (ulong)((long)curRockets[i].GetComponent<RocketController>().rocketMoney * curRockets[i].GetComponent<RocketController>().rocketLevel) / (ulong)curRockets[i].GetComponent<RocketController>().secondsInFlight * (ulong)timeModifier;
            }
        }

        moneyText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(ufoMoney);
    }
}
