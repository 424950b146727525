/*
 * Lose-screen buttons: buttons[0] loads the home scene and buttons[1] reloads game12. Either tap
 * shows LOADING and hides this dialog.
 */
using UnityEngine;

public class loseDialog : MonoBehaviour {
	public Collider2D[] buttons;
	public GUIText loading;
	void Update () {
		if(Input.GetMouseButton(0)){ // mouse button 1 is clicked
			Vector2 position  = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if(buttons[0] == Physics2D.OverlapPoint(position)){ //the home button =>  'buttons 0'
				Application.LoadLevel("home");
				loading.text = "LOADING";
				gameObject.SetActive(false);
			}
			if(buttons[1] == Physics2D.OverlapPoint(position)){ //'the re-try button'
				Application.LoadLevel("game12");
				loading.text = "LOADING";
				gameObject.SetActive(false);
			}
		}
	}
}
