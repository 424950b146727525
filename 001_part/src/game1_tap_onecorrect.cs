/*
 * Shows the order text and, on each click, finds which button collider lies under the pointer;
 * button[0] is the right one and completes the piece, while any other reports youLose to control.
 * Both paths destroy this object.
 */
using UnityEngine;

[System.Serializable]
public class game1_tap_onecorrect : MonoBehaviour {
	
	public GameObject control;
	
	public Collider2D[] button;
	
	public string order;
	public UILabel dps;
	public GameObject odBack;
	
	
	public void Start () {
		dps.text = order;
		odBack.SetActive(true);
	}
	
	public void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for (int x=0; x<button.Length; x++) {
				
				if (button[x] == Physics2D.OverlapPoint (pos)) {
					
					if (x==0) cplSmall();
					else {
						control.SendMessage("youLose");
						Destroy(gameObject);
					}
					
					dps.text = "";
					
					
				}
			}
		}
	}
	
	public void hideUI () {
		odBack.SetActive(false);
		dps.text = "";
	}
	
	
	public void cplSmall () {
		control.SendMessage("completeSmall");
		Destroy(gameObject);
	}
}
