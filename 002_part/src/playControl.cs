/*
 * Runs a song once gamePreload has placed the orbs: onFighting shows the play UI, starts the name
 * display and plays the audio after delayToStart, and Update moves oGroup toward the pads and
 * counts down the remaining time. gainScore and onMiss keep score and combo, and onPause and
 * onResume stop and restart the song while shifting its start time. One second after the clip
 * ends, theGameEnd stops play, gives 0 to 3 stars and passes score and stars to the end dialog.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class playControl : MonoBehaviour
{

    public GameObject pregame, playlayout;
    public GameObject _dialogPause, _dialogEnd;
    public GameObject _gameUI;
    public GameObject oGroup, pGroup;
    private bool playing = false;
    public float moveSpeed, startSongTime, pauseTime;
    public Vector3 vtMove;
    private int theScore = 0, combo = 0, successTap, totalTap;
    public Text txtScore, txtDura;

    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 1;
        playlayout.SetActive (false);
        _dialogPause.SetActive (false);
        _dialogEnd.SetActive (false);
        _gameUI.SetActive (false);

        pGroup.SetActive (false);
        txtScore.text = string.Empty;
        txtDura.text = string.Empty;
    }

    //0== miss, 1 - 2- 3 star
    public void setStarStep (int totalBeat)
    {
        totalTap = totalBeat;
    }

    public void onFighting ()
    {
        pregame.SetActive (false);
        playlayout.SetActive (true);
        _gameUI.SetActive (true);
        pGroup.SetActive (true);
        // The whole group moves toward -z at moveSpeed, so no orb needs its own movement.
        vtMove = new Vector3 (0, 0, -moveSpeed);
        float theDelay = this.GetComponent<gamePreload> ().delayToStart;
        // startSongTime is when the audio starts, the same delay gamePreload added to each orb's
        // z, so orbs reach the pads in time with the music.
        startSongTime = Time.time + theDelay;

        this.GetComponent<ftb_songName> ().callToShow (theDelay); 
        StartCoroutine (toPlaySong (theDelay));

        txtScore.text = "0";
        playing = true;
    }

    IEnumerator toPlaySong (float delay)
    {
        yield return new WaitForSeconds (delay);
        audio.Play ();
    }

    // Update is called once per frame
    void Update ()
    {
        if (playing) {
            oGroup.transform.Translate (vtMove * Time.deltaTime);
            //crazy timer =))
            if (Time.time <= startSongTime + audio.clip.length) {
                string minuteStr = ((int)((audio.clip.length + startSongTime - Time.time) / 60)).ToString ();
                string secondStr = ((int)((audio.clip.length + startSongTime - Time.time) % 60)).ToString ();
                txtDura.text = minuteStr + " : " + secondStr;

                if (Input.GetKeyDown (KeyCode.Escape)) {
                    onPause ();
                }
            }
            // The end fires one second after the clip's scheduled end.
            if (Time.time >= startSongTime + audio.clip.length + 1) { //+ delta time ket thuc tran dau, ket thucthuc
                playing = false;
                theGameEnd ();
            }
        }
    }

    public void gainScore (int quality)
    {
        // successTap counts every scoring call, including each hold trail segment and each orb of
        // a double note.
        successTap++;
        combo++;
		
        // combo is raised before the multiplier is chosen, so the 10th hit in a row is already
        // doubled; below 10 the multiplier is 1, then 2 from 10, 3 from 30, 4 from 60, 5 from 90
        // and 6 from 120, so a perfect 4 at combo 35 adds 12.
        int comboMul = 1;
        int result = 0;
        if (combo >= 10 && combo < 30) {
            comboMul = 2;
        } else if (combo >= 30 && combo < 60) {
            comboMul = 3;
        } else if (combo >= 60 && combo < 90) {
            comboMul = 4;
        } else if (combo >= 90 && combo < 120) {
            comboMul = 5;
        } else if (combo >= 120) {
            comboMul = 6;
        }
        result = quality * comboMul;
        theScore += result;
        txtScore.text = theScore.ToString ();
    }

    public void onMiss ()
    {
        combo = 0;
    }

    public void onPause ()
    {
        // Pausing works only while the song is playing, not during the start delay or after the
        // clip's end.
        if (Time.time <= startSongTime + audio.clip.length && Time.time > startSongTime) {
            audio.Pause ();
            playing = false;
            playlayout.SetActive (false);
            _gameUI.SetActive (false);
            pGroup.SetActive (false);
            _dialogPause.SetActive (true);
            pauseTime = Time.time;
        }
    }

    public void onResume ()
    {
        // Time.time keeps running while paused, so startSongTime is moved by the paused span;
        // paused at 30 and resumed at 35 with start 10 gives 15, keeping the timer and end check
        // in step. Orbs stood still because playing was false.
        startSongTime = startSongTime + Time.time - pauseTime;
        playlayout.SetActive (true);
        _gameUI.SetActive (true);
        pGroup.SetActive (true);
        audio.Play ();
        playing = true;
    }

    private void theGameEnd ()
    {
        //dat dng len 0 star la quit khi chua hoan syvaza bat ban
        audio.Stop ();
        playing = false;
        playlayout.SetActive (false);
        _gameUI.SetActive (false);
        pGroup.SetActive (false);
        // One star for any hit, two for half of totalTap, three for two thirds; with 30 notes, 15
        // and 20 hits.
        int numStar = 0;
        if (successTap > 0) {
            numStar = 1;
        }
        // totalTap / 2 and the two-thirds threshold use integer division and round down; 31 notes
        // need 15 and 20 hits.
        if (successTap >= totalTap / 2) {
            numStar = 2;
        }
        if (successTap >= ((totalTap * 2) / 3)) {
            numStar = 3;
        }
        _dialogEnd.SetActive (true);
        // The end dialog shows the result, saves a new best score and requests an ad.
        _dialogEnd.GetComponent<_EndFTB> ().setUpEnd (theScore, numStar);
    }
}
