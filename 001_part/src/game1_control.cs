using UnityEngine;
using System.Collections;

[System.Serializable]
public class game1_control : MonoBehaviour {
	
	public GameObject[] small;
	private int progress;
	
	public int[] randomArray;
	public bool playSmallRandom=true;
	
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	
	private float startTime;

	
	public GameObject adMobInter;
	
	/// <summary>
	/// randomArray maps play order to indices in small; with playSmallRandom off the pieces run in
	/// scene order.
	/// </summary>
	public void Start () {
		
		startTime = Time.time;
		
		randomArray = new int[small.Length];
		for (int x=0; x<small.Length; x++) randomArray[x] = x;
		if (playSmallRandom) RandomizeArray(randomArray);
		StartCoroutine(callSmall());
	}
	
	public IEnumerator callSmall () {
		yield return new WaitForSeconds(0.3f);
		small[randomArray[progress]].SetActive(true);

	}
	
	/// <summary>
	/// Sent by a finished piece. The 0.3 second wait runs before progress advances, and the end
	/// dialog gets whole seconds since Start.
	/// </summary>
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
	
	/// <summary>
	/// Escape hides the piece in play and opens the pause dialog; onResume shows the same piece
	/// again. Once a piece is destroyed, or after the last one, there is none to pause.
	/// </summary>
	public void Update () {
		if (Input.GetKeyDown("escape") && progress < small.Length && small[randomArray[progress]] != null) {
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
