/*
 * A lose dialog. A click on the quit collider loads the Home scene, and a click on retry reloads
 * the current game's scene. Either one shows the loading text and then hides the dialog.
 */
using UnityEngine;

public class lDialog : MonoBehaviour {

	public Collider2D btQuit;
	public Collider2D btRetry;
	
	private string lvlRetry;
	
	public GUIText loading;
	public GameObject controlObject;

	public void Start() {
		// The scene name comes from the stored game code; code 3 gives "game3".
		lvlRetry = "game" + PlayerPrefs.GetInt("gameCode").ToString();
		// The font scales with screen width; 1080 pixels gives 72.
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
		}
	}
}
