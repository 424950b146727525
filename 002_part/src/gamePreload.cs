/*
 * Prepares the picked song before play. It loads beat times, durations and types from text
 * resources, turns long notes into hold notes, and places one orb per note (two for double notes)
 * along z under oGroup, so distance matches time. It then passes speed and note count to
 * playControl, sets the song name and loads the downloaded mp3, showing the start button once the
 * clip is ready. setUpStat must run before loadArrayAndConvert, which needs moveSpeed and the
 * prefab lengths.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.IO;

public class gamePreload : MonoBehaviour
{

    public GameObject pregame, oGroup;
    public GameObject btnStart;
    public GameObject prfHoldOrb, prfHoldTrail;
    public GameObject[] orbs;
    private float[] beatTime, beatDuration;
    private int[] beatType;
    private float hOrbLength;
    private float hTrailLength;
    public randomizeArray rdma;
    public float timeToReachOrb, firstOrbPosi, moveSpeed, padZ = -4;
    public float delayToStart = 2;
    private playControl gControl;
    private string txtPrefix = "ftb/";
    //thong tin 
    private int thePickedSong = 0;

    // Use this for initialization
    void Start ()
    {
        pregame.SetActive (true); //set nay la kieu muc bao text
        // With no stored pick, song 0 is used.
        if (!PlayerPrefs.HasKey ("FTB_songPick")) {
            PlayerPrefs.SetInt ("FTB_songPick", 0);
        }
        thePickedSong = PlayerPrefs.GetInt ("FTB_songPick");
        setUpStat ();
        loadArrayAndConvert ();
        creatTheOrbs ();
    }

    private void setUpStat ()
    {
        // moveSpeed is in world units per second: an orb covers firstOrbPosi - padZ in
        // timeToReachOrb; firstOrbPosi 16, padZ -4 and 2 s give 10 units/s.
        float theVariation = firstOrbPosi - padZ;
        moveSpeed = theVariation / timeToReachOrb;
        // The prefabs' z scales serve as the length of a hold head and of one trail segment.
        hOrbLength = prfHoldOrb.transform.localScale.z;
        hTrailLength = prfHoldTrail.transform.localScale.z;
    }

    // edit cac duration type trc khi dua vao phan music
    private void loadArrayAndConvert ()
    {
        // The three files are parallel, one value per line, so index i in each describes the same
        // beat; type and duration need at least as many lines as time.
        beatTime = loadFromTxt ("time");
        beatDuration = loadFromTxt ("duration");
        float[] typeLoaded = loadFromTxt ("type");
        beatType = new int[typeLoaded.Length];
        for (int i = 0; i < typeLoaded.Length; i++) {
            beatType [i] = (int)typeLoaded [i];
        }
        //fix duration co the mo dai ra thi chuyen dang
        //theo toc do bay 8 trail, va thoi gian o ngoai la 2*hOrbLength/2, trung binh 1 orb la 1.5Length
        float minimDurMake = (hOrbLength / 2) + (8 * hTrailLength);
        // A note becomes a hold only if its duration covers half a head plus eight trail segments;
        // with head 1, trail 0.5 and speed 10 that is (0.5 + 4) / 10 = 0.45 s, so 0.45 s or more
        // turns type 0 into 2 and 1 into 3, and other types stay as they are.
        float minimDurTime = minimDurMake / moveSpeed;
        for (int i = 0; i < beatDuration.Length; i++) {
            if (beatDuration [i] >= minimDurTime) {
                if (beatType [i] == 0) {
                    beatType [i] = 2;
                } else if (beatType [i] == 1) {
                    beatType [i] = 3;
                }
            }
        } //end for
    }

    public float[] loadFromTxt (string suffix)
    {
        string fileName = PlayerPrefs.GetString ("ftb_fileName");
        // The stored file name plus the suffix gives the resource, e.g. "ftb/" + name + "time".
        string theResPath = txtPrefix + fileName + suffix;
        TextAsset textAsset = (TextAsset)Resources.Load (theResPath);

        ArrayList readData = new ArrayList ();
        using (System.IO.StringReader reader = new System.IO.StringReader (textAsset.text)) {
            string line;
            while ((line = reader.ReadLine ()) != null) {
                readData.Add (line);
            }
        }
        float[] returnArr = new float[readData.Count];
        // When a line does not parse, TryParse leaves 0 in that entry, so a blank or bad line
        // reads as 0.
        for (int i = 0; i < readData.Count; i++) {
            // The files write a decimal point, so they are read with the invariant culture whatever
            // the device's locale.
            float.TryParse ((string)readData [i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out returnArr [i]);
        }
        return returnArr;
    }

    //tao cac control orb
    public void creatTheOrbs ()
    {
        // Each orb starts where, moving at moveSpeed, it reaches padZ at delayToStart + beatTime;
        // speed 10, delay 2, beat at 3 s and padZ -4 give z = 46. Type 0 is one tap orb, 1 two tap
        // orbs, 2 one hold and 3 two holds.
        for (int i = 0; i < beatTime.Length; i++) {
            //orbs
            float theZ = moveSpeed * (delayToStart + beatTime [i]) + padZ;
            if (beatType [i] == 0) {
                // Random.Range with int bounds excludes the upper bound, so the lane index stays
                // within orbs.
                int theID = Random.Range (0, orbs.Length);
                creatNormalOrb (theID, i, theZ);
            } else if (beatType [i] == 1) {
                // The two orbs of a double note take their lanes from the first two entries of
                // rdma's array, so orbs needs at least two entries.
                int[] theIDs = rdma.creatAnSimpleIntArray (orbs.Length);
                theIDs = rdma.shuffleInt (theIDs);
                creatNormalOrb (theIDs [0], i, theZ);
                creatNormalOrb (theIDs [1], i, theZ);
            } else if (beatType [i] == 2) {
                int theID = Random.Range (0, orbs.Length);
                creatHoldOrb (theID, i, theZ);
            } else if (beatType [i] == 3) {
                int[] theIDs = rdma.creatAnSimpleIntArray (orbs.Length);
                theIDs = rdma.shuffleInt (theIDs);
                creatHoldOrb (theIDs [0], i, theZ);
                creatHoldOrb (theIDs [1], i, theZ);
            }
        }
        // Combine runs after every orb exists, since only current children of oGroup are batched;
        // the group can still be moved as a whole, which playControl relies on when it translates
        // oGroup.
        StaticBatchingUtility.Combine (oGroup);
        gControl = this.GetComponent<playControl> ();
        gControl.moveSpeed = this.moveSpeed;
        // setStarStep gets the number of beats, not of orbs, so a double note counts once here.
        gControl.setStarStep (beatTime.Length);
        //set name of music
        songNameSet ();
        // playControl reads audio.clip.length, so the start button is shown only after the clip
        // has loaded.
        StartCoroutine (loadTheMusic ());
    }

    private void creatNormalOrb (int posiForOrb, int orderInArr, float theZ)
    {
        Vector3 thePosi = orbs [posiForOrb].transform.position;
        thePosi.z = theZ;
        // The lane's template orb is copied at its own x and y with the beat's z, and the name
        // carries the beat index, so both orbs of a double share a name.
        GameObject go1 = (GameObject)Instantiate (orbs [posiForOrb], thePosi, Quaternion.identity);
        go1.transform.parent = oGroup.transform;
        go1.name = "Orb " + orderInArr.ToString ();
    }

    private void creatHoldOrb (int posiForOrb, int orderInArr, float theZ)
    {
        //tao 1 orb bonh to
        Vector3 thePosi = orbs [posiForOrb].transform.position;
        thePosi.z = theZ;
        GameObject goHold = (GameObject)Instantiate (prfHoldOrb, thePosi, Quaternion.identity); //tao trail cho hold orb nay
        goHold.transform.parent = oGroup.transform;
        goHold.name = "Orb " + orderInArr.ToString ();
        //set up number of trails to spawn and def diferent positions
        float timeLength = beatDuration [orderInArr];
        float durationConvert = timeLength * moveSpeed;
        // Trails fill the duration minus the head, truncated: 1 s at speed 10 is 10 units, and
        // with head 1 and trail 0.5 that is (10 - 1) / 0.5 = 18 trails.
        int numOfTrails = (int)((durationConvert - hOrbLength) / hTrailLength);

        // The first trail's centre sits right behind the head (head centre + half head + half
        // trail), and each next one is one trail length further along z.
        float firstDelta = thePosi.z + (hOrbLength / 2) + (hTrailLength / 2);
        GameObject[] allTrails = new GameObject[numOfTrails];
        for (int i = 0; i < numOfTrails; i++) {
            Vector3 pTouch = goHold.transform.position;
            pTouch.z = firstDelta + (i * hTrailLength);
            allTrails [i] = (GameObject)Instantiate (prfHoldTrail, pTouch, prfHoldTrail.transform.rotation);
            allTrails [i].transform.parent = goHold.transform;
        }
        // padDetect reads this array to score the trails while held and to grey out the rest when
        // the hold fails.
        goHold.GetComponent<holdOrb> ().myTrails = allTrails;
    }

    private void songNameSet ()
    {
        string theResPath = "ftb/songlist";
        TextAsset textAsset = (TextAsset)Resources.Load (theResPath);

        ArrayList readData = new ArrayList ();
        using (System.IO.StringReader reader = new System.IO.StringReader (textAsset.text)) {
            string line;
            while ((line = reader.ReadLine ()) != null) {
                readData.Add (line);
            }
        }
        string[] songNames = new string[readData.Count];
        for (int i = 0; i < readData.Count; i++) {
            songNames [i] = (string)readData [i];
        }
        // The name is taken by the same index as in the song list, which must have an entry for
        // thePickedSong.
        this.GetComponent<ftb_songName> ().theName = songNames [thePickedSong];
    }

    IEnumerator loadTheMusic ()
    {
        string theNameOfFile = PlayerPrefs.GetString ("ftb_fileName");
        string fileNameSuffix = ".mp3";
        string saveFolder = Application.persistentDataPath + "/downloadsongs/";
        string theFilePath = saveFolder + theNameOfFile + fileNameSuffix;
        WWW www2 = new WWW ("file://" + theFilePath);
        yield return www2;
        this.audio.clip = www2.GetAudioClipCompressed (false, AudioType.MPEG);
        btnStart.SetActive (true);
    }
}
