/*
 * Regenerates lives, one every 900 seconds, up to a cap of 5. The count is saved under "hps" and
 * the regeneration anchor time under "OldTime", both in PlayerPrefs. Each frame it also resets the
 * daily video limit when the day changes, adds the lives earned since the anchor, and shows the
 * count and a countdown on the labels.
 */
using UnityEngine;
using System;

public class Timer : MonoBehaviour {
	DateTime oldDay;

	public static int hp;

	public GameObject heart_text;
	public GameObject time_text;

	public GameObject labelTime;
	// Use this for initialization
	void Start () {
		hp = PlayerPrefs.GetInt ("hps");
		oldDay = getTimeLife ();
	}

	/// <summary>
	/// If no anchor has been saved yet, it falls back to the current time without storing it.
	/// </summary>
	DateTime getTimeLife(){
		string time = PlayerPrefs.GetString ("OldTime", "null");
		if (time.CompareTo ("null") == 0) {
			return DateTime.Now;
		} else {
			return DateTime.Parse(time);
		}
	}
	
	void setTimeLife (DateTime newTime){
		PlayerPrefs.SetString ("OldTime", newTime.ToString ());
	}
	
	/// <summary>
	/// On first use it stores yesterday's date, so the daily reset in Update fires on that same
	/// frame.
	/// </summary>
	DateTime getOldWatchVideo(){
		string date = PlayerPrefs.GetString ("oldDayWatchVideo", "null");
		if (date.CompareTo ("null") == 0) {
			PlayerPrefs.SetString ("oldDayWatchVideo", DateTime.Now.Date.AddDays (-1).ToString ());
			return DateTime.Now.Date.AddDays (-1);
		} else {
			return DateTime.Parse (date);
		}
	}

	// Update is called once per frame
	void Update () {
		oldDay = getTimeLife ();
		DateTime time = DateTime.Now;
		// A result of 1 means today's date is later than the stored one.
		if (DateTime.Compare (time.Date, getOldWatchVideo().Date) == 1) {
			Debug.Log("pass today ");
			PlayerPrefs.SetInt("checklimitvideo", 0);
			PlayerPrefs.SetString("oldDayWatchVideo", DateTime.Now.ToString());
			PlayerPrefs.Save();
		}

		// At full lives the countdown shows "FULL" and no time is added up.
		if (hp == 5) {
			time_text.transform.GetComponent<UILabel> ().text = "FULL";
			heart_text.transform.GetComponent<UILabel> ().text = hp.ToString ();
			return;
		}
		
		int timeCheck = 0;
		// Elapsed seconds over any number of midnights. For example, 23:50 to 00:05 the next day
		// gives 300 + 86400 - 85800 = 900.
		if (DateTime.Compare (time.Date, oldDay.Date) == 1) {
			timeCheck = time.Hour * 3600 + time.Minute * 60 + time.Second + 
				(time.Date - oldDay.Date).Days * 24 * 3600 - (oldDay.Hour * 3600 + oldDay.Minute * 60 + oldDay.Second);
		} else {
			timeCheck = time.Hour * 3600 + time.Minute * 60 + time.Second -
				oldDay.Hour * 3600 - oldDay.Minute * 60 - oldDay.Second;
						
		}
		// The anchor moves forward only by whole 900-second steps. For example, 2000 seconds gives
		// 2 lives, moves the anchor 1800 seconds, and carries 200 seconds over.
		if (timeCheck >= 900) {
			int countHp = timeCheck / 900;
			DateTime newDay = oldDay.AddSeconds(countHp * 900);
			setTimeLife (newDay);
			oldDay = getTimeLife ();
			// When the cap is reached, the anchor is reset to now, dropping any leftover seconds.
			if (hp + countHp < 5) {
				hp += countHp;
			} else {
				hp = 5;
				setTimeLife (time);
			}
			PlayerPrefs.SetInt("hps", hp);
		}
		// Seconds left until the next life. With 2000 elapsed, 900 - 200 gives 700, shown as
		// "11:40".
		int countTime = 900 - timeCheck % 900;
		
		heart_text.transform.GetComponent<UILabel> ().text = hp.ToString ();
		time_text.transform.GetComponent<UILabel> ().text = (countTime / 60).ToString () + ":" + (countTime % 60).ToString ("00");
		
		labelTime.transform.GetComponent<UILabel> ().text = (countTime / 60).ToString () + ":" + (countTime % 60).ToString ("00");
	}
}
