/*
 * Home screen: reads the saved gameProgress, dims levels past it and shows bonusGame once the last
 * level is reached. A tap on an unlocked button stores its index as gameCode and opens the pregame
 * panel; Escape closes that panel or, if it is closed, quits.
 */
using UnityEngine;

public class homeControl : MonoBehaviour {
	public Collider2D[] button;
	public GameObject firstView;
	public GameObject pregame;
	public GameObject prBack;
	public GameObject prName;
	public GameObject bonusGame;
	public bool showingPre;
	public GameObject[] levels;
	public int gameProgress;
	// Use this for initialization
	public void Start () {
		// Time.timeScale persists across scene loads, so this restores normal speed on the home
		// screen.
		Time.timeScale = 1;
		showingPre = false;
		if(PlayerPrefs.HasKey("gameProgress"))
			gameProgress = PlayerPrefs.GetInt("gameProgress");
		for(var i = 0; i<levels.Length; i++){
			if(i>gameProgress)
				levels[i].GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,0.5f);
		}
		// With, say, 13 levels, the bonus appears once gameProgress reaches 12.
		if(gameProgress >= (levels.Length-1))
			bonusGame.SetActive(true);

	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(var i=0; i<button.Length; i++)
				if(button[i] == Physics2D.OverlapPoint(mousePosition) && i<= gameProgress){
					PlayerPrefs.SetInt("gameCode",i);
					firstView.SetActive(false);
					pregame.SetActive(true);
					pregame.SendMessage("showThings");
					prBack.SetActive(true);
					prName.SetActive(true);
					showingPre = true;
				}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(showingPre){
				firstView.SetActive(true);
				pregame.SetActive(false);
				prBack.SetActive(false);
				prName.SetActive(false);
				showingPre = false;
			}
			else
			            Application.Quit();
		}
	}
}
