/*
 * Spawns jw at the tapped point with z set to -1, as a child of the tree controller. It then hides
 * itself and ignores taps until the controller sends setTimeToTap true.
 */
using UnityEngine;

public class tree_tapbar : MonoBehaviour {
	public GameObject jw; //jellow
	public GameObject treeControl;
	private bool timeToTap=true;
	
	void setTimeToTap(bool st){
		timeToTap = st;
	}
	
	void OnMouseDown(){
		if(timeToTap){
			Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 pos = new Vector3(position.x,position.y,-1);
			GameObject jwObj = (GameObject)Instantiate(jw,pos,Quaternion.identity);
			jwObj.transform.parent = treeControl.transform;
			timeToTap = false;
			gameObject.SetActive(false);
		}
	}
}
