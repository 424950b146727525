/*
 * Drives a sequence of mini-game rounds. Each roundGames entry is activated in turn, timed against
 * the matching limitTime entry, and destroyed when it sends onCompleteSmall or onSmallWrong.
 * progress indexes both arrays, so limitTime needs an entry for every round, and playing gates the
 * timer. Finishing the last round shows eDialog, while a miss or timeout shows lDialog, and both
 * send showInterestial to admobFullscreen. Pausing goes through pDialog, which sends onResume
 * back.
 */
using UnityEngine;
using System.Collections;
public class game12_theControl : MonoBehaviour {
	public GameObject[] roundGames;
	private int progress=0; //current round
	private bool playing=false;// allow touch?
    public AudioClip[] sounds;//correct,wrong
	
	private float timeStart; //start-current round
	private float timePause; // current-time-pause
	private float timeEnd;  // end current round
	
	public GameObject scaleTime;  // change the bar 
	public GameObject tCount; // time count text
	public GameObject pDialog; //pause dialog
	public GameObject lDialog; // lose dialog
	public GameObject eDialog; //end dialog - you win
	
	public GameObject admobFullscreen;
	
	/// <summary>
	/// Seconds allowed per round, indexed by progress. A value of 0 marks an untimed round, which
	/// hides tCount, never times out and cannot be paused with Escape.
	/// </summary>
	private float[] limitTime={
		7f,6f,6f,6f,6f,15f,8f,5f,5f,
        5f,5f,10f,25f,0f,40f,6f,6f,6f,6f,
        6f,6f,35f,6f,12f,7f,6f,6f,6f,6f,
        10f,35f,6f,5f,5f,5f,5f,12f,8f,6f,
        8f,6f,0f,7f,6f,7f,6f,6f,30f,20f,
        0f
	};

    void Start() {
        StartCoroutine(nextRoundActive());
    }

	void  Update (){
		if(playing && limitTime[progress] >0 ){ //0>>r>>inf
		   float secondLeft = timeEnd - Time.time;
		   // Shrinks the bar from full width 1.5 toward 0. With a 6 second limit and 3 seconds
		   // left, the x scale is 0.75.
		   float tScale = secondLeft/limitTime[progress] * 1.5f;
		   scaleTime.transform.localScale = new Vector3(tScale,1.5f,0);
		   if(secondLeft >0 && Input.GetKeyDown(KeyCode.Escape)){
				onPause();
			}
			if(secondLeft <=0){
				// onSmallWrong clears playing, so a timeout is reported only once.
				onSmallWrong();
			}
			
		}
	}
	
	
	void onCompleteSmall(){
		Debug.Log("Comlpete SMALL");
		playing =false;
		Destroy(roundGames[progress]);
		progress++; //for next round
		scaleTime.transform.localScale = new Vector3(1.5f,1.5f,0); //reset Timming
		scaleTime.SetActive(true);
		if(progress >= roundGames.Length){// reach the end of round
			Debug.Log("Comlpete ALL");
			eDialog.SetActive(true); // An yes, You win
			admobFullscreen.SendMessage("showInterestial");
		}else{
			audio.clip = sounds[0];
			audio.Play();
			StartCoroutine(nextRoundActive());
			
		}
	}

    IEnumerator nextRoundActive()
    {
        // playing stays false during this one-second gap, so Update never reads the previous
        // round's timeEnd.
        yield return new WaitForSeconds(1.0f);
        roundGames[progress].SetActive(true);
        timeStart = Time.time;
        if (limitTime[progress] > 0)
        {
            timeEnd = timeStart + limitTime[progress];
            tCount.SetActive(true);
        }
        else
        {
            timeEnd = 0;
            tCount.SetActive(false);
        }
        scaleTime.transform.localScale = new Vector3(1.5f, 1.5f, 0); //reset Timming
        playing = true;
    }

    void onSmallWrong()
    {
        Debug.Log("WRONG SMALL");
        playing = false;
        audio.clip = sounds[1];
        audio.Play();
        Destroy(roundGames[progress]);
        admobFullscreen.SendMessage("showInterestial");
        lDialog.SetActive(true);
    }
	
	void onPause(){
		playing = false;
		roundGames[progress].SetActive(false);
		timePause = Time.time;
		pDialog.SetActive(true);
		pDialog.SendMessage("pauseTheGame");
	}
	
	void onResume(float rstime){
		playing = true;
		roundGames[progress].SetActive(true);
		if(limitTime[progress] > 0){
		   // Moves the deadline forward by the time spent paused, so pausing at 10s and resuming
		   // at 14s adds 4 seconds.
		   timeEnd = timeEnd + rstime - timePause;
		}
		
	}

}
