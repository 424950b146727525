/*
 * Shows a random puzzle question, word-wrapped, with its four answers on the choice labels, and
 * reports the first tapped label to smallControl as onCorrectSmall or onWrong. question, a0 to a3
 * and correct are parallel arrays indexed by theRandom.
 */
using UnityEngine;

public class iqtext : MonoBehaviour {
    private int theRandom;
    public int lineLength;
    public TextMesh txt;
    public TextMesh[] choice;
    public GameObject cover;
    public GameObject smallControl;

    private string[] question = {
	    "10 men can paint 60 houses in 120 days. So 5 men can paint 30 houses in … ?",
	    "What s the next number in this sequence?" + "\n" + "6, 20, 62, 188, ?",
	    "What s the next number in this sequence?" + "\n" + "1 -> 1 -> 2-> 6 -> 24 -> 120 -> ?",
	    "What s the next number in this sequence?" + "\n" + "21, 20, 18, 15, 11 ?",
	    "What s the next number in this sequence?" + "\n" + "0, 1, 2, 4, 6, 9, 12, 16, ? ",
	    "What s the next number in this sequence?" + "\n" + "0, 4, 2, 6, 3, 7, 3.5, ?",
	    "What s the missing  number in this sequence?" + "\n" + "1, 1, 2, 3, 5, 8, 13,...,34 ",
	    "It s take 15 minutes to climb from 1st floor to 4th floor. So climb from 4th floor to 8th floor will take …?",
	    "How many even number have 2 digits?",
	    "How many 5-digits-number are divisible by 4?",
	    "How many 3-digits-number are divisible by 3?",
	    "20 men can type 48 pages in a minute. So how many pages 30 men can type in 3 minutes?",
	    "What s the missing  number in this sequence?" + "\n" + "4, 5, 6, 8, 11, 16, ?, 37, 58, 92",
	    "What s the next number in this sequence?" + "\n" + "1 - 5 - 13 - 29 - ?",
	    "What s the missing  number in this sequence?" + "\n" + "17 - 34 - 51 - 68 - ? - 102"
	};

    /// <summary>
    /// Answer column for choice slot 0. a1, a2 and a3 fill slots 1 to 3, with one entry per
    /// question.
    /// </summary>
    private string[] a0 = {
		"15 days","564","460","9","18","6","17",
		"15 minutes","45","22500","200","216","18","52","79"
	};
    private string[] a1 = {
		"30 days","566","620","8","20","7","19",
		"20 minutes","50","22000","300","220","20","58","85"
	};
    private string[] a2 = {
		"60 days","568","720","7","24","7.5","21",
		"25 minutes","55","24800","400","232","22","61","91"
	};
    private string[] a3 = {
		"120 days","600","860","6","30","8.5","23",
		"30 minutes","36","20000","150","248","24","64","97"
	};
    /// <summary>
    /// Slot index of the right answer for each question. For question 0, the value 3 points at
    /// a3[0], "120 days".
    /// </summary>
    private int[] correct = {
		3,1,2,3,1,2,2,1,0,0,1,0,3,2,1
	};
    private bool playing = true;


    void Start () {
        theRandom = Random.Range(0, question.Length);
        txt.text = ResolveTextSize(question[theRandom]);
        choice[0].text = a0[theRandom];
        choice[1].text = a1[theRandom];
        choice[2].text = a2[theRandom];
        choice[3].text = a3[theRandom];
	}

    void Update () {
        if (Input.GetMouseButton(0) && playing)
        {
            Vector2 position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            for (int i = 0; i < choice.Length; i++)
            {
                if (choice[i].collider2D == Physics2D.OverlapPoint(position))
                {
                    playing = false;
                    // Compares the slot index rather than the text, so the label order set in
                    // Start must match correct.
                    if (i == correct[theRandom])
                    {  // right choice
                        Debug.Log("CORRECT");
                        cover.SetActive(true);
                        smallControl.SendMessage("onCorrectSmall");
                    }
                    else
                    { // wrong choice
                        smallControl.SendMessage("onWrong");
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Uses the same greedy wrap as game12_yn. A question built with an embedded newline keeps it
	/// inside a word, so that word's length counts both halves and can force an earlier break.
	/// </summary>
	string ResolveTextSize(string input) // auto break so that all text in textmesh area
	{
		string[] words = input.Split(" "[0]);
		string result = string.Empty;
		string line = string.Empty;
		foreach (string s in words)
		{
			// The first temp starts with a space, which the final Substring strips.
			string temp = line + " " + s;
			if (temp.Length > lineLength) 
			{
				result += line + "\n";
				line = s;
			}
			else 
			{
				line = temp;
			}
		}

		result += line;
		return result.Substring(1,result.Length-1);
	}
}
