// Stand-in for the NGUI add-on: UILabel (text), UICamera (sends OnClick, on release, to the object
// that was under the press when it began) and UIButtonMessage (forwards OnClick to a target's method).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UICamera : MonoBehaviour
{
	GameObject pressed;

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) pressed = Engine.pressed;
		if (Input.GetMouseButtonUp(0) && pressed != null)
		{
			Engine.SendMessage(pressed, "OnClick", null, false);
			pressed = null;
		}
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (target != null) target.SendMessage(functionName, gameObject);
	}
}
