using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the rounds one by one; progress indexes randomArray, which maps each round to a child in
/// small.
/// </summary>
[System.Serializable]
public class game5_control : MonoBehaviour {

		public GameObject[] small;
		private int progress;
		public int[] randomArray;
		public bool playSmallRandom=true;
		public GameObject pDialog;//pause dialog
		public GameObject lDialog;//lose dialog
		public GameObject eDialog;//end dialog
		private float startTime;

		public GameObject adMobInter;

	public virtual void  Start (){

			startTime = Time.time;

			//setup random array
			randomArray = new int[small.Length];

			// Identity order first, so every child is shown exactly once even when playSmallRandom
			// is off.
			for (int x = 0; x < small.Length; x++) {
				randomArray[x] = x;
			}

			if (playSmallRandom) {
					RandomizeArray(randomArray);
			}

			StartCoroutine(callSmall());
	}

	/// <summary>
	/// The 0.3 second wait gives the previous round's object time to be destroyed before the next
	/// one appears.
	/// </summary>
	public virtual IEnumerator callSmall (){

			yield return new WaitForSeconds(0.3f);

			small[randomArray[progress]].SetActive(true);
	}

	public virtual IEnumerator completeSmall (){

			yield return new WaitForSeconds(0.3f);

			// Incremented after the wait, so Update and onResume keep addressing the round that
			// just finished until then.
			progress+=1;

			if (progress >= small.Length) {

					//call end game dialog
					adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");

					eDialog.SetActive(true);
					// Whole seconds, truncated: 47.8 seconds elapsed is reported as 47.
					int finishTime = (int)(Time.time - startTime);
					eDialog.SendMessage("onCall",finishTime);

			}else{

					StartCoroutine(callSmall());
			}
	}

	public virtual void youLose (){

        adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
		audio.Play();//random sound
		lDialog.SetActive(true);
	}
	
	//Update is called once per frame
	public virtual void Update () {
					if (Input.GetKeyDown(KeyCode.Escape) && progress < small.Length && small[randomArray[progress]] != null) {
							// Hides the round in play while the pause dialog is up; onResume shows
							// it again.
							small[randomArray[progress]].SetActive(false);
							pDialog.SetActive(true);
					}
	}

	public virtual void onResume (float resumeTime){
							small[randomArray[progress]].SetActive(true);
	}

	// Randomize an array
	public virtual void RandomizeArray (int[] ary){
	    //iterate over the array in reverse order
		for (int i = ary.Length - 1; i > 0; i--) {
	        //pick a random index of the array
			int rnd = Random.Range(0,i + 1);

	        //create a temporary holder for the current array value
			int temp = ary[i];

	        //switch the value at the current index for the value at the random index
			ary[i] = ary[rnd];

	        //restore the value at the random index from the temporary variable
			ary[rnd] = temp;
		}
	}

}
