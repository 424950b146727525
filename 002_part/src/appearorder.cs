/*
 * Spawns a few sprite icons one at a time at shuffled spawn points, then checks that the player
 * touches them in the order they appeared. Start sets the count from the difficulty, shuffles
 * positions and sprite indices with the sibling randomizeArray component, and starts theyAppear.
 * Update accepts touches only after that coroutine sets playing. Finishing the series or touching
 * any icon out of order sends one result message to theControl and stops input.
 */
using UnityEngine;
using System.Collections;

public class appearorder : MonoBehaviour 
{
public int diffLevel;
public int amountNumber;
public int count;
public Transform [] pst;
public GameObject[] icons;
public GameObject prf;
public GameObject theControl;
public GameObject order;
public Sprite [] chibi;
private bool playing;
private int[] rdPosi;
private int[] rdOrder;
	// Use this for initialization
	void Start () 
	{
		// diffLevel 0, 1 and 2 give 3, 4 and 5 icons; any other value keeps the amountNumber set
		// in the inspector.
		if(diffLevel == 0)
		{
			amountNumber = 3;
		}
		if(diffLevel == 1)
		{
			amountNumber = 4;
		}
		if(diffLevel == 2)
		{
			amountNumber = 5;
		}
		icons = new GameObject[amountNumber];
		randomizeArray cscript = gameObject.GetComponent<randomizeArray>();
		rdPosi = cscript.creatAnSimpleIntArray(pst.Length);
		rdPosi = cscript.shuffleInt(rdPosi);
		rdOrder = cscript.creatAnSimpleIntArray(amountNumber);
		rdOrder = cscript.shuffleInt(rdOrder);
		StartCoroutine(theyAppear());
	}
	IEnumerator theyAppear()
	{
		for(int i = 0; i < amountNumber; i++)
		{
			icons[i] = (GameObject) Instantiate(prf, pst[rdPosi[i]].position, Quaternion.identity); 
			icons[i].GetComponent<SpriteRenderer>().sprite = chibi[rdOrder[i]];
			icons[i].transform.parent = gameObject.transform;
			yield return new WaitForSeconds(0.2f);
		}
		playing = true;
		order.SetActive(true);
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButton(0) && playing)
		{
			Vector2 raycastPoint = (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(int i = 0; i < icons.Length; i++)
			{
				if(icons[i].collider2D == Physics2D.OverlapPoint(raycastPoint))
				{
					// count is the index of the next icon expected, so the third spawned icon is
					// accepted only after two correct touches.
					if(i == count)
					{
						count+=1;
						if(count >= amountNumber)
						{
							theControl.SendMessage("onCompleteSmall");
							playing = false;
						}
					}
					else
					{
						theControl.SendMessage("onSmallWrong");
						playing = false;
					}
					// The touched icon is hidden whether right or wrong, so a held button can't
					// hit it again on later frames.
					icons[i].SetActive(false);
				}
			}
		}
	}
}
