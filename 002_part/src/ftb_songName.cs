/*
 * Shows the song name during the start delay: hidden at first, then typed in one character at a
 * time, then hidden again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ftb_songName : MonoBehaviour
{

    public string theName;
    public GameObject UIName;

    public Text txtName;

    public void callToShow (float dlTime)
    {
        StartCoroutine (takeTheShow (dlTime));
    }

    IEnumerator takeTheShow (float delayTime)
    {
        //dua ten vao
        float startShowTime = delayTime / 5;
        // The three parts take 0.65 of the delay; with a 2 s delay the name appears after 0.4 s,
        // types over 0.5 s and stays 0.4 s more, so it is gone by 1.3 s, before the song starts.
        float typingTime = delayTime / 4;
        float visiMoreTime = delayTime / 5;

        // With an empty theName this division gives a non-finite value, but the loop below then
        // never runs, so it is never waited on.
        float timeForOneCha = typingTime / theName.Length;

        this.txtName.text = string.Empty;
        yield return new WaitForSeconds (startShowTime);
        UIName.SetActive (true);

        char[] nChar = theName.ToCharArray ();
        for (int i = 0; i < nChar.Length; i++) {
            this.txtName.text += nChar [i];
            yield return new WaitForSeconds (timeForOneCha);
        }

        yield return new WaitForSeconds (visiMoreTime);
        UIName.SetActive (false);
    }
}
