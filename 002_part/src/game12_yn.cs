/*
 * Shows a random yes/no question, word-wrapped to fit the TextMesh, and waits for a tap on one of
 * the choice colliders. A tap on the choice indexed by correct[theRandom] shows cover and sends
 * onCorrectSmall to smallControl; any other choice sends onWrong. Only the first tap counts.
 */
using UnityEngine;

public class game12_yn : MonoBehaviour {
	private int theRandom;

	public int lineLength;
	public TextMesh txt;
	public BoxCollider2D[] choice;
	public GameObject cover;
	public GameObject smallControl;
	
	private string[] question={
		"EXO's debut single is MAMA?",
		"EXO won MAMA Best New Asian Artist Group in 2011?",
		"EXO's first studio album is XOXO?",
		"Album XOXO was released in 2012?",
		"XOXO was named Album of the Year at the 2013 Mnet Asian Music Awards?",
		"Miracles in December was officially released in 2012?",
		"Su Ho was born in 1991?",
        "Baek Hyun was born in 1991?",
        "Chan Yeol was born in 1992?",
        "D.O was born in 1992?",
        "Kai was born in 1994?",
        "Se Hun was born in 1993?",
        "Xiu Min was born in 1990?",
        "Lu Han was born in 1991?",
        "Kris was born in 1990?",
        "Lay was born in 1990?",
        "Chen was born in 1992?",
        "Tao was born in 1994?",
		"Kris 's super power is Flight?",
		"Se Hun's super power is Frost?",
        "Tao's super power is Time Control?",
        "Kai's super power is Telekinesis?",
        "Chen's super power is Lightning?",
        "D.O's super power is Healing?",
        "Lay's super power is Healing?",
        "Chan Yeol's super power is Super Speed?",
        "Lu Han's super power is Telekinesis?",
        "Xiu Min's super power is Time Control?",
        "Suho's super power is Water Control?"
	};
	/// <summary>
	/// Holds one entry per question, in the same order, and each value is an index into choice.
	/// </summary>
	private int [] correct={
        0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,
		0,1,0,1,0,1,0,1,0,1,0
	};
	private bool playing = true;
	
	void Start () {
		theRandom = Random.Range(0,question.Length);
		txt.text = ResolveTextSize(question[theRandom]);
	}
	
	void Update () {
		if(Input.GetMouseButton(0) && playing){
			Vector2 position  = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for(var i=0;i<choice.Length;i++){
				if(choice[i] == Physics2D.OverlapPoint(position)){
					playing = false;
					// A tap counts as right when the index equals correct[theRandom], 0 being yes
					// as in game2.
					if(i == correct[theRandom]){  // right choice
						cover.SetActive(true);
						smallControl.SendMessage("onCorrectSmall");
					}else{ // wrong choice
						smallControl.SendMessage("onWrong");
					}			
				}
			}
		}
	}

    /// <summary>
    /// Greedy word wrap: each word is appended to the current line with a space until the next word
    /// would push the line past lineLength, and then the line is closed with a newline. A single
    /// word longer than lineLength stays whole on its own line.
    /// </summary>
    string ResolveTextSize(string input) // auto break so that all text in textmesh area
    {
        string[] words = input.Split(" "[0]);
        string result = string.Empty;
        string line = string.Empty;
        foreach (string s in words)
        {
            // line starts empty, so the first line always gets a leading space. Example with
            // lineLength 10 and "Kai was born in 1994?": the line closes at "born" (13 > 10), then
            // at "1994?", which gives the lines "Kai was", "born in" and "1994?".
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
        // Strips the leading space. If the first word alone overflows, result begins with the
        // newline instead, and that newline is the character dropped.
        return result.Substring(1, result.Length - 1);
    }
}
