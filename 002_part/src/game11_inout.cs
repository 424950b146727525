/*
 * On click, reports its parent object and then its stored character to the game11_small component.
 * setCharacter supplies that character beforehand, by message.
 */
using UnityEngine;

public class game11_inout : MonoBehaviour 
{
public GameObject control;
private string theCharacter;

void OnClick()
	{
		control.GetComponent("game11_small").SendMessage("iAmTheLastInput",transform.parent.gameObject);
		control.GetComponent("game11_small").SendMessage("onInput", theCharacter);
	}
void setCharacter (string theCha)
	{
		theCharacter = theCha;
	}
}
