/*
 * Tap-in-order round: count is the index in buttons of the next collider expected. A correct tap
 * hides that button and advances count, an out-of-order tap reports onSmallWrong, and tapping
 * every button reports onCompleteSmall.
 */
using UnityEngine;

public class ordertap : MonoBehaviour {
	public GameObject theControl;
	public Collider2D[] buttons;
	private int count;
	private int correct;
    private bool playing=true;
	void Update () {
		if(Input.GetMouseButton(0) && playing){
			Vector2 position  = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			for(int i=0;i<buttons.Length;i++){
				if(buttons[i] == Physics2D.OverlapPoint(position)){
					if(i != count){
						theControl.SendMessage("onSmallWrong");
						playing = false;
					}
					if(i == count){
						buttons[i].gameObject.SetActive(false);
						count = count + 1;
						correct++;
						if(correct >=buttons.Length){
							theControl.SendMessage("onCompleteSmall");
							playing=false;
						}
					}
				}
			}
		}
	}
}
