/*
 * Fills the end-of-song screen: it compares the score with a best score kept in PlayerPrefs for
 * each song, writes the result text, lights the earned stars and asks AdCoMo for an ad. Its
 * buttons reload the current scene, go to the "FeelBeat" scene or open a URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class _EndFTB : MonoBehaviour
{

    public AdCoMo _AMA;
    private int pickedGame;
    public Image[] star;
    public Text inform;

    public void setUpEnd (int theScore, int numstar)
    {
        pickedGame = PlayerPrefs.GetInt ("FTB_songPick");
        // The key combines a fixed prefix with the song index that ftb_listitem stored, so each
        // song keeps its own best; song 2 uses "best_score_2".
        string keyBest = "best_score_" + pickedGame.ToString ();

        if (!PlayerPrefs.HasKey (keyBest)) {
            PlayerPrefs.SetInt (keyBest, 0);
        }

        int bestScore = PlayerPrefs.GetInt (keyBest);

        string strInForm = string.Empty;
        if (theScore <= 0) {
            if (bestScore <= 0) {
                strInForm = "NO SCORE :( ";
            } else {
                strInForm = "NO SCORE :(\nBEST: " + bestScore.ToString ();
            }
        } else {
            // A score equal to the best is shown as an ordinary score, and only a strictly higher
            // score is saved and announced as a new best.
            if (theScore <= bestScore) {
                strInForm = "SCORE: " + theScore.ToString () + "\nBEST: " + bestScore.ToString ();
            } else {
                strInForm = "new best score: " + theScore.ToString ();
                PlayerPrefs.SetInt (keyBest, theScore);
            }
            // Stars are lit only for a positive score, and numstar must not exceed star.Length;
            // playControl passes at most 3.
            if (numstar > 0) {
                for (int i = 0; i < numstar; i++) {
                    star [i].color = new Color (1, 1, 1, 1);
                }
            }
        }
        inform.text = strInForm;
        _AMA.callToShowByOrder ();
    }

    public void clickRetry ()
    {
        Application.LoadLevel (Application.loadedLevel);
    }

    public void clickQuit ()
    {
        Application.LoadLevel ("FeelBeat");
    }

    public void onFacebook ()
    {
        Application.OpenURL ("https://www.facebook.com/ExampleStudioPage");
    }

    public void clickToUrl (string theURL)
    {
        Application.OpenURL (theURL);
    }
}
