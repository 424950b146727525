/*
 * Shows the cards one at a time, destroying each before the next appears, then reveals btg and the
 * guessing prompt once the last card is up.
 */
using UnityEngine;

[System.Serializable]
public class game8_cardshow : MonoBehaviour {

	public GameObject[] cards;
	public int count;
	public float nextTime;
	public bool timeToShow;
	public GameObject btg;

	public UILabel info;

	//cant use awake or can't wake gameobject...
	 public virtual void Start (){
			count = 0;
			
			cards[count].SetActive(true);
			
			// The first change waits 1.1 seconds and each later one 1 second, so with 5 cards the
			// last appears after about 4.1 seconds.
			nextTime = Time.time+1.1f;
			
			timeToShow = true;
	}
	// Update is called once per frame
	public virtual void Update (){
			if(timeToShow){
					if(Time.time >= nextTime){
							nextTime = Time.time +1;
							count+=1;

							if(count>0){
									Destroy(cards[count-1]);
							}
						
							cards[count].SetActive(true);
						
							audio.Play();
								
								if (count >= cards.Length-1) {
									timeToShow = false;
									btg.SetActive(true);
									info.text = "guess the card i picked - you have 3 chances!";
								}
					}
			}
	}


	
}
