/*
 * Shows "num1 ? num2 = result" with the operator hidden, and checks the operator button the player
 * touches. Start draws both operands from a range set by the difficulty; for example, diffi 0
 * gives values from 1 to 4, because the integer maximum of Random.Range is exclusive. It then
 * computes fNum with +, - or *. Update maps buttons 0 to 3 to +, -, * and integer /, and passes
 * the result to checkKetQua.
 */
using UnityEngine;

public class game12_math1 : MonoBehaviour 
{
public int diffi;
public BoxCollider2D[] buttons;
public TextMesh math;
public GameObject theControl;
int num1;
int num2;
int fNum;
bool playing = true;
	void Start () 
	{
		if(diffi == 0)
		{
			num1 = Random.Range(1, 5);
			num2 = Random.Range(1, 5);
		}
		if(diffi == 1)
		{
			num1 = Random.Range(1, 9);
			num2 = Random.Range(1, 9);
		}
		if(diffi == 2)
		{
			num1 = Random.Range(1, 12);
			num2 = Random.Range(1, 12);
		}
		if(diffi == 3)
		{
			num1 = Random.Range(5, 12);
			num2 = Random.Range(5, 12);
		}
		if(diffi == 4)
		{
			num1 = Random.Range(8, 17);
			num2 = Random.Range(8, 17);
		}
		int a = Random.Range(0, 3);
		if(a == 0)
		{
		fNum = num1 + num2;
		}
		if(a == 1)
		{
		fNum = num1 - num2;
		}
		if(a == 2)
		{
		fNum = num1 * num2;
		}
		math.text = num1.ToString() + " ? " + num2.ToString() + " = " + fNum.ToString();
	}

	void Update () 
	{
		if(Input.GetMouseButton(0) && playing)
		{
			Vector2 raycastPoint = (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(int i = 0; i < buttons.Length; i++)
			{
				if(buttons[i].collider2D == Physics2D.OverlapPoint(raycastPoint))
				{
				int ans = 0;
					if(i == 0)
					{	
					ans = num1 + num2;
					}
					else if(i == 1)
					{
					ans = num1 - num2;
					}
					else if(i == 2)
					{
					ans = num1 * num2;
					}
					else if(i == 3)
					{
					ans = num1 / num2;
					}
				// Any operator that gives the same value is accepted, so for 2 ? 2 = 4 both + and
				// * count as correct.
				checkKetQua(ans);
				}
			}
		}
	}
	void checkKetQua(int us)
	{
		if(!playing)
		{
			return;
		}
		// playing is cleared before the result is sent, so only the first answer is reported.
		playing = false;
		if(us == fNum)
		{
			theControl.SendMessage("onCompleteSmall");
		}
		else
		{
			theControl.SendMessage("onSmallWrong");
		}
	}
}
