/*
 * Forwards a click to clm's pickColor, passing whether this piece is tagged CORRECT.
 */
using UnityEngine;

public class colorpiece : MonoBehaviour 
{
public GameObject clm;

void OnMouseDown()
	{
		if(gameObject.tag == "CORRECT")
		{
			clm.SendMessage("pickColor", true);
		}
		else
		{
			clm.SendMessage("pickColor", false);
		}
	}
}
