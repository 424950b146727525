/*
 * On click, passes its code to the onAnswer handler of the game10_control component.
 */
using UnityEngine;

public class game10_button : MonoBehaviour 
{
	public int code;
	public GameObject control;
	void OnClick ()
	{
		control.GetComponent("game10_control").SendMessage("onAnswer",code);
	}
}
