/*
 * Runs the pause menu and level progression of a gameplay scene. In scene index 2, Start shows the
 * level object matching the saved "level" PlayerPrefs value and marks that level "clear"; next2
 * later reads those marks to advance "level" and raise "lock". Pausing, by Escape in Update or by
 * showPasuepanel, drops Time.timeScale to a tiny value, pauses AudioListener and swaps the pause
 * button for the panel; resumeButton or a second Escape undoes it. The static isPause flag is
 * shared with other scripts, such as trainmove, which stops moving while it is set.
 */
using UnityEngine;
using UnityEngine.UI;


public class pause : MonoBehaviour
{
    /// <summary>
    /// Level roots, one per saved level number 1 to 15; Start activates only the one matching
    /// "level" and deactivates the lower-numbered ones.
    /// </summary>
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;   
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;
    public GameObject level11;
    public GameObject level12;
    public GameObject level13;
    public GameObject level14;
    public GameObject level15;
    /// <summary>
    /// Deactivated by Start only when the saved level is 10; otherwise it is left as placed in the
    /// scene.
    /// </summary>
    public GameObject hurdles;
    /// <summary>
    /// Shown while paused; pauseButton is its counterpart, shown only while running, and each pause
    /// or resume path toggles both together.
    /// </summary>
    public GameObject pausepanel;
    public GameObject pauseButton;
    /// <summary>
    /// Activated just before a scene load in restartButton and next2.
    /// </summary>
    public GameObject loading;



