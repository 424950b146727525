using UnityEngine;
using System.Collections;

/// <summary>
/// Spot-the-difference rounds: five finds within 60 seconds win a round, each wrong tap costs 2
/// seconds.
/// </summary>
[System.Serializable]
public class game6_control : MonoBehaviour {

		public GameObject[] small;
		private int progress;
		public int[] randomArray;
		public bool playSmallRandom = true;

		public AudioClip[] sound;

		public int found;

		//dialog
		public GameObject pDialog;//pause dialog
		public GameObject lDialog;//lose dialog
		public GameObject eDialog;//end dialog
		private float startTime;

		//countdown time
		private float oriTime = 60.9f;
		public UILabel countdown;

		public float endTime;
		public float pauseTime;
		public GameObject timeBack;
		public bool playing;

		public GameObject adMobInter;
	
	public virtual void Start (){

			startTime = Time.time;

			//setup random array
			randomArray = new int[small.Length];

			for (int x = 0; x < small.Length; x++) {
				randomArray[x] = x;
			}

			if (playSmallRandom) {
					RandomizeArray(randomArray);
			}

			StartCoroutine(callSmall());
	}

	public virtual IEnumerator callSmall (){

			yield return new WaitForSeconds(0.3f);

			// Each round gets a fresh deadline and found count, set after the 0.3 second wait.
			endTime = Time.time+oriTime;
			

			small[randomArray[progress]].SetActive(true);

			//let the player see the start!!
			timeBack.SetActive(true);
			countdown.text = "60";
			found = 0;
			playing = true;
	}

	public virtual IEnumerator completeSmall (){

			// Cleared first so Update stops timing the round while the coroutine waits.
			playing = false;
			Destroy(small[randomArray[progress]]);

			hideUI();

			yield return new WaitForSeconds(0.3f);

			progress+=1;

			if (progress >= small.Length) {

					//call end game dialog
					adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
					
					eDialog.SetActive(true);
					int finishTime = (int)(Time.time - startTime);
					eDialog.SendMessage("onCall",finishTime);

			}else{

					StartCoroutine(callSmall());
			}
	}

	public virtual void onFound (){

			audio.clip = sound[0];
			audio.Play();

			found += 1;
			// Five differences per round; the found scripts disable their colliders, so each spot
			// counts once.
			if (found >= 5) {
					
					StartCoroutine(completeSmall());
			}
	}

	public virtual void youLose (){

			// Stops Update from calling youLose again on the next frame after the deadline.
			playing = false;
			Destroy(small[randomArray[progress]]);

			hideUI();

		adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
		audio.clip = sound[2];
		audio.Play();
		lDialog.SetActive(true);
	}
	
	//Update is called once per frame
	public virtual void Update () {

			if (playing) {

					if(Time.time < endTime){

							int countTime = (int)(endTime - Time.time);
							countdown.text = countTime.ToString();

							if (Input.GetKeyDown(KeyCode.Escape)) {
									playing = false;
									small[randomArray[progress]].SetActive(false);

									// Recorded so onResume can push the deadline back by the time
									// spent paused.
									pauseTime = Time.time;
									
									hideUI();

									pDialog.SetActive(true);
							}

					}else{

							youLose();
					}
					
			}
	}

	public virtual void onTapWrong (){
			audio.clip = sound[1];
			audio.Play();

			// With 2 seconds or less left, a wrong tap loses instead of driving the deadline to or
			// past zero.
			if((endTime - Time.time) > 2){
					endTime -= 2;
			}else{
					youLose();
			}

	}

	public virtual void hideUI (){
			countdown.text = string.Empty;
			timeBack.SetActive(false);
	}

	public virtual void onResume (float resumeTime){
			// Example: paused at 30, resumed at 45, so a deadline of 50 becomes 65.
			endTime = endTime+resumeTime-pauseTime;
			small[randomArray[progress]].SetActive(true);
			timeBack.SetActive(true);
			playing = true;			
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
