/*
 * Reports success when any collider enters this trigger, then destroys that collider's object.
 */
using UnityEngine;

public class tree_thetree : MonoBehaviour {
	public GameObject treeControl;
	
	void OnTriggerEnter2D(Collider2D other){
		treeControl.SendMessage("onSuccess");
		Destroy(other.gameObject);
		
	}
}
