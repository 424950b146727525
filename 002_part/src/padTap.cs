using UnityEngine;

/// <summary>
/// One pad: turns touches on its 2D collider into taps and keeps whether a finger is holding.
/// </summary>
public class padTap : MonoBehaviour
{
    public GameObject theTarget, tapEff, pare;
    public GameObject[] trails;
    public playControl gControl;
    public float distanceForClick;
    public bool holding;

    // Use this for initialization

    void Start ()
    {
        // Depth for ScreenToWorldPoint, taken from the parent's local z.
        distanceForClick = pare.transform.localPosition.z;
    }
    // Update is called once per frame
    void Update ()
    {
        if (Input.touchCount > 0) {
            for (int i = 0; i < Input.touchCount; i++) {
                Vector3 touchWS = Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (i).position.x, Input.GetTouch (i).position.y, distanceForClick));
                if (this.gameObject.collider2D == Physics2D.OverlapPoint (touchWS)) {
                    // Only the first touch over this pad is handled; the break skips the rest.
                    if (Input.touches [i].phase == TouchPhase.Began) {
                        holding = true;
                        onTap ();
                    }
                    // holding is cleared when the finger lifts or the touch is canceled.
                    if (Input.touches [i].phase == TouchPhase.Ended || Input.touches [i].phase == TouchPhase.Canceled) {
                        holding = false;
                    }
                    break;
                }
            } //ret for
        }
    }

    void onTap ()
    {
        if (theTarget != null) {
            string theTag = theTarget.tag;
            if (theTag == "theOrb") {
                tapSuccess ();
            } else if (theTag == "holdOrb") {
                theTarget.GetComponent<holdOrb> ().imActivated = true;
                theTarget.GetComponent<MeshRenderer> ().enabled = false;
                // As after a tap: the head is no longer a target, and leaving the pad is no miss.
                theTarget.tag = "Untagged";
                theTarget = null;

                CFX_SpawnSystem.GetNextObject (tapEff, true);
            }
        }
    }

    void tapSuccess ()
    {
        //spawn effect from script
        CFX_SpawnSystem.GetNextObject (tapEff, true);

        //check quality
        float orbPosiInZ = theTarget.transform.position.z;
        // Positive means the orb has not yet reached the pad.
        float deltaZ = orbPosiInZ - this.gameObject.transform.position.z;

        int scoreValue = 0;
        // Perfect is within 0.3 either side, great is up to 1 late or 0.8 early, good is anything
        // further.
        if (deltaZ >= -0.3f && deltaZ <= 0.3f) {//perfect
            scoreValue = 4;
        }
        if ((deltaZ < -0.3f && deltaZ >= -1) || (deltaZ <= 0.8f && deltaZ > 0.3f)) {//great
            scoreValue = 2;
        }
        if (deltaZ < -1 || deltaZ > 0.8f) {//good
            scoreValue = 1;
        }
        gControl.gainScore (scoreValue);
        theTarget.SetActive (false);
        // Removing the tag keeps the hidden orb from being picked up again as a target.
        theTarget.tag = "Untagged";
        theTarget = null;
    }
}
