using UnityEngine;

/// <summary>
/// One sign shows a different logo; tapping it wins the round.
/// </summary>
public class game12_wronglogo : MonoBehaviour {
	public Sprite[] logo; //0-3: R.logo; 4-7: please find the wrong one
	public GameObject[] signs;
	private int theCorrectOne ;
	public GameObject theControl;

	void Start () {
        // Integer Random.Range excludes the upper bound, so any sign can be chosen.
        theCorrectOne = Random.Range(0, signs.Length);
        // Picks from logo index signs.Length upward, up to the final logo.
        int ranLogo = signs.Length + Random.Range(0, logo.Length - signs.Length);
        signs[theCorrectOne].GetComponent<SpriteRenderer>().sprite = logo[ranLogo];
	}

	void Update () {
		if(Input.GetMouseButton(0)){
			Vector2 position  = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for(var i=0;i<signs.Length;i++){
				if(signs[i].collider2D == Physics2D.OverlapPoint(position)){
					if(i == theCorrectOne){
						theControl.SendMessage("onCompleteSmall");
					}else{
						theControl.SendMessage("onSmallWrong");
					}			
				}
			}
		}
	}
}
