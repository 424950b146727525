/*
 * Shows shuffled portraits for three seconds, blanks them, turns them into question marks, and
 * asks where one named person was. Start fills each slot from the first mems.Length entries of a
 * shuffled index list, and picks a random slot as theCorrect. hideAndAsk then sets answerTime,
 * which gates Update. The first touch on any slot reports success only if it is the slot asked
 * about.
 */
using UnityEngine;
using System.Collections;

public class game12_posi : MonoBehaviour 
{
public GameObject control;
public GameObject[] mems;
public Sprite[] portrait;
public Sprite qMark;
public TextMesh question;
int theCorrect;
int[] options;
/// <summary>
/// names and portrait share indices, because options[i] selects from both arrays.
/// </summary>
string[] names = new string[]{"Kris", "Se Hun", "Tao", "Kai", "Chen", "D.O", "Lay", "Chan Yeol", "Lu Han", "Baek Hyun", "Xiu Min", "Su Ho"};
bool answerTime;
	void Start () 
	{
		randomizeArray cscript = gameObject.GetComponent<randomizeArray>();
		int[] rdPosi = cscript.creatAnSimpleIntArray(names.Length);
		rdPosi = cscript.shuffleInt(rdPosi);
		options = new int[mems.Length];
		for(int i = 0; i < options.Length; i++)
		{
			options[i] = rdPosi[i];
			mems[i].GetComponent<SpriteRenderer>().sprite = portrait[options[i]];
			mems[i].SetActive(true);
		}
		// theCorrect is a slot in mems, and names[options[theCorrect]] maps it to the person shown
		// there.
		theCorrect = Random.Range(0, options.Length);
		StartCoroutine(hideAndAsk());
	}

	IEnumerator hideAndAsk()
	{
		yield return new WaitForSeconds (3);
		foreach(GameObject obj in mems)
		{
			obj.SetActive(false);
		}
		// A half-second blank gap comes between the portraits disappearing and the question marks
		// appearing.
		yield return new WaitForSeconds (0.5f);
		foreach(GameObject obj in mems)
		{
			obj.GetComponent<SpriteRenderer>().sprite = qMark;
			obj.SetActive(true);
		}
		question.text = "Where was " + names[options[theCorrect]] + " ?";
		answerTime = true;
			
	}

	void Update () 
	{
		if(Input.GetMouseButton(0) && answerTime)
		{
			Vector2 raycastPoint = (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(int i = 0; i < mems.Length; i++)
			{
				if(mems[i].collider2D == Physics2D.OverlapPoint(raycastPoint))
				{
				// answerTime is cleared on the first touch, so a held button can't answer twice.
				answerTime = false;
					if(i == theCorrect)
					{					
						Debug.Log("CORRECT");
						control.SendMessage("onCompleteSmall");
					}
					else
					{
						control.SendMessage("onSmallWrong");
					}
				}
			}
		}
	}
}