    /// <summary>
    /// Static, so it is shared by every instance and by other scripts, and it keeps its value
    /// across scene loads; Start resets it to false.
    /// </summary>
    public static bool isPause;
    /// <summary>
    /// Time.timeScale and AudioListener.pause are global and outlive a scene load, so a scene
    /// entered after a pause or after game over (trainmove sets timeScale to 0) would otherwise
    /// start frozen or silent.
    /// </summary>
    void Awake()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
      
    }

    void Start()
    {
        // isPause may still be true from a scene that was left while paused.
        isPause = false;
        pauseButton.SetActive(true);
  
		// Only scene build index 2 carries level objects. The saved "level" is read anew for each
		// test, but nothing here writes it, so at most one block runs; a missing key reads as 1,
		// and a value outside 1 to 15 activates nothing.
		if (Application.loadedLevel == 2) {
			// Each block hides the levels below n, shows level n and stores "leveln" as "clear",
			// which next2 requires before advancing past n. For example, "level" 4 hides level1 to
			// level3, shows level4 and writes "level4".
			if (PlayerPrefs.GetInt ("level", 1) == 1) {
				level1.SetActive (true);
				PlayerPrefs.SetString ("level1", "clear");
			}
			if (PlayerPrefs.GetInt ("level", 1) == 2) {
				level1.SetActive (false);
				level2.SetActive (true);
				PlayerPrefs.SetString ("level2", "clear");
			}
			if (PlayerPrefs.GetInt ("level", 1) == 3) {
				level1.SetActive (false);
				level2.SetActive (false);
				level3.SetActive (true);
				PlayerPrefs.SetString ("level3", "clear");
			}
			if (PlayerPrefs.GetInt ("level", 1) == 4) {
				level1.SetActive (false);
				level2.SetActive (false);
				level3.SetActive (false);
				level4.SetActive (true);
				PlayerPrefs.SetString ("level4", "clear");
			}
			if (PlayerPrefs.GetInt ("level", 1) == 5) {
				level1.SetActive (false);
				level2.SetActive (false);
				level3.SetActive (false);
				level4.SetActive (false);
				level5.SetActive (true);
				PlayerPrefs.SetString ("level5", "clear");
			}
			if (PlayerPrefs.GetInt ("level", 1) == 6) {
				level1.SetActive (false);
				level2.SetActive (false);
				level3.SetActive (false);
				level4.SetActive (false);
				level5.SetActive (false);
				level6.SetActive (true);
                PlayerPrefs.SetString("level6", "clear");
			}
            if (PlayerPrefs.GetInt("level", 1) == 7)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(true);
                PlayerPrefs.SetString("level7", "clear");
            } 
            if (PlayerPrefs.GetInt("level", 1) == 8)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(true);
                PlayerPrefs.SetString("level8", "clear");
            } 
            if (PlayerPrefs.GetInt("level", 1) == 9)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(true);
                PlayerPrefs.SetString("level9", "clear");
            }
            if (PlayerPrefs.GetInt("level", 1) == 10)
            {
                // Level 10 is the only level that also hides hurdles.
                hurdles.SetActive(false);
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(true);
                PlayerPrefs.SetString("level10", "clear");
            }
            if (PlayerPrefs.GetInt("level", 1) == 11)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                level11.SetActive(true);
                PlayerPrefs.SetString("level11", "clear");
            }
            if (PlayerPrefs.GetInt("level", 1) == 12)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                level11.SetActive(false);
                level12.SetActive(true);
                PlayerPrefs.SetString("level12", "clear");
            }
            if (PlayerPrefs.GetInt("level", 1) == 13)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                level11.SetActive(false);
                level12.SetActive(false);
                level13.SetActive(true);
                PlayerPrefs.SetString("level13", "clear");
            }
                        if (PlayerPrefs.GetInt("level", 1) == 14)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                level11.SetActive(false);
                level12.SetActive(false);
                level13.SetActive(false);
                level14.SetActive(true);
                PlayerPrefs.SetString("level14", "clear");
            }
                        if (PlayerPrefs.GetInt("level", 1) == 15)
            {
                level1.SetActive(false);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                level9.SetActive(false);
                level10.SetActive(false);
                level11.SetActive(false);
                level12.SetActive(false);
                level13.SetActive(false);
                level14.SetActive(false);
                level15.SetActive(true);
                PlayerPrefs.SetString("level15", "clear");
            }
		}
    }

    // Update is called once per frame
    void Update()
    {
        // Escape toggles, so after any pause, including one from showPasuepanel, the next press
        // resumes.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPause = !isPause;
            if (isPause)
            {
                // A tiny positive scale rather than 0, so scaled time still advances, only
                // negligibly; resumeButton and the else branch restore 1.
                Time.timeScale = .000000000001f;
                print("pausepaneladescape");

				AudioListener.pause = true;

				pausepanel.SetActive(true);

                pauseButton.SetActive(false);
                print("ad");
                // An interstitial is requested on each Escape pause; resuming requests none.
                AdsManager.Instance.ShowInterstitial();
            }
            else if (!isPause)
            {
                AudioListener.pause = false; // unmute the audio
                Time.timeScale = 1; // start game
				pausepanel.SetActive(false);
				pauseButton.SetActive(true);
            }
        }
    }
	public void horon()
	{
	}
	public void instructionpanel()
	{
	}
	public void instructionok()
	{
	}

	/// <summary>
	/// Button path to the same paused state as Escape, setting isPause last; unlike the Escape path
	/// it requests the interstitial before pausing audio, and it uses a slightly larger tiny
	/// timeScale.
	/// </summary>
	public void showPasuepanel()
	{
        Time.timeScale = .0000000001f;
		AdsManager.Instance.ShowInterstitial();
		print("pausepanelad");
		AudioListener.pause = true;
		pauseButton.SetActive(false);

		pausepanel.SetActive(true);
		isPause = true;
	}

    /// <summary>
    /// Restores normal time and audio before reloading the current scene, because both settings
    /// survive the load; isPause is cleared by the reloaded scene's Start rather than here.
    /// </summary>
    public void restartButton()
    {
        Time.timeScale = 1;
		loading.SetActive (true);
        AudioListener.pause = false;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Undoes both pause paths: it restores timeScale 1, unpauses audio, swaps the panel back for
    /// the pause button and clears isPause so the next Escape pauses again.
    /// </summary>
    public void resumeButton()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
		pausepanel.SetActive(false);
        pauseButton.SetActive(true);
        // Clearing isPause also lets trainmove resume moving on its next Update.
        isPause = false;
    }

    /// <summary>
    /// Only audio is unpaused here; Time.timeScale is left as it was when the menu scene loads.
    /// </summary>
    public void manuButton()
    {
        AudioListener.pause = false;
		Application.LoadLevel ("mainmenu");
    }

	/// <summary>
	/// Requests the "tortezo" scene and, in the same call, advances the saved progress. A branch
	/// fires only when "level" is n (2 to 14) and Start has marked "leveln" clear: it sets "level"
	/// to n+1 and "lock" to the larger of its value and n+1. Level 1 is tested last and needs no
	/// clear mark. With "level" 15, or with an unmarked level, nothing is written.
	/// </summary>
	public void next2()
	{
		print ("next");
		loading.SetActive (true);
        // Loading is requested before progress is written; the writes below still run in this same
        // call.
        Application.LoadLevel ("tortezo");
        // A missing "level" reads as 1, as in Start.
        if (PlayerPrefs.GetInt("level")==2&&PlayerPrefs.GetString("level2") == "clear")
        {
            PlayerPrefs.SetInt("level", 3);   
            // Worked case: "level" 2 with "level2" clear and "lock" 5 keeps lock at 5; a missing
            // "lock" reads as 0 and becomes 3.
            if (PlayerPrefs.GetInt("lock") > 3)
            {
                // Rewrites the stored value unchanged, so next2 never lowers "lock" below a level
                // already reached.
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            } else
            {
                PlayerPrefs.SetInt("lock",3);
            }
        } else if (PlayerPrefs.GetInt("level") == 3 && PlayerPrefs.GetString("level3") == "clear")
        { 
            PlayerPrefs.SetInt("level", 4);
            if (PlayerPrefs.GetInt("lock") > 4)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 4);
            }
        } else if (PlayerPrefs.GetInt("level") == 4 && PlayerPrefs.GetString("level4") == "clear")
        { 
            PlayerPrefs.SetInt("level", 5);
            if (PlayerPrefs.GetInt("lock") > 5)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 5);
            }
        } else if (PlayerPrefs.GetInt("level") == 5 && PlayerPrefs.GetString("level5") == "clear")
        {
            PlayerPrefs.SetInt("level", 6);
            if (PlayerPrefs.GetInt("lock") > 6)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 6);
            }
        } else if (PlayerPrefs.GetInt("level") == 6 && PlayerPrefs.GetString("level6") == "clear")
        {
            PlayerPrefs.SetInt("level", 7);
            if (PlayerPrefs.GetInt("lock") > 7)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 7);
            }
        } else if (PlayerPrefs.GetInt("level") == 7 && PlayerPrefs.GetString("level7") == "clear")
        {
            PlayerPrefs.SetInt("level", 8);
            if (PlayerPrefs.GetInt("lock") > 8)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 8);
            }
        } else if (PlayerPrefs.GetInt("level") == 8 && PlayerPrefs.GetString("level8") == "clear")
        {
            PlayerPrefs.SetInt("level", 9);
            if (PlayerPrefs.GetInt("lock") > 9)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 9);
            }
        } else if (PlayerPrefs.GetInt("level") == 9 && PlayerPrefs.GetString("level9") == "clear")
        {
            PlayerPrefs.SetInt("level", 10);
            if (PlayerPrefs.GetInt("lock") > 10)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 10);
            }
        } else if (PlayerPrefs.GetInt("level") == 10 && PlayerPrefs.GetString("level10") == "clear")
        {
            PlayerPrefs.SetInt("level", 11);
            if (PlayerPrefs.GetInt("lock") > 11)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 11);
            }
        } else if (PlayerPrefs.GetInt("level") == 11 && PlayerPrefs.GetString("level11") == "clear")
        {
            PlayerPrefs.SetInt("level", 12);
            if (PlayerPrefs.GetInt("lock") > 12)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 12);
            }
        } else if (PlayerPrefs.GetInt("level") == 12 && PlayerPrefs.GetString("level12") == "clear")
        {
            PlayerPrefs.SetInt("level", 13);
            if (PlayerPrefs.GetInt("lock") > 13)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 13);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 13 && PlayerPrefs.GetString("level13") == "clear")
        {
            PlayerPrefs.SetInt("level", 14);
            if (PlayerPrefs.GetInt("lock") > 14)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 14);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 14 && PlayerPrefs.GetString("level14") == "clear")
        {
            PlayerPrefs.SetInt("level", 15);
            if (PlayerPrefs.GetInt("lock") > 15)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 15);
            }
        }
        else if (PlayerPrefs.GetInt("level", 1) == 1)
        { 
            // Unlike the earlier tests, this one reads a missing "level" as 1, so a fresh save
            // advances to 2 and "lock" becomes at least 2.
            PlayerPrefs.SetInt("level", 2);
            if (PlayerPrefs.GetInt("lock") > 1)
            {
                PlayerPrefs.SetInt("lock", PlayerPrefs.GetInt("lock"));
            }
            else
            {
                PlayerPrefs.SetInt("lock", 2);
            }
        }
	}


	/// <summary>
	/// Opens the fixed page with Application.OpenURL, which hands it to the platform's browser or
	/// app.
	/// </summary>
	public void OpenFacebookPage()
	{
		Application.OpenURL ("https://social.example/example-studio");
	}
}
