/*
 * Tops up a heart counter over time and shows it next to the gold total. While hearts are below 5,
 * each fixed step tries to start a countdown, but only one runs at a time. The countdown starts
 * from a saved timestamp, or from now if none is saved, and that timestamp is stored so it can be
 * resumed later. A coroutine restarts itself every second, showing the time left, until 1200
 * seconds pass. It then grants one heart per full 1200 seconds, capped at 5, clears the timestamp,
 * saves and allows the next cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.mivalia.user;
using UnityEngine;

public class CheckLive : MonoBehaviour
{
	public static DateTime time;

	public UILabel lbLive;
	public UILabel timeLabel;
	public UILabel coinLabel;
	/// <summary>
	/// Set false when a countdown starts and true only after hearts are granted, so repeated
	/// fixed-step calls never start a second coroutine.
	/// </summary>
	bool flag_call;
	// Use this for initialization
	void Start ()
	{
		flag_call = true;
		lbLive.text = string.Empty + DataGame.Instance.Heart.Amount;
		
	}
	
	void FixedUpdate ()
	{
		if (DataGame.Instance.Heart.Amount < 5) {
			_handlerAddLive ();
		} else {
			timeLabel.text = "FULL";
		}
		coinLabel.text = DataGame.Instance.Store.Gold.ToString ();
		if (Input.GetKeyDown (KeyCode.K)) {
			time = System.DateTime.Now;
			string strTime = time.ToString ();
			Debug.Log (strTime);

		}
	}
	void _handlerAddLive ()
	{
		if (flag_call) {
			flag_call = false;
			lbLive.text = string.Empty + DataGame.Instance.Heart.Amount;
			time = System.DateTime.Now;
			string strTime = time.ToString ();
			// A non-empty stored time means a countdown already began, so the elapsed time is
			// counted from it rather than from now.
			if (DataGame.Instance.Heart.Time != string.Empty) {				
				strTime = DataGame.Instance.Heart.Time;
				time = DateTime.Parse (strTime);
			} else {
				DataGame.Instance.Heart.Time = strTime;
				DataGame.Instance.SaveDataLocal ();
			}
			StartCoroutine (countTime (time));
		}
	}

	IEnumerator countTime (DateTime time)
	{
		double subTime = DateTime.Now.Subtract (time).TotalSeconds;
		if (subTime >= 1200) {						
			// The cast applies before the division: 2500 elapsed seconds gives 2500 / 1200 = 2
			// hearts, and with 4 hearts 4 + 2 exceeds 5, so the amount becomes 5.
			int lives = (int)subTime / 1200;
			Debug.Log (lives);
			DataGame.Instance.Heart.Amount =( DataGame.Instance.Heart.Amount + lives <= 5) ? DataGame.Instance.Heart.Amount + lives : 5;
			lbLive.text = string.Empty + DataGame.Instance.Heart.Amount;
			DataGame.Instance.Heart.Time = string.Empty;
			DataGame.Instance.SaveDataLocal ();
			flag_call = true;
		} else {
			showTime ((float)(1200 - subTime));
			yield return new WaitForSeconds (1);			
			StartCoroutine (countTime (time));
		}
	}

	void showTime (float sec_num)
	{
		string time = string.Empty;
		// For example, 754.5 seconds gives 0 hours, floor(754.5 / 60) = 12 minutes and (int)(754.5
		// - 720) = 34 seconds, shown as "12:34".
		int hours = (int)Mathf.Floor (sec_num / 3600);
		int minutes = (int)Mathf.Floor ((sec_num - hours * 3600) / 60);
		int seconds = (int)(sec_num - (hours * 3600) - (minutes * 60));
		
		string st = (hours > 0) ? ((hours < 10) ? "0" + hours : string.Empty + hours) + ":" : string.Empty + ((minutes < 10) ? "0" + minutes : string.Empty + minutes) + ':' + ((seconds < 10) ? "0" + seconds : string.Empty + seconds);
		
		timeLabel.text = st;
	}
}
