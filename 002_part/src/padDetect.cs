/*
 * Trigger on a tap pad that tracks the orb over the pad for padTap and scores hold trails.
 * Entering or staying sets the first orb as target and takes the first hold's trails; while the
 * pad is held, each trail it touches scores 1 and is hidden with an effect. An untapped target, a
 * trail or an unactivated hold head leaving the trigger resets the combo, and a failed hold greys
 * out its remaining trails.
 */
using UnityEngine;

public class padDetect : MonoBehaviour
{
    public padTap pControl;
    public playControl gControl;
    public GameObject holdSuccess;

    void OnTriggerEnter (Collider other)
    {
        makeTheDetect (other);
    }

    void OnTriggerStay (Collider other)
    {
        // Stay repeats the check so that once a tap clears the target, the next orb already inside
        // the trigger becomes the target.
        makeTheDetect (other);
    }

    void makeTheDetect (Collider other)
    {
        string theTag = other.transform.gameObject.tag;
        if (theTag == "theOrb" || theTag == "holdOrb") {
            // Only one target is held at a time; the current one must be tapped or leave before
            // another is taken.
            if (!pControl.theTarget) {
                pControl.theTarget = other.transform.gameObject;
            }

            if (theTag == "holdOrb") {
                // Trails are taken only while the array is empty; failOnHold empties it again so
                // the next hold can fill it.
                if (pControl.trails.Length <= 0) {
                    pControl.trails = other.transform.gameObject.GetComponent<holdOrb> ().myTrails;
                }
            }
        } else if (theTag == "holdTrail" && pControl.holding) {
            gControl.gainScore (1);
            GameObject aSuccess = CFX_SpawnSystem.GetNextObject (holdSuccess, false);
            aSuccess.transform.position = other.transform.position;
            aSuccess.SetActive (true);
            other.transform.gameObject.SetActive (false);
        }
    }

    //truong hop fail khi miss 1 hol orb
    void failOnHold ()
    {
        if (pControl.trails.Length > 0) {
            GameObject[] tempArr = pControl.trails;
            // Only active trails are greyed; trails already scored were deactivated and stay
            // hidden.
            for (int i = 0; i < tempArr.Length; i++) {
                if (tempArr [i].activeInHierarchy) {
                    tempArr [i].GetComponent<MeshRenderer> ().material.color = new Color (0.5f, 0.5f, 0.5f);
                }
            } //for
            pControl.trails = new GameObject[0];   
        } //if 
        gControl.onMiss ();
    }

    void OnTriggerExit (Collider other)
    {
        // A target that is still set when it leaves passed without a tap, because a successful tap
        // clears theTarget and untags the orb.
        if (pControl.theTarget && other.transform.gameObject == pControl.theTarget) {
            pControl.theTarget = null;
            gControl.onMiss ();
        }
        //set case ducing holding 1 trail
        string theTag = other.transform.gameObject.tag;
        // Scored trails were deactivated, so a trail that leaves the pad was not scored while held
        // and fails the hold.
        if (theTag == "holdTrail") {
            failOnHold ();
        }
        //hoac edm chua bam pha ra
        if (theTag == "holdOrb" && !other.transform.gameObject.GetComponent<holdOrb> ().imActivated) {
            failOnHold ();
        }
    }
}
