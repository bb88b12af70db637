/*
 * Drives a rocket's on-screen state each physics step from four flags. Awake reads a saved level,
 * and Start unlocks the rocket when that level is at least 1 and hides the money icon. Nothing
 * happens while locked; once unlocked, the flags decide whether the rocket moves up or down, which
 * icons show, and its depth.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketController : MonoBehaviour
{
	public bool rocketUnlocked;
	public bool rocketActivated;
	public bool rocketBroken;
	public bool rocketShowOff;
	
	public GameObject rocket;
	public GameObject moneyCounter;
	public GameObject moneyIcon;
	public GameObject smokeEffect;
	public GameObject shadowIcon;
	public GameObject fire;
	
	public int  rocketState;
	public int  secondsInFlight;
	public int  speedModifier = 1;
	public int moneyModifier = 1;
	public ulong rocketMoney;
	public int startPrice;
	public int rocketLevel;
	
	void Awake ()
	{
		// The key is the object's name plus "_level", so each rocket object keeps its own saved
		// level. Without a key, rocketLevel keeps its inspector value.
		if (PlayerPrefs.HasKey (this.gameObject.name + "_level"))
			rocketLevel = PlayerPrefs.GetInt (this.gameObject.name + "_level");
	}
	
	void Start ()
	{
		if (rocketLevel >= 1)
			rocketUnlocked = true;
		
		speedModifier = 1;
		moneyModifier = 1;
		
		moneyIcon.SetActive (false);
	}
	
	void FixedUpdate ()
	{
		if (rocketUnlocked) {

			// Flying moves the rocket up 0.2 local units per step. At the default 0.02 s fixed
			// timestep, that is 10 units per second.
			if (rocketActivated == true && rocketBroken == false && rocketShowOff == false) {
				rocket.transform.localPosition += new Vector3 (0, 0.2f, 0);
				if (fire.activeSelf == false)
					fire.SetActive (true);
			}
			
			// The rocket descends only when activated, broken and show-off are all true.
			if (rocketActivated == true && rocketBroken == true && rocketShowOff == true)
				rocket.transform.localPosition += new Vector3 (0, -0.2f, 0);

			if (rocketActivated == false && rocketBroken == true) {
				if (fire.activeSelf == true)
					fire.SetActive (false);
				if (moneyIcon.activeSelf == false) {
					moneyIcon.SetActive (true);
				}
				this.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y, 1f);
			}

			// The shadow icon shows only when the rocket is idle and unbroken; every other flag
			// combination hides it.
			if (rocketActivated == false && rocketBroken == false) {
				this.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y, -1f);
				if (shadowIcon.activeSelf == false)
					shadowIcon.SetActive (true);
			} else if (shadowIcon.activeSelf == true)
							shadowIcon.SetActive (false);
		}
	}
}
