/*
 * Places shuffled numbers at shuffled spots and makes the player tap them smallest first. Start
 * picks 5 to 9 numbers from diffLevel. It takes the first amountNumber entries of a shuffled list
 * of positions and of a shuffled list of values. Update reads the touched number's text and
 * compares it with the text of every spawned number. Any wrong tap, or tapping all of them, sends
 * one message to theControl and stops input.
 */
using UnityEngine;

public class game12_numorder : MonoBehaviour 
{
public int diffLevel;
public int amountNumber;
public int count;
public Transform [] pst;
public GameObject[] numbers;
public GameObject prf;
public GameObject theControl;
private bool playing;
	void Start () 
	{
		if(diffLevel == 0)
		{
			amountNumber = 5;
		}
		if(diffLevel == 1)
		{
			amountNumber = 6;
		}
		if(diffLevel == 2)
		{
			amountNumber = 7;
		}
		if(diffLevel == 3)
		{
			amountNumber = 8;
		}
		if(diffLevel == 4)
		{
			amountNumber = 9;
		}
		numbers = new GameObject[amountNumber];
		randomizeArray cscript = gameObject.GetComponent<randomizeArray>();
		// Both arrays are shuffled at length nine, and only their first amountNumber entries are
		// used.
		int[] rdPosi = cscript.creatAnSimpleIntArray(9);
		rdPosi = cscript.shuffleInt(rdPosi);
		int[] rdNum = cscript.creatAnSimpleIntArray(9);
		rdNum = cscript.shuffleInt(rdNum);
		for(int i = 0; i < amountNumber; i++)
		{
			numbers[i] = (GameObject) Instantiate(prf, pst[rdPosi[i]].position, Quaternion.identity); 
			numbers[i].GetComponent<TextMesh>().text = (rdNum[i]).ToString();
			numbers[i].transform.parent = gameObject.transform;
		}
		playing = true;
	}
	
	void Update () 
	{
		if(Input.GetMouseButton(0) && playing)
		{
			Vector2 raycastPoint = (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(int i = 0; i < numbers.Length; i++)
			{
				if(numbers[i].collider2D == Physics2D.OverlapPoint(raycastPoint))
				{
					int num = int.Parse(numbers[i].GetComponent<TextMesh>().text);
					bool isSmallest = true;
					for(int a = 0; a < numbers.Length;a++)
					{
						int other =  int.Parse(numbers[a].GetComponent<TextMesh>().text);
						// An equal value does not fail this test, only a strictly smaller one
						// does.
						if(num > other)
						{
							isSmallest = false;
							break;
						}
					}
					numbers[i].SetActive(false);
					if(isSmallest)
					{
						count +=1;
						// Hidden numbers stay in the array and are still parsed, so a correct pick
						// is rewritten to 100 to rank above the rest. For example, with 3, 7 and 1
						// shown, tapping 1 passes and it becomes 100; 3 is then the smallest.
						numbers[i].GetComponent<TextMesh>().text = "100";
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
				}
			}
		}
	}
}
