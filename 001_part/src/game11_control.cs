/*
 * Sequences small sub-games in shuffled or fixed order. callSmall activates the current one after
 * 0.3 seconds, and completeSmall advances progress; after the last one it shows an interstitial
 * and the end dialog with the elapsed time in whole seconds. youLose shows the lose dialog. Escape
 * hides the current sub-game behind the pause dialog, and onResume re-activates it.
 */
using UnityEngine;
using System.Collections;

public class game11_control : MonoBehaviour {

	public GameObject[] small;
	
	private int progress = 0;
	public int[] randomArray;
	public bool playSmallRandom = true;
	
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	
	private float startTime;
	public GameObject adMobInter;
	
	void Start () {
		startTime = Time.time;
		
		randomArray = new int[small.Length];
		for(var i=0; i<small.Length;i++)
			randomArray[i] = i;
		
		if(playSmallRandom)
			RandomizeArray(randomArray);
			
		StartCoroutine(callSmall());
	}
	
	IEnumerator callSmall() {
		yield return new WaitForSeconds (0.3f);
		small[randomArray[progress]].SetActive(true);
	}
	
	IEnumerator completeSmall() {
		yield return new WaitForSeconds (0.3f);
		progress++;
		// Once progress reaches small.Length, it is never used again to index randomArray in
		// completeSmall.
		if(progress >= small.Length) {
			adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
			eDialog.SetActive(true);
			
			var endTime = (int)(Time.time - startTime);
			eDialog.SendMessage("onCall", endTime);
		} else {
			StartCoroutine(callSmall());
		}
	}
	
	public void youLose () {
		adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
		audio.Play();
		
		lDialog.SetActive(true);
	}
	
	void Update () {
		// This checks only that the entry is not null, not that it is active; a destroyed
		// GameObject also compares equal to null in Unity.
		if (Input.GetKeyDown(KeyCode.Escape) && progress < small.Length && small[randomArray[progress]] != null) {
			// Hides the small game in play while paused, and onResume shows it again.
			small[randomArray[progress]].SetActive(false);
			pDialog.SetActive(true);
		}
	}
	
	void onResume (float resumeTime) {
		small[randomArray[progress]].SetActive(true);
	}
	
	void RandomizeArray(int[] ary) {
		for (var i = ary.Length - 1; i > 0; i--) {
			// Exclusive upper bound: i + 1 lets n be i.
			var n = Random.Range(0,i + 1);
			var temp = ary[i];
			ary[i] = ary[n];
			ary[n] = temp;
		}
	}
}
