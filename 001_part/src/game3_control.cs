/*
 * Plays a list of sub-games one at a time, in shuffled order when playSmallRandom is set,
 * activating each one 0.3 seconds after the previous one finished. Each piece reports back with
 * completeSmall or youLose, and after the last completion the end dialog gets the elapsed whole
 * seconds. Escape hides the active piece and opens the pause dialog, and onResume shows the piece
 * again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game3_control : MonoBehaviour {
	
	public GameObject[] small;
	private int progress;
	
	public int[] randomArray;
	public bool playSmallRandom=true;
	
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	
	private float startTime;

	
	public GameObject adMobInter;
	
	public void Start () {
		
		startTime = Time.time;
		
		randomArray = new int[small.Length];
		for (int x=0; x<small.Length; x++) randomArray[x] = x;
		// randomArray maps play order to piece index, e.g. {2,0,1} plays small[2] first.
		if (playSmallRandom) RandomizeArray(randomArray);
		StartCoroutine(callSmall());
	}
	
	public IEnumerator callSmall () {
		yield return new WaitForSeconds(0.3f);
		small[randomArray[progress]].SetActive(true);

	}
	
	public IEnumerator completeSmall () {
		yield return new WaitForSeconds(0.3f);
		progress ++ ;
		
		if (progress >= small.Length) {
			
			adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
			
			eDialog.SetActive(true);
			int howlong = (int)(Time.time - startTime);
			eDialog.SendMessage("onCall",howlong);
			
		} else StartCoroutine(callSmall());
		
	}
	
	public void youLose () {
		
		adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
		audio.Play();
		lDialog.SetActive(true);

	}
	
	public void Update () {
		// The activeSelf test keeps escape from acting while the piece is already hidden, e.g.
		// while the pause dialog is open.
		if (Input.GetKeyDown("escape") && progress < small.Length && small[randomArray[progress]].activeSelf) {
			small[randomArray[progress]].SetActive(false);
			pDialog.SetActive(true);
		}
	}
	
	public void onResume(float resumeTime) {
		small[randomArray[progress]].SetActive(true);
	}
	
	//randomize the array
	public void RandomizeArray (int[] ary) {
		for(int i = ary.Length - 1; i > 0; i--){
			int randomIndex = Random.Range(0,i + 1);
			int temp = ary[i];
			ary[i] = ary[randomIndex];
			ary[randomIndex] = temp;
		}
	}
	
}
