/*
 * Builds a random arithmetic question at the difficulty set by diff, fills the option labels with
 * the answer and nearby wrong values, and reports the first tapped option to theControl. Two
 * operands are used when diff is below 2 and three otherwise, and each operator is plus or minus
 * with equal chance. A tap is judged by parsing the label back to an integer and comparing it with
 * thecorrect.
 */
using UnityEngine;

public class math2 : MonoBehaviour {
	public int diff;// 0-1: two_number; 2-3: three_numbers; 0&2: simple,  1&3: double	
	public int thecorrect;
	private int[] numbers;
	public TextMesh txt;
	public TextMesh[] options;
	public GameObject theControl;
	private bool playing=false;
    void Start () {
        // A diff below 2 other than 0 or 1 leaves both operands at zero, and a diff above 3 leaves
        // all three at zero.
        if (diff < 2)
        {
            numbers = new int[2];
            if (diff == 0)
            {
                // Integer Random.Range excludes its upper bound, so simple operands run from 0 to
                // 8 and double ones from 10 to 98.
                numbers[0] = Random.Range(0, 9);
                numbers[1] = Random.Range(0, 9);
            }
            else if (diff == 1)
            {
                numbers[0] = Random.Range(10, 99);
                numbers[1] = Random.Range(10, 99);
            }
            int firstSign = Random.Range(0, 2);
            if (firstSign == 0)
            {
                txt.text = (numbers[0]).ToString() + " + " + (numbers[1]).ToString() + " = ? ";
                thecorrect = numbers[0] + numbers[1];
            }
            if (firstSign == 1)
            {
                txt.text = (numbers[0]).ToString() + " - " + (numbers[1]).ToString() + " = ? ";
                // Subtraction can give a negative answer, such as 3 - 7 = -4. ToString writes the
                // sign, and int.Parse in Update reads it back.
                thecorrect = numbers[0] - numbers[1];
            }
        }
        else
        {
            numbers = new int[3];
            if (diff == 2)
            {
                numbers[0] = Random.Range(0, 9);
                numbers[1] = Random.Range(0, 9);
                numbers[2] = Random.Range(0, 9);
            }
            else if (diff == 3)
            {
                numbers[0] = Random.Range(10, 99);
                numbers[1] = Random.Range(10, 99);
                numbers[2] = Random.Range(10, 99);
            }
            int firstSign = Random.Range(0, 2);
            if (firstSign == 0)
            {
                int secondSign = Random.Range(0, 2);
                if (secondSign == 0)
                {
                    txt.text = (numbers[0]).ToString() + " + " + (numbers[1]).ToString() + " + " + (numbers[2]).ToString() + " = ? ";
                    thecorrect = numbers[0] + numbers[1] + numbers[2];
                }
                else if (secondSign == 1)
                {
                    txt.text = (numbers[0]).ToString() + " + " + (numbers[1]).ToString() + " - " + (numbers[2]).ToString() + " = ? ";
                    thecorrect = numbers[0] + numbers[1] - numbers[2];
                }
            }
            if (firstSign == 1)
            {
                int secondSign = Random.Range(0, 2);
                if (secondSign == 0)
                {
                    txt.text = (numbers[0]).ToString() + " - " + (numbers[1]).ToString() + " + " + (numbers[2]).ToString() + " = ? ";
                    thecorrect = numbers[0] - numbers[1] + numbers[2];
                }
                else if (secondSign == 1)
                {
                    txt.text = (numbers[0]).ToString() + " - " + (numbers[1]).ToString() + " - " + (numbers[2]).ToString() + " = ? ";
                    thecorrect = numbers[0] - numbers[1] - numbers[2];
                }
            }
        }
        // answerSlot gets the answer; earlier slots get smaller values and later ones larger, so no
        // wrong option can equal it.
        int answerSlot = Random.Range(0, options.Length);
         Debug.Log(answerSlot.ToString() + " length " + options.Length.ToString());
        for (int i = 0; i < options.Length; i++)
        {
            int iAnswer = 0;
            // Offset runs from 1 to 12 and is drawn anew for each slot, so wrong options on the
            // same side can repeat each other. Example: with thecorrect 15, answerSlot 2 and four
            // options, slots 0 and 1 get values in 3..14, slot 2 gets 15 and slot 3 gets a value
            // in 16..27.
            int offset = Random.Range(1, 13);
            if (i < answerSlot)
            {
                iAnswer = thecorrect - offset;
            }
            else if (i == answerSlot)
            {
                iAnswer = thecorrect;
            }
            else if (i > answerSlot)
            {
                iAnswer = thecorrect + offset;
            }
            options[i].text = iAnswer.ToString();
        }
        // Taps are ignored until every option label is filled.
        playing = true;
	}

    void Update () {
        if (Input.GetMouseButton(0) && playing)
        {
            Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            for (var i = 0; i < options.Length; i++)
            {
                if (options[i].collider2D == Physics2D.OverlapPoint(position))
                {
                    playing = false;
                    // Parses the label written in Start, so every label must hold a plain integer.
                    int chu = int.Parse(options[i].text);
                    if (chu == thecorrect)
                    {
                        theControl.SendMessage("onCompleteSmall");
                    }
                    else
                    {
                        theControl.SendMessage("onSmallWrong");
                    }
                }
            }
        }
	}
}
