/*
 * Runs a timed yes/no quiz: questions are drawn in shuffled order, each click on the yes or no
 * collider goes to onAnswer, and the remaining time drives both a countdown label and the width of
 * a bar. Ten right answers call onResult(true), and running out of time calls onResult(false).
 * Escape hides the play UI and stops the clock until onResume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game2 : MonoBehaviour {
	
	private string[] strQuestion = 
	{
		
//1		
		"EXO's debut single is MAMA?",
		"EXO won MAMA Best New Asian Artist Group in 2011?",
//3
		"EXO's first studio album is XOXO?",
		"Album XOXO was released in 2012?",
		"XOXO was named Album of the Year at the 2013 Mnet Asian Music Awards?",
//6
		"Miracles in December was officially released in 2012?",
//7
		"Su Ho was born in 1991?",
		"Baek Hyun was born in 1991?",
		"Chan Yeol was born in 1992?",
		"D.O was born in 1992?",
//11
		"Kai was born in 1994?",
		"Se Hun was born in 1993?",
		"Xiu Min was born in 1990?",
		"Lu Han was born in 1991?",
		"Kris was born in 1990?",
		"Lay was born in 1990?",
		"Chen was born in 1992?",
		"Tao was born in 1994?",		
//19
		"Kris 's super power is Flight?",
		"Se Hun's super power is Frost?",
		"Tao's super power is Time Control?",
		"Kai's super power is Telekinesis?",
		"Chen's super power is Lightning?",
		"D.O's super power is Healing?",
		"Lay's super power is Healing?",
		"Chan Yeol's super power is Super Speed?",
		"Lu Han's super power is Telekinesis?",
		"Xiu Min's super power is Time Control?",
		"Suho's super power is Water Control?",
	};
	
	/// <summary>
	/// Holds the right button for each question at the same index in strQuestion: 0 means yes and 1
	/// means no, matching onAnswer(0) and onAnswer(1) in Update. Both arrays must keep the same
	/// length and order.
	/// </summary>
	private int[] correct =
	{
//1		
		0,1,
//3
		0,1,0,
//6
		1,
//7
		0,1,0,1,
//11
		0,1,0,1,0,1,0,1,
//19
		0,1,0,1,0,1,0,1,0,1,0
	};

	public UILabel questionTxt;
	
	public Collider2D bt_yes;
	public Collider2D bt_no;
	public GameObject btGroupd;
	

	public float pauseTime;
	public float endTime;
	public float oriTime = 20.3f;
	
	public GameObject timeBack;
	public GameObject timeScale;

	public UILabel countdown;
	
	private int count=0;
	public int[] randomArray;
	
	public AudioClip[] sound;
	
	public GameObject uiroot;
	public bool playing=true;
	
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	private float startTime;
	
	public GameObject adMobInter;
	
	public void Start () {
		
		startTime = Time.time;
		
		// The deadline moves during play: +1 per right answer, -3 per wrong one, plus any paused
		// span.
		endTime = Time.time + oriTime;
		playing = true;
		
		randomArray = new int[strQuestion.Length];
		for (int x=0; x<strQuestion.Length; x++) randomArray[x] = x;
		RandomizeArray(randomArray);
		
		StartCoroutine(makeNewQuestion());
	}
	
	public IEnumerator makeNewQuestion () {
		yield return new WaitForSeconds(0.2f);
		// count only rises on a right answer, so after a wrong answer the same question is shown
		// again.
		int newQ = randomArray[count];
		questionTxt.text = strQuestion[newQ];
		
		btGroupd.SetActive(true);
	}
	
	public void Update () {
		if (playing) {
			if (Time.time > endTime) onResult(false);
			else {
				
				// Truncates to whole seconds, e.g. 4.9 seconds left shows 4.
				int countInt = (int)(endTime - Time.time);
				countdown.text = countInt.ToString();
				
				float scaleX = (endTime - Time.time) / oriTime;
				// The bar width is 4.8 at full time and shrinks linearly, e.g. 10.15 of 20.3
				// seconds left gives 2.4.
				float newScale = 4.8f*scaleX;
				Vector3 myScale = timeScale.transform.localScale;
				myScale.x = newScale;
				timeScale.transform.localScale = myScale;
				
				if (Input.GetMouseButtonDown (0)) {
					Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					// OverlapPoint returns a single collider, so at most one of these two checks
					// fires.
					if (bt_yes == Physics2D.OverlapPoint (pos)) onAnswer(0);
					if (bt_no == Physics2D.OverlapPoint (pos)) onAnswer(1);
				}
				
				if (Input.GetKeyDown("escape")) {
					hideAll();
					pDialog.SetActive(true);
					pauseTime = Time.time;
					playing = false;
				}
			}
		}
	}
	
	/// <summary>
	/// A right answer adds a second and ten right answers win. A wrong one costs three seconds
	/// only while more than three remain, otherwise the game is lost.
	/// </summary>
	public void onAnswer (int pick) {
		// Hiding the buttons blocks a second answer before makeNewQuestion shows the next question
		// 0.2 seconds later.
		btGroupd.SetActive(false);
		if (pick == correct[randomArray[count]]) {
			count++;
			endTime += 1;
			if (count >= 10) onResult(true);
			else {
				StartCoroutine(makeNewQuestion());
				audio.clip = sound[0];
				audio.Play();
			}
		} else {
			// E.g. 5 seconds left drops to 2, while 2.5 seconds left ends the game.
			if ((endTime - Time.time) > 3) {
				endTime -= 3;
				StartCoroutine(makeNewQuestion());
			}
			else onResult(false);
		}
		
	}
	
	public void hideAll () {
		btGroupd.SetActive(false);
		uiroot.SetActive(false);
		timeBack.SetActive(false);
		timeScale.SetActive(false);
	}
	
	public void onResult (bool kq) {
		playing = false;
		hideAll();
		
		if (kq) {	
			adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
			
			eDialog.SetActive(true);
			// Whole seconds since Start, passed to the end dialog.
			int howlong = (int)(Time.time - startTime);
			eDialog.SendMessage("onCall",howlong);
			
		} else {
			audio.clip = sound[1];
			lDialog.SetActive(true);
			audio.Play();
		}
		
	}
	
	/// <summary>
	/// The paused span is added to endTime so the pause costs no play time,
	/// e.g. pausing at 12 and resuming at 20 adds 8.
	/// </summary>
	public void onResume (float resumeTime) {
		uiroot.SetActive(true);
		btGroupd.SetActive(true);
		timeBack.SetActive(true);
		timeScale.SetActive(true);
		
		endTime += resumeTime - pauseTime;
		playing = true;
	}
	
	//randomize the array
	public void RandomizeArray (int[] ary) {
		// Fisher–Yates shuffle: Random.Range with int bounds excludes the upper one, so
		// randomIndex falls in 0..i and any item may stay in place.
		for(int i = ary.Length - 1; i > 0; i--){
			int randomIndex = Random.Range(0,i + 1);
			int temp = ary[i];
			ary[i] = ary[randomIndex];
			ary[randomIndex] = temp;
		}
	}

}
