/*
 * Drives the main menu: the sound toggle, the help panel, the level-selection panel, the quit
 * dialog and the level launch buttons. Three flags record which panel is open. Button handlers set
 * them, and Update reads them so the Escape key closes the topmost panel or toggles the quit
 * dialog. Each frame, Update also hides padlock overlays for levels up to the saved "lock"
 * progress value. Every level button shows the loading overlay, loads the same gameplay scene and
 * stores the chosen level number in PlayerPrefs under "level".
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour {

       
	public GameObject quitdialog, helpdialog,StartButton,soundOn,soundOff,morebtn,HelpButton,levelselection,loading;
	/// <summary>
	/// Padlock overlays for levels 2 to 15, since level 1 has none; each one is hidden by the
	/// matching levelcheck method.
	/// </summary>
	public GameObject lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9,lock10,lock11,lock12,lock13,lock14,lock15;

	/// <summary>
	/// Panel flags kept in step with the panels' active state; Update's Escape branch picks what to
	/// close from them, checking the quit path first, then help, then level selection.
	/// </summary>
	bool islevelselection;
	bool isQuit;
	bool ishelp;

    public AudioClip bubbleClick;
    void Start()
    {
        
        isQuit = false;
        ishelp = false;
        islevelselection = false;
        soundOn.SetActive(true);
        
    }
    /// <summary>
    /// Pressed while the on icon is shown: mutes globally through AudioListener.volume, saves
    /// "off", then swaps to the off icon.
    /// </summary>
    public void soundOnButtonMethod()
    {
        PlayerPrefs.SetString("isVolume", "off");
        AudioListener.volume = 0;
        soundOn.SetActive(false);
        soundOff.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(bubbleClick);
    }
    /// <summary>
    /// Reverse of the method above; volume is restored before PlayOneShot, so this click is played
    /// at full volume.
    /// </summary>
    public void soundOffButtonMethod()
    {
        PlayerPrefs.SetString("isVolume", "on");
        AudioListener.volume = 1;
        GetComponent<AudioSource>().PlayOneShot(bubbleClick);
        soundOn.SetActive(true);
        soundOff.SetActive(false);
    }

	/// <summary>
	/// Runs every frame: first refreshes the padlocks, then handles Escape. Input.GetKeyDown is
	/// true only on the frame the key goes down, so one press changes one panel.
	/// </summary>
	void Update () {

		//lock
		
		if (PlayerPrefs.GetInt ("lock") <= 15) {
			// PlayerPrefs.GetInt returns 0 when "lock" was never saved, so no padlock is hidden.
			// With lock = 4, lock2 to lock4 are hidden while lock5 to lock15 keep their state;
			// nothing here shows a padlock again.
			levelcheck2 ();
			levelcheck3 ();
			levelcheck4 ();
			levelcheck5 ();
			levelcheck6 ();
			levelcheck7 ();
			levelcheck8 ();
			levelcheck9 ();
			levelcheck10 ();
			levelcheck11 ();
			levelcheck12 ();
			levelcheck13 ();
			levelcheck14 ();
			levelcheck15 ();
		}

		//quit
		
		if ((Input.GetKeyDown(KeyCode.Escape))) {
			// The quit dialog toggles only when no other panel is open. Opening it hides the main
			// buttons and requests an interstitial ad. Closing it shows them again and picks the
			// sound icon from the current volume, so the icon matches what the sound buttons last
			// set.
			if(!ishelp && !islevelselection) {
				isQuit = !isQuit;
				if (isQuit) {
					quitdialog.SetActive(true);
					StartButton.gameObject.SetActive(false);
                    soundOn.gameObject.SetActive(false);
                    soundOff.gameObject.SetActive(false);
                    morebtn.gameObject.SetActive(false);
                    HelpButton.gameObject.SetActive(false);
					AdsManager.Instance.ShowInterstitial ();

					
				} else {
					quitdialog.SetActive(false);
					isQuit = false;
					StartButton.gameObject.SetActive(true);
                    soundOn.gameObject.SetActive(AudioListener.volume > 0);
                    soundOff.gameObject.SetActive(AudioListener.volume == 0);
                    morebtn.gameObject.SetActive(true);
                    HelpButton.gameObject.SetActive(true);
				}
			}
			
			else if(ishelp)
			{
				
				// Opening help leaves the main buttons visible, so closing it restores nothing
				// else.
				ishelp = !ishelp;
				helpdialog.SetActive(false);
				
				GetComponent<AudioSource>().PlayOneShot(bubbleClick);
				
			}
			else if(islevelselection)
			{
				
				// Restores the main buttons the same way as closing the quit dialog.
				islevelselection = !islevelselection;
				levelselection.SetActive(false);
				
				GetComponent<AudioSource>().PlayOneShot(bubbleClick);
				StartButton.gameObject.SetActive(true);
                soundOn.gameObject.SetActive(AudioListener.volume > 0);
                soundOff.gameObject.SetActive(AudioListener.volume == 0);
                morebtn.gameObject.SetActive(true);
                HelpButton.gameObject.SetActive(true);
			}
			
		}
	}

	/// <summary>
	/// Close button of the help panel; it has the same effect as Escape while help is open.
	/// </summary>
	public void closebtnsetting()
	{
		
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		helpdialog.SetActive(false);
		ishelp = false;
	}
	/// <summary>
	/// Opens level selection without the click sound; lvlselect below does the same with the click.
	/// </summary>
	public void start()
	{
		islevelselection = true;
		levelselection.SetActive(true);
	}
	public void lvlselect()
	{
		
		islevelselection = true;
		levelselection.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	/// <summary>
	/// PlayLevel1 stores 1, and each playN stores N + 1, so play1 stores 2 and play14 stores 15.
	/// Time.timeScale carries across scene loads, so resetting it to 1 keeps the loaded scene from
	/// starting paused or slowed.
	/// </summary>
	public void PlayLevel1()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",1);
		
		Time.timeScale = 1.0f;
	}

	public void play1()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",2);
		
		Time.timeScale = 1.0f;
	}

	public void play2()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",3);
		
		Time.timeScale = 1.0f;
	}
	
	public void play3()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",4);
		
		Time.timeScale = 1.0f;
	}
	
	public void play4()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",5);
		
		Time.timeScale = 1.0f;
	}
	
	public void play5()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",6);
		
		Time.timeScale = 1.0f;
		
		// Only this level button plays the click.
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		
	}
	public void play6()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",7);
		
		Time.timeScale = 1.0f;
	}
	
	public void play7()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",8);
		
		Time.timeScale = 1.0f;
	}
	public void play8()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",9);
		
		Time.timeScale = 1.0f;
	}
	public void play9()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",10);
		
		Time.timeScale = 1.0f;
	}
	public void play10()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",11);
		
		Time.timeScale = 1.0f;
	}public void play11()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",12);
		
		Time.timeScale = 1.0f;
	}public void play12()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",13);
		
		Time.timeScale = 1.0f;
	}public void play13()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",14);
		
		Time.timeScale = 1.0f;
	}public void play14()
	{
		loading.SetActive (true);
		Application.LoadLevel ("tortezo");
		PlayerPrefs.SetInt("level",15);
		
		Time.timeScale = 1.0f;
	}
	/// <summary>
	/// Opens an external store link, then plays the click.
	/// </summary>
	public void moregames()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		
	}
	
	/// <summary>
	/// Opens the quit dialog like Escape does, but without the interstitial request; setting isQuit
	/// makes the next Escape close it.
	/// </summary>
	public void ShowExitDialog()
	{
		isQuit = true;
		quitdialog.SetActive(true);
		StartButton.gameObject.SetActive(false);
        soundOn.gameObject.SetActive(false);
        soundOff.gameObject.SetActive(false);
        morebtn.gameObject.SetActive(false);
        HelpButton.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Shows the quit dialog but leaves the main buttons visible.
	/// </summary>
	public void showquit()
	{
		isQuit = true;
		quitdialog.SetActive ( true );
	}
	
	public void QuitGame()
	{
	
		Application.Quit();
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	/// <summary>
	/// Same restore as the Escape close path, plus the click.
	/// </summary>
	public void CancelQuit()
	{
		quitdialog.SetActive(false);
		isQuit = false;
		StartButton.gameObject.SetActive(true);
        morebtn.gameObject.SetActive(true);
        HelpButton.gameObject.SetActive(true);
        soundOn.gameObject.SetActive(AudioListener.volume > 0);
        soundOff.gameObject.SetActive(AudioListener.volume == 0);
        GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	/// <summary>
	/// Setting ishelp makes Escape close help before anything else; also requests an interstitial
	/// ad.
	/// </summary>
	public void showhelp()
	{
		ishelp = true;
		helpdialog.SetActive ( true );
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);

		AdsManager.Instance.ShowInterstitial ();
	}

	
	/// <summary>
	/// Reloads the menu scene, which runs Start again and clears all three panel flags.
	/// </summary>
	public void ReturnToMenu()
	{
		helpdialog.SetActive(false);
		Application.LoadLevel("mainmenu");
	}
	
	
	/// <summary>
	/// Each levelcheckN hides lockN once the saved progress is at least N; for example, lock = 9
	/// hides lock9 but not lock10.
	/// </summary>
	void levelcheck2()
	{
		if (PlayerPrefs.GetInt ("lock") >= 2) {
			lock2.SetActive (false);		
		}
	}
	
	
	void levelcheck3()
	{
		if (PlayerPrefs.GetInt ("lock") >= 3) {
			lock3.SetActive (false);
		}
	}


	void levelcheck4()
	{
		if (PlayerPrefs.GetInt ("lock") >= 4) {
			lock4.SetActive (false);
		}
	}


	void levelcheck5()
	{
		if (PlayerPrefs.GetInt ("lock") >= 5) {
			lock5.SetActive (false);
		}
	}


	void levelcheck6()
	{
		if (PlayerPrefs.GetInt ("lock") >= 6) {
			lock6.SetActive (false);
		}
	}


	void levelcheck7()
	{
		if (PlayerPrefs.GetInt ("lock") >= 7) {
			lock7.SetActive (false);
		}
	}


	void levelcheck8()
	{
		if (PlayerPrefs.GetInt ("lock") >= 8) {
			lock8.SetActive (false);	
		}
	}


	void levelcheck9()
	{
		if (PlayerPrefs.GetInt ("lock") >= 9) {
			lock9.SetActive (false);
		}
	}


	void levelcheck10()
	{
		if (PlayerPrefs.GetInt ("lock") >= 10) {
			lock10.SetActive (false);
		}
	}


	void levelcheck11()
	{
		if (PlayerPrefs.GetInt ("lock") >= 11) {
			lock11.SetActive (false);
		}
	}


	void levelcheck12()
	{
		if (PlayerPrefs.GetInt ("lock") >= 12) {
			lock12.SetActive (false);
		}
	}


	void levelcheck13()
	{
		if (PlayerPrefs.GetInt ("lock") >= 13) {
			lock13.SetActive (false);
		}
	}


	void levelcheck14()
	{
		if (PlayerPrefs.GetInt ("lock") >= 14) {
			lock14.SetActive (false);
		}
	}


	void levelcheck15()
	{
		if (PlayerPrefs.GetInt ("lock") >= 15) {
			lock15.SetActive (false);
		}
	}


	
	public void nextlevel5()
	{
	}

}
