// Stand-in for the NGUI add-on: UILabel (text), UICamera (sends OnClick to the object tapped, on
// release) and UIButtonMessage (forwards OnClick to a target's method).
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
		if (Input.GetMouseButtonDown(0))
		{
			var hit = Physics2D.OverlapPoint(Input.mousePosition);
			pressed = hit == null ? null : hit.gameObject;
		}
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
