/*
 * Moves its object forward by speed each frame while pause.isPause is false; a "train" trigger
 * ends the game 0.2 seconds later, and a "stop" trigger halts it and hides stophurdle.
 */
using UnityEngine;
using UnityEngine.UI;

public class trainmove : MonoBehaviour {
	public float speed;
	public GameObject gameover;
	public GameObject stophurdle;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!pause.isPause) {
			transform.Translate (Vector3.forward * speed);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "train")
		{
			print ("train");
            Invoke ("gameoverr", .2f);
			
		}

		if(col.gameObject.tag == "stop")
		{
			print ("stop");
			speed = 0;
			stophurdle.SetActive (false);
			Invoke ("speedup", 10f);

		}
        
    }

	public void gameoverr()
	{
        gameover.SetActive(true);
        Time.timeScale = 0;
		speed = 0;
        AdsManager.Instance.ShowInterstitial();
    }

	public void speedup()
	{
		// Resumes at a fixed 0.1, whatever the speed was before the stop.
		speed = 0.1f;
	}
}
