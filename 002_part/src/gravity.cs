/*
 * Two-choice round: a tap on button[0] sends onCompleteSmall to theControl, and a tap on any other
 * listed collider sends onSmallWrong.
 */
using UnityEngine;

public class gravity : MonoBehaviour {
    public GameObject theControl;
    public Collider2D[] button;
    private bool playing = true;

    void Update () {
        if (Input.GetMouseButton(0) && playing)
        {
            Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            for (int i=0;i<button.Length;i++)
            {
                if (button[i] == Physics2D.OverlapPoint(position))
                {
                    if (i == 0)
                    {
                        theControl.SendMessage("onCompleteSmall");
                    }else{
                        theControl.SendMessage("onSmallWrong");
                    }
                }
            }
        }
	}
}
