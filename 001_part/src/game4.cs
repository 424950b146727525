/*
 * A timed memory game drawn with OnGUI as an 18-cell grid: flipACard reveals up to two cells, and
 * checkCorrect compares them half a second later, clearing a match or covering a miss and removing
 * 1.5 seconds. The game is won once half of flipImg has been matched. Update runs the countdown
 * and the bar, and escape pauses until onResume adds the paused time back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game4 : MonoBehaviour {
	
	public GUISkin myGUI;
	public GameObject timeBack;
	public GameObject timeScale;
	
	private float oriTime = 50.3f;
	public float timePause;
	public float endtime;
	public float timePercen;
	/// <summary>
	/// Whole seconds left, set by Update and read by checkCorrect.
	/// </summary>
	public int theTime;

	public Texture2D[] flipImg;
	public Texture2D flipCover;
	public Texture2D flipEmpty;
	public Texture2D[] flipToShow;
	
	public int[] randomArray;
	
	public int pickCount;
	public int[] pickFlip;
	
	public bool[] canFlip;
	public int found;
	
	public AudioClip[] sound;
	
	public UILabel countdown;

	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	private float startTime;
	private bool playing;
	
	public GameObject adMobInter;
	
	public IEnumerator Start () {
		startTime = Time.time;
		
		canFlip = new bool[18];
		// OnGUI reads 18 cells, so flipImg needs 18 entries, and equal images must be the same
		// Texture2D object because checkCorrect compares them with ==.
		flipToShow = new Texture2D[flipImg.Length];
		randomArray = new int[flipImg.Length];
		
		for (int x=0; x<randomArray.Length; x++) {
			randomArray[x] = x;
			flipToShow[x] = flipCover;
			canFlip[x] = true;
		}
		
		RandomizeArray(randomArray);
		pickCount=0;
		pickFlip = new int[2];
		found = 0;
		
		endtime =  Time.time+oriTime;
		// playing stays false during this wait, so no cards are drawn and the timer label does not
		// update, though endtime is already running.
		yield return new WaitForSeconds(0.2f);
		timeBack.SetActive(true);
		timeScale.SetActive(true);
		
		playing = true;
	}
	
	public void OnGUI () {
		
		if (playing) {
			
			int w = Screen.width;
			int h = Screen.height;
			
			
			GUI.skin = myGUI;
			int rowTop = h/6;
			// E.g. on a 1920x1080 screen, cellSize is 257, rowStep 269, rowTop 180 and columnLeft
			// 189.
			int cellSize = (h*5/21);
			int rowStep = (int)(cellSize*1.05f);
			int columnLeft = (w-cellSize*6)/2;

		
			for (int x=0; x<18; x++) {
			
				// Cells 0-5, 6-11 and 12-17 form the three rows of six.
				if (x < 6) {
					if (GUI.Button (new Rect (columnLeft+x*cellSize, rowTop, cellSize, cellSize), flipToShow[x]))flipACard(x);
				} 
				else if (x > 5 && x<12) {
					if (GUI.Button (new Rect (columnLeft+(x-6)*cellSize, rowTop+rowStep , cellSize, cellSize), flipToShow[x]))flipACard(x);
				}
				else if (x > 11) {
					if (GUI.Button (new Rect (columnLeft+(x-12)*cellSize, rowTop+rowStep*2, cellSize, cellSize), flipToShow[x]))flipACard(x);
				}
				
			}
			
		}
	}
	
	
	public void flipACard (int up) {
		if (canFlip[up] && pickCount < 2) {
			pickFlip[pickCount] = up;
			// randomArray[up] picks which image this cell holds, so the shuffle sets the layout.
			flipToShow[up] = flipImg[randomArray[up]];
			canFlip[up] = false;
			
			// pickCount becomes 2 after the second flip and stays there until checkCorrect resets
			// it, blocking a third flip during the 0.5 second check.
			if (pickCount == 1) StartCoroutine(checkCorrect());
			pickCount ++;
		}
	}
	
	public IEnumerator checkCorrect () {
		yield return new WaitForSeconds(0.5f);
		
		if (flipImg[randomArray[pickFlip[0]]] == flipImg[randomArray[pickFlip[1]]]) {
			// Matched cells stay unflippable because canFlip is not restored.
			flipToShow[pickFlip[0]] = flipEmpty;
			flipToShow[pickFlip[1]] = flipEmpty;
			found ++;
			audio.clip = sound[0];
		} else {
			flipToShow[pickFlip[0]] = flipCover;
			flipToShow[pickFlip[1]] = flipCover;
			canFlip[pickFlip[0]] = true;
			canFlip[pickFlip[1]] = true;
			audio.clip = sound[1];
			
			// theTime is whole seconds, so this needs at least 2 left; e.g. 1.9 seconds gives
			// theTime 1 and loses.
			if (theTime > 1.5f) endtime -= 1.5f;
			else youLose();
			
		}
		audio.Play();
		
		pickCount = 0;
		
		// E.g. 18 images make 9 pairs to find.
		if (found >= flipImg.Length/2) {
			
			adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
			
			countdown.text = System.String.Empty;
			playing = false;
			timeBack.SetActive(false);
			timeScale.SetActive(false);
			
			eDialog.SetActive(true);
			int howlong = (int)(Time.time - startTime);
			eDialog.SendMessage("onCall",howlong);
			
		}
	}
	
	public void youLose () {
		
		adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
		
		countdown.text = System.String.Empty;
		playing = false;
		audio.clip = sound[2];
		audio.Play();
		timeBack.SetActive(false);
		timeScale.SetActive(false);
		
		lDialog.SetActive(true);

	}
	
	public void Update () {
		if (playing) {
			
			if (Time.time >= endtime) youLose();
			else {
				
				theTime = (int)(endtime - Time.time);
				countdown.text = theTime.ToString();
				
				float scaleX = (endtime - Time.time) / oriTime;
				float newScale = 4.8f*scaleX;
				Vector3 myScale = timeScale.transform.localScale;
				myScale.x = newScale;
				timeScale.transform.localScale = myScale;
				
				if (Input.GetKeyDown("escape")) onPause();
			}
		}
	}
	
	public void onPause () {
		pDialog.SetActive(true);
		playing = false;
		timePause = Time.time;
	}
	
	public void onResume (float resumeTime) {
		// E.g. pausing at 30 and resuming at 42 pushes endtime 12 seconds later.
		endtime += resumeTime - timePause;
		playing = true;
	}

	
	//randomize the array
	public void RandomizeArray (int[] arr) {
		for(int i = arr.Length - 1; i > 0; i--){
			int randomIndex = Random.Range(0,i + 1);
			int temp = arr[i];
			arr[i] = arr[randomIndex];
			arr[randomIndex] = temp;
		}
	}

}
