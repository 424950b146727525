/*
 * Paints nine pieces so that one color appears most often, and tags only those pieces CORRECT.
 * Positions and colors are shuffled with the sibling randomizeArray component. Each colorpiece
 * reports its click through pickColor, and only the first pick is passed on to theControl.
 */
using UnityEngine;

public class colormost : MonoBehaviour 
{
public int diffLevel;
public GameObject[] color;
public GameObject theControl;
public Sprite[] imag;
bool playing;
int [] rdPosi;
int [] rdColor;
	void Start () 
	{
		randomizeArray cscript = gameObject.GetComponent<randomizeArray>();
		rdPosi = cscript.creatAnSimpleIntArray(9);
		rdPosi = cscript.shuffleInt(rdPosi);
		rdColor = cscript.creatAnSimpleIntArray(4);
		rdColor = cscript.shuffleInt(rdColor);
		// On level 0, five pieces get the correct color and four get a single other color.
		if(diffLevel == 0)
		{
			for(int i = 0; i < 9; i++)
			{
				if(i < 5)
				{
					color[rdPosi[i]].GetComponent<SpriteRenderer>().sprite = imag[rdColor[0]];
					color[rdPosi[i]].tag = "CORRECT";
				}
				else
				{
					color[rdPosi[i]].GetComponent<SpriteRenderer>().sprite = imag[rdColor[1]];
					color[rdPosi[i]].tag = "WRONG";
				}
			}
		}
		// On level 1, three pieces get the correct color and two pieces get each of three other
		// colors, so the correct color leads by one.
		if(diffLevel == 1)
		{
			for(int i = 0; i < 9; i++)
			{
				if(i < 3)
				{
					color[rdPosi[i]].GetComponent<SpriteRenderer>().sprite = imag[rdColor[0]];
					color[rdPosi[i]].tag = "CORRECT";
				}
				else
				{
					if(i >=3 && i <5)
					{
						color[rdPosi[i]].GetComponent<SpriteRenderer>().sprite = imag[rdColor[1]];
					}
					else if(i >= 5 && i < 7)
					{
						color[rdPosi[i]].GetComponent<SpriteRenderer>().sprite = imag[rdColor[2]];
					}
					else if(i >= 7 && i < 9)
					{
						color[rdPosi[i]].GetComponent<SpriteRenderer>().sprite = imag[rdColor[3]];
					}
					color[rdPosi[i]].tag = "WRONG";
				}
			}
		}
		playing = true;
	}
	void pickColor(bool up)
	{
	Debug.Log(up.ToString());
		// Once a result has been sent, playing stays false and later picks are ignored.
		if(!playing)
		{
			return;
		}
		if(up && playing)
		{
			theControl.SendMessage("onCompleteSmall");
		}
		else
		{
			theControl.SendMessage("onSmallWrong");
		}
		playing = false;
	}
}
