/*
 * The win dialog. The control object calls onCall with the elapsed seconds. onCall unlocks the
 * next game and shows the member sprite for this game. It formats the time and compares it with a
 * stored best, then reports a normal-mode achievement. Update then handles quit, retry and next;
 * next raises the stored game code and loads that scene.
 */
using UnityEngine;

public class youWin : MonoBehaviour {
	
	public Collider2D btQuit;
	public Collider2D btRetry;
	public Collider2D btNext;
	
	private int gameCode;
	
	private string lvlRetry;
	
	public GUIText loading;
	public UILabel congrat;
	public UILabel rst;
	
	public Sprite[] libMember;
	public GameObject member;
	public gplachi achievement;
	
	public void onCall(int theScore) {
		gameCode = PlayerPrefs.GetInt("gameCode");
		
		// Raises progress only when this is the furthest game reached; clearing game 3 at progress
		// 3 sets 4, while replaying game 1 leaves it.
		if(gameCode >= PlayerPrefs.GetInt("gameProgress"))
			PlayerPrefs.SetInt("gameProgress", gameCode+1);
		
		lvlRetry = "game" + gameCode.ToString();
		
		// libMember needs one sprite per game code.
		member.GetComponent<SpriteRenderer>().sprite = libMember[gameCode];
		

		
		loading.fontSize = Screen.width / 15;
		
		// 125 seconds becomes 2 mins 5 secs.
		var min = theScore / 60;
		var sec = theScore % 60;
		
		string theData = min.ToString() + " mins " + sec.ToString() + " secs";
		
		string keyName = "theBestScore" + gameCode.ToString();
		// Zero stands for no stored best, so a stored score of 0 would also count as none.
		float bestTime = 0;
		
		if(PlayerPrefs.HasKey(keyName))
			bestTime = PlayerPrefs.GetFloat(keyName);
			
		// A missing best or a faster time records a new best; otherwise the branch below shows
		// both times, and exactly one branch runs.
		if( (bestTime == 0) || (bestTime > theScore) ) {
			rst.text = "new best score: "+theData;
			PlayerPrefs.SetFloat(keyName, theScore);
		} 
		
		if( (bestTime != 0) && (bestTime <= theScore) ) {
			int 	bestMin = (int)(bestTime/60);
			int 	bestSec = (int)(bestTime % 60);
		
			rst.text = "score: "+theData+"\nyour best: "+bestMin.ToString()+" mins "+bestSec.ToString()+" secs";
		}
		
		congrat.text = "congratulations";
		// Always false here, so only the normal-mode achievement is reported.
		achievement.onCall(false);
	}

	void Update () {	
		if(Input.GetMouseButtonDown(0)) {
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			if (btQuit == Physics2D.OverlapPoint(mousePosition)) {
				loading.enabled = true;
				hideText();
				Application.LoadLevel("Home");
				gameObject.SetActive(false);
			}
			
			if (btRetry == Physics2D.OverlapPoint(mousePosition)) {
				loading.enabled = true;
				hideText();
				
				Application.LoadLevel(lvlRetry);
				gameObject.SetActive(false);
			}
			
			if (btNext == Physics2D.OverlapPoint(mousePosition)) {
				// Uses the gameCode set in onCall, so onCall must run before Next is clicked.
				gameCode = gameCode + 1;
				
				PlayerPrefs.SetInt("gameCode", gameCode);
				var lvlNext = "game" + gameCode.ToString();
					
				hideText();
				Application.LoadLevel(lvlNext);
				loading.enabled = true;
				gameObject.SetActive(false);
			}
		}
	}
	
	public void hideText() {
		rst.text = string.Empty;
		congrat.text = string.Empty;
	}
}
