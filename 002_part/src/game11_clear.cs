/*
 * Takes its grandparent object as control and, when clicked, asks control's game11_small component
 * to resetAll.
 */
using UnityEngine;

public class game11_clear : MonoBehaviour 
{
public GameObject control;

void Start ()
	{
		control = transform.parent.parent.gameObject;
	}

void OnClick()
	{
		control.GetComponent("game11_small").SendMessage("resetAll");
	}
}
