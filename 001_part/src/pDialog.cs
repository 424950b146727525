/*
 * A pause dialog. Quit loads Home, and retry reloads "game" plus the stored code. Resume, or
 * Escape, sends onResume with the current time to the control object and hides the dialog.
 * game10_control uses that time to extend its round deadline by the paused span.
 */
using UnityEngine;

public class pDialog : MonoBehaviour {

	public Collider2D btQuit;
	public Collider2D btRetry;
	public Collider2D btResume;
	
	private string lvlRetry;
	
	public GUIText loading;
	
	public GameObject controlObject;
	
	public void Start() {
		lvlRetry = "game" + PlayerPrefs.GetInt("gameCode").ToString();
		loading.fontSize = Screen.width / 15;
	}

	void Update () {	
		if(Input.GetMouseButtonDown(0)) {
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			
			if (btQuit == Physics2D.OverlapPoint(mousePosition)) {
				loading.enabled = true;
				Application.LoadLevel("Home");
				gameObject.SetActive(false);
			}
			
			if (btRetry == Physics2D.OverlapPoint(mousePosition)) {
				loading.enabled = true;
				Application.LoadLevel(lvlRetry);
				gameObject.SetActive(false);
			}

			if (btResume == Physics2D.OverlapPoint(mousePosition)) {
				// Time.time here is the resume moment that game10_control subtracts its pauseTime
				// from.
				controlObject.SendMessage("onResume", Time.time);
				gameObject.SetActive(false);
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			controlObject.SendMessage("onResume", Time.time);
			gameObject.SetActive(false);
		}
	}
}
