/*
 * Counts correct sub-games and tells bigControl once all gameInThis are done. A single wrong one
 * fails at once.
 */
using UnityEngine;

public class smallControl : MonoBehaviour {
	public GameObject bigControl;
	public GameObject[] gameInThis;

	private int completeCount=0; //for hand game
	
	void onCorrectSmall(){
		completeCount++;
		if(completeCount >= gameInThis.Length){
			bigControl.SendMessage("onCompleteSmall");
		}
	}
	
	void onWrong(){
		bigControl.SendMessage("onSmallWrong");
	}
}
