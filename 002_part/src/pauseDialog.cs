/*
 * Pause menu opened by the round controller. pauseTheGame sends showInterestial. Home and retry
 * load scenes, while resume sends creatNew and then passes the current Time.time to theControl's
 * onResume, which shifts the round deadline by the paused time.
 */
using UnityEngine;

public class pauseDialog : MonoBehaviour {
	public GameObject theControl;
	public Collider2D[] buttons;
	public GUIText loading;
	public GameObject admobFullscreen;
	
	void pauseTheGame(){
		admobFullscreen.SendMessage("showInterestial");
	}

	void Update () {
		if(Input.GetMouseButton(0)){ // mouse button 1 is clicked
			Vector2 position  = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if(buttons[0] == Physics2D.OverlapPoint(position)){ //the home button =>  'buttons 0'
				loading.text = "LOADING";
				Application.LoadLevel("home");
				gameObject.SetActive(false);
			}
			if(buttons[1] == Physics2D.OverlapPoint(position)){ //'the re-try button'
				loading.text = "LOADING";
				Application.LoadLevel("game12");
				gameObject.SetActive(false);
			}
			if(buttons[2] == Physics2D.OverlapPoint(position)){ //'the resume button'
				admobFullscreen.SendMessage("creatNew");
				theControl.SendMessage("onResume",Time.time);
				gameObject.SetActive(false);
			}
		}
	}
}
