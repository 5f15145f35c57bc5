/*
 * Runs a level countdown and fails the level when it reaches zero. time counts down from timeamt
 * to decide failure, while the minutes:seconds display runs on its own counters starting from
 * minutes. On failure, levelfail shows the failed panel once, hides the controls and radar, and
 * schedules ads that slow time and then freeze it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScripts : MonoBehaviour {
	public Text timer;
	public float seconds, miliseconds,time;
	public float timeamt=80f;
	public float minutes=5f;
	public GameObject levelfailed,hidepauseBtn,hidescreenButtons,joystickScript;
	bool failedads;
	// Use this for initialization
	void Start () {
		failedads = false;
		time = timeamt;
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {

		if (time > 0) {
			time -= Time.deltaTime;
		} else {
			ButtonsScripts.timer = false;
			// This runs every frame after expiry, so the failedads flag in levelfail keeps the
			// failure handling to a single run.
			Invoke("levelfail",2f);
		}
		if(miliseconds <= 0)
		{
			if(seconds <= 0)
			{
				minutes--;
				seconds = 59;
			}
			else if(seconds >= 0)
			{
				seconds--;
			}
			miliseconds = 100;
		}
		miliseconds -= Time.deltaTime *100;

		// Values are not padded, so 4 minutes and 5 seconds shows as "4:5".
		timer.text = string.Format("{0}:{1}",minutes,seconds);

	}

	public void adscal3(){
		// Slowing time to 0.2 first lets the scaled 0.2 s Invoke fire before time_scale stops the
		// game entirely.
		Time.timeScale = 0.2f;
		Invoke ("time_scale",0.2f);
		AdsManager.Instance.showBanner();
		AdsManager.Instance.showNativeAds("large");
		AdsManager.Instance.showHeyzapUnityApplovin();
	}

	void time_scale(){
		Time.timeScale = 0;
	}
	public void levelfail(){
		if (!failedads) {
			failedads = true;
			levelfailed.SetActive (true);
			Invoke ("adscal3",0.1f);
			hidepauseBtn.SetActive (false);
			hidescreenButtons.SetActive (false);
			joystickScript.SetActive (false);
			GameObject.Find("LION").GetComponent<RadarSystem>().enabled = false;
		}
	}

}
