/*
 * Pause dialog: each time it is enabled it requests an ad, and its buttons resume play through
 * playControl, reload the scene or go to the "FeelBeat" scene.
 */
using UnityEngine;

public class _PauseFTB : MonoBehaviour
{

    public AdCoMo _ACM;
    public playControl pControl;

    void OnEnable ()
    {
        this._ACM.callToShowByOrder ();
    }

    public void clickResume ()
    {
        pControl.onResume ();
        this.gameObject.SetActive (false);
    }

    public void clickRetry ()
    {
        Application.LoadLevel (Application.loadedLevel);
    }

    public void clickQuit ()
    {
        Application.LoadLevel ("FeelBeat");
    }
}
