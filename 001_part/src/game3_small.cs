/*
 * A pick-one piece: a click on button[0] is right and any other is wrong, and the tapped entry in
 * gr gets the picked sprite, so gr must line up with button. onAns blocks further clicks, plays a
 * sound, hides all of gr after 1.7 seconds, then after another second deactivates this object and
 * reports the result to control.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game3_small : MonoBehaviour {
	
	public GameObject control;
	public GameObject[] gr;
	
	public Collider2D[] button;

	public Sprite picked;
	private bool canClick = true;
	private bool rightPick;
	
	public void Update () {
		if (Input.GetMouseButtonDown (0) && canClick) {
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for (int x=0; x<button.Length; x++) {
				
				if (button[x] == Physics2D.OverlapPoint (pos)) {
					
					if (x==0) StartCoroutine(onAns(true));
					else StartCoroutine(onAns(false));
					
					gr[x].GetComponent<SpriteRenderer>().sprite = picked;

				}
			}
		}
	}
	
	// A pause deactivates this piece and stops onAns; resuming runs it again for the same pick.
	public void OnEnable () {
		if (!canClick) StartCoroutine(onAns(rightPick));
	}
	
	public IEnumerator onAns (bool right) {
		canClick = false;
		rightPick = right;
		
		audio.Play();
		yield return new WaitForSeconds(1.7f);
		
		for (int x=0; x < gr.Length; x++) gr[x].SetActive(false);
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
		if (right) control.SendMessage("completeSmall");
		else control.SendMessage("youLose");
	}
	
}
