/*
 * Plays a listening quiz over five turns. In each turn three hidden songs play together for up to
 * ten seconds, and the player picks which three of six shown titles were heard. Start shuffles the
 * title indices once, and each turn takes its three played songs and three decoys from that order.
 * A turn is scored after its third pick. Reaching 12 correct picks opens the end dialog; otherwise
 * the lose dialog opens after turn five.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game7_control : MonoBehaviour {
		
		private string[] songName = {"Overdose","MAMA","Growl","3.6.5","XOXO","Baby Don't Cry","Black Pearl","Dont Go","Heart Attack","Let Out The Beast","Lucky","Miracles In December","My Lady","My Turn To Cry","History","The First Snow","Wolf","Love Love Love","The Star"};
		public AudioClip[] songs;
		public AudioSource[] player;
		
		public GameObject playBtn;
		
		public UILabel[] names;
		public int[] usedSongs;
		public int[] options;
		public int[] randomArray;
		
		public float endPlayTime;

		public int count;
		public int found;
		public int pickCount;

		public UILabel info;

		public GameObject[] nameBack;
		public Sprite[] checkBack;

		public bool[] canClick;

		public bool musicPlaying;

		public GameObject pDialog;
		public GameObject lDialog;
		public GameObject eDialog;
		private float startTime;

		public GameObject adMobInter;
	
	public virtual void Start (){

			startTime = Time.time;

			randomArray = new int[songName.Length];

			// Only three sources are made, during the loop's first three passes, one for each song
			// that plays at the same time in a turn.
			player = new AudioSource[3];
			for (int x = 0; x<songName.Length; x++) {

					if (x<3) {
							player[x] = gameObject.AddComponent<AudioSource>();
							player[x].volume = 0.4f;
							player[x].playOnAwake = false;
							player[x].loop = false;
					}
					
					randomArray[x] = x;
					
			}

			// This one shuffle fixes the order for the whole game; every turn reads its played
			// songs and decoys from it, so no song is played in two turns.
			RandomizeArray(randomArray);

			StartCoroutine(loadNewTurn());
	}

	public virtual IEnumerator loadNewTurn (){

			info.text = "turn "+(count+1)+"/5 - found "+found+"/12";
			pickCount = 0;
			
			usedSongs = new int[3];
			options = new int[6];
			
			canClick = new bool[6];
			
			for (int x = 0; x<3; x++) {

					// Turn count takes its played songs from positions count*3 to count*3+2; for
					// example, the fifth turn uses positions 12 to 14, and its decoys come from
					// positions 6, 5 and 4.
					usedSongs[x] = randomArray[count*3+x];
					options[x] = usedSongs[x];
					player[x].clip = songs[usedSongs[x]];

					// Decoys come from the back of the list so they differ from the played songs;
					// at 19 songs the fourth turn's slice (count 3) reaches into its own played
					// songs, so that turn reuses the last three.
					if (count == 3) {

							options[x+3] = randomArray[randomArray.Length-1-x];

					}else{

							options[x+3] = randomArray[randomArray.Length-1-count*3-x];
					}
			}
			
			// Shuffling the six options hides which slots hold the played songs, while usedSongs
			// keeps them for scoring.
			RandomizeArray(options);
			
			yield return new WaitForSeconds(0.5f);
			
			for (int y = 0; y <options.Length; y++) {
				nameBack[y].SetActive(true);
				names[y].text = songName[options[y]];

				nameBack[y].GetComponent<SpriteRenderer>().sprite = checkBack[0];
				canClick[y] = true;
			}

			playBtn.SetActive(true);
	}
	
	public virtual void Update (){
		Vector2 wayPoint;
		int i;
		
		if(Input.GetMouseButtonDown(0)){
			
			wayPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					
			
			//insert button func
			
			if(playBtn.collider2D == Physics2D.OverlapPoint(wayPoint)){
				
				for (int x = 0; x<player.Length; x++) {
					player[x].Stop();
					player[x].Play();
				}
				
				// Every press restarts all three sources from the beginning and resets the
				// ten-second limit that Update enforces below.
				endPlayTime = Time.time+10;
				musicPlaying = true;
			}
			
			for (i = 0; i<nameBack.Length; i++) {
				if(nameBack[i].collider2D == Physics2D.OverlapPoint(wayPoint)){
					StartCoroutine(pickASong(i));
				}
			}

			}
			
			if (musicPlaying) {
					if(Time.time >= endPlayTime){
							for (int y = 0; y<player.Length; y++) {
									player[y].Stop();
							}
							
							musicPlaying =false;
					}
			}
			
			//pause func
			if (Input.GetKeyDown(KeyCode.Escape)) {
					
					// Hiding the name slots and the play button also deactivates their colliders,
					// so no pick can be made while the pause dialog is up.
					hideAll();
					
					pDialog.SetActive(true);
			}

	}
	
	public virtual IEnumerator pickASong (int picked){
			
			// A slot counts only once, and after the third pick further taps are ignored until
			// loadNewTurn resets pickCount.
			if(pickCount <3 && canClick[picked]){
					nameBack[picked].GetComponent<SpriteRenderer>().sprite = checkBack[1];//checked
					canClick[picked] = false;
					pickCount += 1;
					
					//check 3 answer
					if(pickCount >=3){
							
							player[0].Stop();
							player[1].Stop();
							player[2].Stop();
							
							
							yield return new WaitForSeconds(0.4f);
							StartCoroutine(checkPick());
							
					}
					
			}

	}

	public virtual IEnumerator checkPick (){
			
			for (int i = 0; i<options.Length; i++) {
					
					// Every played song is highlighted whether picked or not, but found rises only
					// when its slot was also picked. So a turn adds at most 3, and needing 12 from
					// 5 turns allows only 3 misses.
					if(options[i] == usedSongs[0] || options[i] == usedSongs[1] || options[i] == usedSongs[2]){
							
							nameBack[i].GetComponent<SpriteRenderer>().sprite = checkBack[2];//highlight

							if (canClick[i] == false) {
									found+=1;
									info.text = "turn "+(count+1)+"/5 - found "+found+"/12";
							}

					}else{
							
							nameBack[i].GetComponent<SpriteRenderer>().sprite = checkBack[3];//x
					}
			}
			
			yield return new WaitForSeconds(1.5f);

			//clean up
			hideAll();

			// The win check comes before count is raised, so reaching 12 on any turn ends the game
			// at once.
			if(found >= 12){

					info.text = string.Empty;

					//call end game dialog
					adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
					
					eDialog.SetActive(true);
					int finishTime = (int)(Time.time - startTime);
					eDialog.SendMessage("onCall",finishTime);

			}else{

					count+=1;
					
					if (count<5) {
							StartCoroutine(loadNewTurn());
					}
					
					if(count >= 5){

							info.text = string.Empty;

							//call end game
							adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
							lDialog.SetActive(true);
					}
			}
	}

	public virtual void hideAll (){
			
			for (int i = 0; i<options.Length; i++) {
					nameBack[i].SetActive(false);
					names[i].text = string.Empty;
			}
			
			playBtn.SetActive(false);
	}

	/// <summary>
	/// resumeTime is not used; the names are rebuilt from options, so the turn carries on with the
	/// same options and picks.
	/// </summary>
	public virtual void onResume (float resumeTime){
			for (int i = 0; i<options.Length; i++) {
					nameBack[i].SetActive(true);
					names[i].text = songName[options[i]];
			}
			playBtn.SetActive(true);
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
