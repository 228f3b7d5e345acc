/*
 * Runs one shooting level. Start reads the saved level to set the clip of the gun named M24_Gun
 * and the time limit. Each frame, Update counts the time down, counts objects tagged "a" as
 * bottles left, reads the clip, and shows all three in UI text. An empty clip or expired time
 * queues gameover, while clearing every bottle in time cancels that and queues levelcomplete
 * instead. Both end methods freeze Time.timeScale and show an interstitial, and levelcomplete also
 * saves level and unlock progress to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamecontrol : MonoBehaviour
{
	public Text mytime;
	public Text bottlecount;
	public Text bulletcount;
	/// <summary>
	/// Update overwrites both counts every frame, so values set in the Inspector are replaced.
	/// </summary>
	public int bottlenum;
	public int bulletnum;
	public GameObject gameoverr;
	public GameObject gamecomplete;
	/// <summary>
	/// Seconds left; Update lowers it by scaled frame time and lets it go below zero.
	/// </summary>
	public float fixtime = 30.0f;

	/// <summary>
	/// Sets clip and time per level. The saved "level" reads 1 when unset, as in pause.Start, and any
	/// level outside 1 to 15 keeps Clip and fixtime as they were.
	/// </summary>
	void Start ()
	{
		if (PlayerPrefs.GetInt ("level", 1) == 1) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 8;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 13;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 3) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 22;
			fixtime = 70.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 4) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 11;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 5) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 8;
			fixtime = 30.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 6) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 8;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 7) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 11;
			fixtime = 50.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 8) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 12;
			fixtime = 50.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 9) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 10;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 10) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 6;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 11) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 15;
			fixtime = 70.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 12) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 6;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 13) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 9;
			fixtime = 55.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 14) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 10;
			fixtime = 40.0f;

		}
		if (PlayerPrefs.GetInt ("level") == 15) {
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip = 7;
			fixtime = 20.0f;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

		// While paused, the countdown and its display freeze, but the bottle and bullet checks
		// below still run every frame.
		if (!pause.isPause) 
		{
			// Time.deltaTime is scaled, so once an end method sets timeScale to 0 the countdown
			// stops too.
			fixtime -= Time.deltaTime;
			// The cast truncates toward zero: 29.7 shows 29, and -0.4 still shows 0.
			mytime.text = ((int)fixtime).ToString();

			if (fixtime <= 0.0f) {
				// This is queued again on every unpaused frame while the time stays at or below
				// zero.
				Invoke ("gameover", 0.2f);
			}
		}

		// Every active object tagged "a" counts as a remaining bottle.
		bottlenum = GameObject.FindGameObjectsWithTag ("a").Length;
		bottlecount.text = bottlenum.ToString ();

		// Requiring fixtime >= 0 means clearing the last bottle after time ran out is no win; at
		// exactly 0 this branch still runs and cancels the loss queued above.
		if (bottlenum == 0 && fixtime >= 0.0f) {
			// A loss queued while the last bottle was still breaking, or by an empty clip, is dropped.
			CancelInvoke ("gameover");
			Invoke ("levelcomplete", 0.2f);
		}

		// The clip is read back from the gun each frame, so the display follows any change Gun
		// makes to it.
		bulletnum = GameObject.Find ("M24_Gun").GetComponent<Gun> ().Clip;
		bulletcount.text = bulletnum.ToString ();

		// This check comes after the cancel above, so a zero clip queues gameover again in that
		// same frame.
		if (bulletnum == 0) {
			Invoke ("gameover", 0.2f);
		}

	
	}

	public void gameover ()
	{
		gameoverr.SetActive (true);
		// With timeScale at 0, the countdown stops and delayed Invoke calls still pending are not
		// run.
		Time.timeScale = 0.0f;
		AdsManager.Instance.ShowInterstitial ();

	}
	public void levelcomplete ()
	{
		Time.timeScale = 0.0f;
		AdsManager.Instance.ShowInterstitial ();
		gamecomplete.SetActive (true);
		// For a saved level N from 2 to 14, the level advances to N+1 only when the string key
		// "levelN" reads "clear", and "lock" becomes N+1 unless it already exceeds that. Example:
		// clearing level 4 with lock 3 saves level 5 and lock 5, while a lock of 9 stays 9.
		if (PlayerPrefs.GetInt ("level") == 2 && PlayerPrefs.GetString ("level2") == "clear") {

			PlayerPrefs.SetInt ("level", 3);
			if (PlayerPrefs.GetInt ("lock") > 3) {
				// Writing back the same value keeps lock, so unlock progress never drops when an
				// earlier level is replayed.
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 3);
			}

		} else if (PlayerPrefs.GetInt ("level") == 3 && PlayerPrefs.GetString ("level3") == "clear") {
			PlayerPrefs.SetInt ("level", 4);
			if (PlayerPrefs.GetInt ("lock") > 4) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 4);
			}
		} else if (PlayerPrefs.GetInt ("level") == 4 && PlayerPrefs.GetString ("level4") == "clear") {
			PlayerPrefs.SetInt ("level", 5);
			if (PlayerPrefs.GetInt ("lock") > 5) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 5);
			}
		} else if (PlayerPrefs.GetInt ("level") == 5 && PlayerPrefs.GetString ("level5") == "clear") {
			PlayerPrefs.SetInt ("level", 6);
			if (PlayerPrefs.GetInt ("lock") > 6) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 6);
			}
		} else if (PlayerPrefs.GetInt ("level") == 6 && PlayerPrefs.GetString ("level6") == "clear") {
			PlayerPrefs.SetInt ("level", 7);
			if (PlayerPrefs.GetInt ("lock") > 7) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 7);
			}
		} else if (PlayerPrefs.GetInt ("level") == 7 && PlayerPrefs.GetString ("level7") == "clear") {
			PlayerPrefs.SetInt ("level", 8);
			if (PlayerPrefs.GetInt ("lock") > 8) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 8);
			}
		} else if (PlayerPrefs.GetInt ("level") == 8 && PlayerPrefs.GetString ("level8") == "clear") {
			PlayerPrefs.SetInt ("level", 9);
			if (PlayerPrefs.GetInt ("lock") > 9) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 9);
			}
		} else if (PlayerPrefs.GetInt ("level") == 9 && PlayerPrefs.GetString ("level9") == "clear") {
			PlayerPrefs.SetInt ("level", 10);
			if (PlayerPrefs.GetInt ("lock") > 10) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 10);
			}
		} else if (PlayerPrefs.GetInt ("level") == 10 && PlayerPrefs.GetString ("level10") == "clear") {
			PlayerPrefs.SetInt ("level", 11);
			if (PlayerPrefs.GetInt ("lock") > 11) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 11);
			}
		} else if (PlayerPrefs.GetInt ("level") == 11 && PlayerPrefs.GetString ("level11") == "clear") {
			PlayerPrefs.SetInt ("level", 12);
			if (PlayerPrefs.GetInt ("lock") > 12) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 12);
			}
		} else if (PlayerPrefs.GetInt ("level") == 12 && PlayerPrefs.GetString ("level12") == "clear") {
			PlayerPrefs.SetInt ("level", 13);
			if (PlayerPrefs.GetInt ("lock") > 13) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 13);
			}
		} else if (PlayerPrefs.GetInt ("level") == 13 && PlayerPrefs.GetString ("level13") == "clear") {
			PlayerPrefs.SetInt ("level", 14);
			if (PlayerPrefs.GetInt ("lock") > 14) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 14);
			}
		} else if (PlayerPrefs.GetInt ("level") == 14 && PlayerPrefs.GetString ("level14") == "clear") {
			PlayerPrefs.SetInt ("level", 15);
			if (PlayerPrefs.GetInt ("lock") > 15) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 15);
			}
		} else if (PlayerPrefs.GetInt ("level", 1) == 1) {
			PlayerPrefs.SetInt ("level", 2);
			// Here lock is kept when above 1, so a lock of 0 or 1 becomes 2 and a lock of 2 or
			// more is left alone.
			if (PlayerPrefs.GetInt ("lock") > 1) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 2);
			}
		}
			

	}

}
