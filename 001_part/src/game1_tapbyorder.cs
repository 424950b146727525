/*
 * Checks that buttons are tapped in the sequence held in taporder, e.g. {2,0,1} means button 2,
 * then 0, then 1. A wrong button loses at once; finishing the sequence waits delayComplete seconds
 * before telling control completeSmall.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game1_tapbyorder : MonoBehaviour {
	
	public GameObject control;
	
	public Collider2D[] button;
	
	public int count;
	
	public int[] taporder;
	public int numberOfTap;
	public int delayComplete;
	
	public string order;
	public UILabel dps;
	public GameObject odBack;
	
	public void Start () {
		dps.text = order;
		odBack.SetActive(true);
		
		numberOfTap = taporder.Length;
	}
	
	public void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for (int x=0; x<button.Length; x++) {
				
				if (button[x] == Physics2D.OverlapPoint (pos)) {
					
					// A tap during the delayComplete wait after the last step counts as a loss.
					if (count >= numberOfTap) {
						control.SendMessage("youLose");
						Destroy(gameObject);
					} else if (x == taporder[count]) {
						count ++ ;
						if (count >= numberOfTap) {
							StartCoroutine(cplSmall());
						}
						
					} else {
						control.SendMessage("youLose");
						Destroy(gameObject);
					}
					
					dps.text = "";
					
					
				}
			}
		}
	}
	
	// A pause deactivates this piece and stops cplSmall; resuming starts it again.
	public void OnEnable () {
		// OnEnable also runs before Start, when numberOfTap can still be 0 and count 0 >= 0 would
		// pass; the > 0 test keeps that first activation from completing the piece.
		if (numberOfTap > 0 && count >= numberOfTap) StartCoroutine(cplSmall());
	}
	
	public void hideUI () {
		odBack.SetActive(false);
		dps.text = "";
	}
	
	
	public IEnumerator cplSmall () {
		yield return new WaitForSeconds(delayComplete);
		control.SendMessage("completeSmall");
		Destroy(gameObject);
	}
}
