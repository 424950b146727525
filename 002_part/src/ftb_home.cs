// config cac file music

using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Drives the song list: three text resources with one entry per line give the song names, file
/// names and download links, and entries are matched by index.
/// </summary>
public class ftb_home : MonoBehaviour
{

    private string[] songName;
    private string[] fName;
    private string[] downloadLinks;
    public GameObject dialogManager;
    public GameObject loading;
    public GameObject[] lisItems;
    private string saveFolder;
    private string fileNameSuffix = ".mp3";
    public bool showDownloading = false;

    // Use this for initialization
    void Start ()
    {
        songName = strFromTxt ("ftb/songlist");
        fName = strFromTxt ("ftb/filename");
        // The file names and links are handed to the ftb_download component on dialogManager, so
        // index i means the same song in every array.
        dialogManager.GetComponent<ftb_download> ().fName = fName;
        downloadLinks = strFromTxt ("ftb/links");
        dialogManager.GetComponent<ftb_download> ().dLinks = downloadLinks;
        // This is the folder ftb_download writes to and gamePreload reads from, so a song counts
        // as downloaded once its mp3 is here.
        saveFolder = Application.persistentDataPath + "/downloadsongs/";
        if (!Directory.Exists (saveFolder)) {
            Directory.CreateDirectory (saveFolder);
        }
        checkAvailable ();
    }

    public string[] strFromTxt (string pathInRes)
    {
        // The resource must exist; a null result would throw when textAsset.text is read.
        TextAsset textAsset = (TextAsset)Resources.Load (pathInRes);

        ArrayList readData = new ArrayList ();
        using (System.IO.StringReader reader = new System.IO.StringReader (textAsset.text)) {
            string line;
            // ReadLine splits on \n, \r or \r\n, so each line becomes one entry and a trailing
            // newline adds no empty entry.
            while ((line = reader.ReadLine ()) != null) {
                readData.Add (line);
            }
        }
        string[] returnArr = new string[readData.Count];
        for (int i = 0; i < readData.Count; i++) {
            returnArr [i] = (string)readData [i];
        }
        return returnArr;
    }

    public void checkAvailable ()
    {
        loading.SetActive (true);
        // lisItems drives the loop, so songName and fName need at least as many entries as there
        // are rows. Status is 1 when the mp3 exists and 0 otherwise, which selects the row's
        // sprites and what a tap does in ftb_listitem.
        for (int i = 0; i < lisItems.Length; i++) {
            string theFile = saveFolder + fName [i] + fileNameSuffix;
            int status = 0;
            if (File.Exists (theFile)) {
                status = 1;
            }
            lisItems [i].GetComponent<ftb_listitem> ().setUp (songName [i], i, status);
            lisItems [i].GetComponent<ftb_listitem> ().dManager = dialogManager;
            lisItems [i].GetComponent<ftb_listitem> ().fName = fName;
        }
        loading.SetActive (false);
    }

    // Update is called once per frame
    void Update ()
    {
        // Escape returns to scene 0 only while no download dialog is open, because ftb_download
        // sets showDownloading and handles Escape itself then.
        if (!showDownloading) {
            if (Input.GetKeyUp (KeyCode.Escape)) {
                Application.LoadLevel (0);
            }
        }
    }
}
