/*
 * Shows a target sprite and lets the player flip face-down cards until the matching one is found,
 * with three tries. A touch in Update clears playing and starts pickACard, so no second flip can
 * begin during the animation. After a wrong pick the coroutine sets playing again while lives
 * remain. Card i always reveals img[i], so the winning card is the one at index rd.
 */
using UnityEngine;
using System.Collections;

public class findcard : MonoBehaviour 
{
public GameObject theControl;
public GameObject target;
public GameObject order;
public GameObject[] cards;
public Sprite[] img;
private int rd;
private int[] arr;
public AudioClip[] sounds;
private bool playing = true;
int life = 3;
	void Start () 
	{
		rd = Random.Range(0, cards.Length);
		arr = new int[cards.Length];
		for(int i = 0; i < cards.Length; i++)
		{
			arr[i] = i;
		}
		randomizeArray cscript = gameObject.GetComponent<randomizeArray>();
		arr = cscript.shuffleInt(arr);
		order.GetComponent<TextMesh>().text = life.ToString() + " chances to find" ;
		target.GetComponent<SpriteRenderer>().sprite = img[rd];
	}
	
	void Update () 
	{
		if(Input.GetMouseButton(0) && playing)
		{
			Vector2 raycastPoint = (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(int i = 0; i < cards.Length; i++)
			{
				if(cards[i].collider2D == Physics2D.OverlapPoint(raycastPoint))
				{
				playing = false;
				StartCoroutine(pickACard(i));
				}
			}
		}
	}
	IEnumerator pickACard(int pick)
	{
		// Rotates the card to 90 degrees on Y, swaps in its face sprite after the wait, then
		// rotates it back before judging the pick.
		iTween.RotateUpdate(cards[pick], new Vector3(0, 90, 0), 0.6f);
		yield return new WaitForSeconds(0.6f);
		cards[pick].GetComponent<SpriteRenderer>().sprite = img[pick];
		iTween.RotateUpdate(cards[pick], new Vector3(0, 0, 0), 0.6f);
		yield return new WaitForSeconds(0.6f);
		if(rd == pick)
		{
			// The sounds are used as follows: index 0 plays on a find, 1 on a miss with lives
			// left, and 2 on the final miss.
			audio.clip = sounds[0];
			audio.Play();
			theControl.SendMessage("onCompleteSmall");
		}
		else
		{
			// Starting from 3, the first miss gives "2 chances to find", the second gives "last
			// chance to find", and the third reaches 0 and sends onSmallWrong.
			life -=1;
			if(life > 0)
			{
				audio.clip = sounds[1];
				audio.Play();
				order.GetComponent<TextMesh>().text = life.ToString() + " chances to find" ;
				if(life == 1)
				{
					order.GetComponent<TextMesh>().text = "last chance to find";
				}
				// The wrong card stays face up and can't be picked again.
				cards[pick].collider2D.enabled = false;
				playing = true;
			}
			else
			{
				audio.clip = sounds[2];
				audio.Play();
				theControl.SendMessage("onSmallWrong");
			}
		}
	}
}
