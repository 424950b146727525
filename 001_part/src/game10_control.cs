/*
 * A song quiz. Each round plays a clip for the next song in shuffled order and shows four title
 * options, one of them right, with 3.2 seconds to answer. Update grows a time bar and calls
 * youLose when time runs out. onAnswer moves to the next round, wins after ten right answers, or
 * loses. Escape stores pauseTime and hides everything, and onResume pushes endTime forward by the
 * paused span so the remaining time is kept.
 */
using UnityEngine;
using System.Collections;

public class game10_control : MonoBehaviour {

	/// <summary>
	/// Index i names the clip songs[i], so both arrays must line up.
	/// </summary>
	private string[] songName = new string[] {
		"Overdose", "MAMA", "Growl", "3.6.5", "XOXO", "Baby Don't Cry", "Black Pearl",
		"Dont Go", "Heart Attack", "Let Out The Beast", "Lucky", "Miracles In December",
		"My Lady", "My Turn To Cry", "History", "The First Snow", "Wolf", "Love Love Love",
		"The Star"
	};
	public AudioClip[] songs;
	
	private float roundTime = 3.2f;
	
	/// <summary>
	/// Right answers so far, and the position in randomArray of the current song; with 19 songs it
	/// stays in range, since ten right answers end the game.
	/// </summary>
	private int count;
	public int[] opt;
	public int theCorrect;
	public int[] randomArray;
	
	public AudioClip[] sound;
	
	public float endTime;
	private float startTime;
	
	public float pauseTime;
	
	public GameObject countScale;
	
	public bool playing;
	
	public GameObject[] quizGroup;
	public UILabel[] uiLab;
	
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	
	public GameObject adMobInter;
	
	public IEnumerator Start () {
		startTime = Time.time;
		randomArray = new int[songName.Length];
		Debug.Log(songName.Length);
		
		for(var i=0; i<songName.Length; i++) {
			randomArray[i] = i;
		}
		RandomizeArray(randomArray);
		
		yield return new WaitForSeconds (0.3f);
		// Start Game
		
		StartCoroutine(makeQuestion());
	}
	
	public IEnumerator makeQuestion() {
		theCorrect = randomArray[count];

		opt = new int[4];
		opt[0] = theCorrect;
		
		// For 19 songs this holds the indices 0 to 17.
		var shortArray = new int[songName.Length - 1];
		for(var i=0; i<shortArray.Length; i++) {
			shortArray[i] = i;
		}
		// Every song but the correct one: the last song takes the correct one's slot, so the wrong
		// options repeat none.
		if (theCorrect < shortArray.Length) shortArray[theCorrect] = shortArray.Length;
		
		RandomizeArray(shortArray);
		// The first three entries of the shuffled list give three distinct wrong titles.
		opt[1] = shortArray[0];
		opt[2] = shortArray[1];
		opt[3] = shortArray[2];
		
		// Shuffles the options so the right title is not always in the first slot.
		RandomizeArray(opt);
		
		yield return new WaitForSeconds (0.3f);
		// Call Question
		
		for(var i=0; i<opt.Length; i++)
			uiLab[i].text = songName[opt[i]];
		
		audio.clip = songs[theCorrect];
		audio.Play();
		
		// Set after the 0.3 second delay, so the time limit starts when the options appear.
		endTime = Time.time + roundTime;
		foreach (var group in quizGroup)
			group.SetActive(true);
		countScale.SetActive(true);
		Vector3 scale = countScale.transform.localScale;
		// The bar starts empty and grows as time runs out.
		scale.y = 0;
		countScale.transform.localScale = scale;
		
		playing = true;
	}
	
	public void Update () {
		if(playing) {
			// Call Time bar
			if(Time.time < endTime) {
				var timePercen = (endTime - Time.time)/roundTime;
				Vector3 scale = countScale.transform.localScale;
				// With 1.6 of 3.2 seconds left, timePercen is 0.5 and scale.y is 3.875.
				scale.y = 7.75f * (1-timePercen);
				countScale.transform.localScale = scale;
			} else {
				// youLose clears playing, so this fires only once.
				youLose();
			}
			
			if (Input.GetKeyDown(KeyCode.Escape)) {
				playing = false;
				pauseTime = Time.time;
				hideAll();
				pDialog.SetActive(true);
			}
		}
	}
	
	public void onAnswer(int pick) {
		hideAll();
		audio.Stop();
		
		playing = false;
		// pick is the button index into opt, and the answer is right when that slot holds
		// theCorrect.
		if(opt[pick] == theCorrect) {
			audio.clip = sound[0];
			audio.Play();
			count++;
			if(count>=10) {
				
				adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
				eDialog.SetActive(true);
				
				// This local variable hides the endTime field; it holds the whole seconds of the
				// full game, such as 47.8 giving 47.
				var endTime = (int)(Time.time - startTime);
				eDialog.SendMessage("onCall", endTime);
			} else {
				StartCoroutine(makeQuestion());
			}
		} else {
			youLose();
		}
	}
	

	public void youLose () {
		playing = false;
		hideAll();
		
		audio.clip = sound[1];
		audio.Play();
		
		adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
		
		lDialog.SetActive(true);
	}
	
	public void hideAll () {
		audio.Pause();
		countScale.SetActive(false);
		foreach (var group in quizGroup)
			group.SetActive(false);
	}
	
	public void onResume (float resumeTime) {
		// Paused at 10.0 and resumed at 14.0, an endTime of 11.5 becomes 15.5, so 1.5 seconds
		// remain as before.
		endTime += resumeTime - pauseTime;
		
		foreach (var group in quizGroup)
			group.SetActive(true);
		countScale.SetActive(true);
		audio.Play();
		
		playing = true;
	}
	
	public void RandomizeArray(int[] arr) {
		for (var i = arr.Length - 1; i > 0; i--) {
			var n = Random.Range(0,i + 1);
			var temp = arr[i];
			arr[i] = arr[n];
			arr[n] = temp;
		}
	}
}
