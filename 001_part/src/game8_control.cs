/*
 * Runs a guess-the-card round. Start hides a random index into cardImg. A click on a button
 * collider starts pickANumber with that button's index, so button order must match card order. A
 * hit reveals the card and opens eDialog with the elapsed seconds. A miss files the picked card
 * under the less or more group, and the third miss opens lDialog. The playing flag blocks new
 * picks while one resolves and after the round ends.
 */
using UnityEngine;
using System.Collections;

public class game8_control : MonoBehaviour {
	public Sprite[] cardImg;
	public GameObject lessObj;
	public GameObject[] lessCard;
	public int lessCount;
	public GameObject moreObj;
	public GameObject[] moreCard;
	public int moreCount;
	public AudioClip[] sound;
	public int guessCount;
	public int theNumber;
	public Collider2D[] buttons;
	public UILabel info;
	public GameObject btGroup;
	public GameObject theCard;
	public bool playing = true;
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	float startTime;
	public GameObject adMobInter;
	// Use this for initialization
	public void Start(){
		startTime = Time.time;
		guessCount = 0;
		// Random.Range with ints excludes the top, so with 7 sprites theNumber is 0 to 6.
		theNumber = Random.Range(0,cardImg.Length);
		playing = true;
	}
	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(var i=0; i<buttons.Length; i++)
				if(buttons[i] == Physics2D.OverlapPoint(mousePosition) && playing){
					StartCoroutine(pickANumber(i));
				}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			hideAll();
			pDialog.SetActive(true);
		}

	}
	public IEnumerator pickANumber(int picked){
		if(playing){
		buttons[picked].transform.gameObject.SetActive(false);
		// Cleared before the waits so a click during the delays cannot start a second pick; only a
		// miss that leaves chances sets it back to true.
		playing = false;
		if(picked == theNumber){
			yield return new WaitForSeconds (0.5f);
			theCard.GetComponent<SpriteRenderer>().sprite = cardImg[picked];
			audio.clip = sound[0];
			audio.Play();
			yield return new WaitForSeconds(1.5f);
			hideAll();
			//load ad
			adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
			//load ad
			eDialog.SetActive(true);
			// Truncated to whole seconds, so 12.9 s since Start sends 12.
			int useTime = (int)(Time.time - startTime);
			eDialog.SendMessage("onCall",useTime);
		}
		else{
			//play audio
			yield return new WaitForSeconds (0.5f);
			audio.clip = sound[1];
			audio.Play();
			if(picked < theNumber){
				lessObj.SetActive(true);
				// Each miss on this side takes the next slot in order; a round allows at most
				// three misses, so each side uses at most three slots.
				lessCard[lessCount].renderer.enabled = true;
				lessCard[lessCount].GetComponent<SpriteRenderer>().sprite = cardImg[picked];
				lessCount ++;
			}
			if(picked > theNumber){
				moreObj.SetActive(true);
				moreCard[moreCount].renderer.enabled = true;
				moreCard[moreCount].GetComponent<SpriteRenderer>().sprite = cardImg[picked];
				moreCount ++;
			}
			guessCount ++;
			showAll();
			if(guessCount >= 3){
				// The one-second wait lets the miss sound and the updated board show before the
				// loss dialog replaces them.
				yield return new WaitForSeconds(1);
				audio.clip = sound[2];
				audio.Play();
				hideAll();
				//load ad
				adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
				//load ad
				lDialog.SetActive(true);
			}
			else
				playing = true;
		}}
	}
	
	public void hideAll(){
		btGroup.SetActive(false);
		theCard.SetActive(false);
		lessObj.SetActive(false);
		moreObj.SetActive(false);
		info.text = "";
	}
	public void showAll(){
		btGroup.SetActive(true);
		theCard.SetActive(true);
		if(lessCount > 0)
			lessObj.SetActive(true);
		if(moreCount >0)
			moreObj.SetActive(true);
		// The first branch shows the chances left before any guess and after one miss. The other
		// two cover two misses and three.
		if(guessCount <2)
			info.text = "guess the card i picked - you have " + (3-guessCount)+ " chances!";
		if(guessCount == 2)
			info.text = "guess the card i picked - you have only 1 chance left!";
		if(guessCount > 2)
			info.text = "Oh no!";
	}
	/// <summary>
	/// Restores the board after the pause dialog; resumeTime is not used.
	/// </summary>
	public void onResume(float resumeTime){
		showAll();
	}
}
