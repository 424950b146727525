/*
 * Reports a miss to the tree controller when any 2D collider enters this trigger.
 */
using UnityEngine;

public class tree_deadline : MonoBehaviour {
	public GameObject treeControl;
	
	void OnTriggerEnter2D(Collider2D other){
		treeControl.SendMessage("onFalse");
	}
}
