/*
 * Builds an answer word from letter tiles: Start finds the word slots and input tiles by child
 * path, onInput fills the next slot with a tapped letter and hides the tile recorded by
 * iAmTheLastInput, and checkTheWord runs once every slot is full. A match tells control
 * completeSmall and destroys this object; a mismatch only plays sound[1].
 */
using UnityEngine;

[System.Serializable]
public class game11_small : MonoBehaviour {
	
	public string theCorrect;
	public int numberOfCharacter;
	public string[] wordToShow;
	public int showCount;
	
	public UILabel[] wordLabel;
	public string[] inputCharacter;
	public GameObject[] inputObject;
	public UILabel[] inputLabel;
	
	public AudioClip[] sound;
	
	public GameObject lastInput;
	public GameObject control;
	
	
	
	public GameObject info;
	

	
	public void Start () {
		
		// The slot count comes from the answer, e.g. "CAT" gives three slots; inputCharacter needs
		// at least that many entries, since slots are only looked up inside the input loop.
		numberOfCharacter = theCorrect.Length;

		wordToShow = new string[numberOfCharacter];
		wordLabel = new UILabel[numberOfCharacter];
		showCount = 0;

		inputLabel = new UILabel[inputCharacter.Length];
		inputObject = new GameObject[inputCharacter.Length];			
		
		for (int x=0; x<inputCharacter.Length; x++) {
			
			// Make word show up
			if (x < numberOfCharacter) {
				// The path is name/wordN/wN, e.g. an object named q1 looks up q1/word0/w0 for slot
				// 0.
				string tgName = gameObject.name+"/word"+x+"/w"+x;
				GameObject gx = GameObject.Find(tgName);
				wordLabel[x] = gx.GetComponent<UILabel>();
				
			}
			
			// Find Input
			string tgName2 = gameObject.name+"/input"+x+"/i"+x;
			inputObject[x] = GameObject.Find(tgName2);
			inputObject[x].GetComponent("game11_inout").SendMessage("setCharacter",inputCharacter[x]);
			
			inputLabel[x] = inputObject[x].GetComponent<UILabel>();
		}
		
		info.SetActive(true);
		
		resetAll();

	}
	
	public void resetAll () {
		showCount = 0;
		
		for (int x=0; x<inputCharacter.Length; x++) {
			if (x<numberOfCharacter) wordLabel[x].text =  System.String.Empty;
			inputObject[x].transform.parent.gameObject.SetActive(true);
			inputLabel[x].text = inputCharacter[x];
		}

	}
	
	public void iAmTheLastInput(GameObject go) {
		lastInput = go;
	}
	
	public void onInput(string cha) {
		if (showCount < numberOfCharacter) {
			wordToShow[showCount] = cha;
			wordLabel[showCount].text = cha;
			
			audio.clip = sound[0];
			audio.Play();
			
			// This hides the tile last passed to iAmTheLastInput, so a tile has to report itself
			// before its letter arrives here.
			lastInput.SetActive(false);
			
			showCount ++;
			
			// After a mismatch showCount stays full, so further letters only play sound[1] until
			// resetAll clears the slots.
			if (showCount >= numberOfCharacter) {
				checkTheWord();
			}
		} else {
			audio.clip = sound[1];
			audio.Play();
		}
		
	}
	
	public void checkTheWord () {
		string temp=System.String.Empty;
		for (int x=0; x<wordToShow.Length; x++) temp = temp+wordToShow[x];
		
		Debug.Log(temp);
		
		if (theCorrect == temp) {
			info.SetActive(false);
			control.SendMessage("completeSmall");
			
			Destroy(gameObject);
		} else {
			audio.clip = sound[1];
			audio.Play();
		}
	}
	
	public void Update () {
		
	}
}
