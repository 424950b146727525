// script se thuc hien viec tai file mp3 ve may

using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Download dialog: asks, fetches the mp3 for one song index and writes it under
/// persistentDataPath.
/// </summary>
public class ftb_download : MonoBehaviour
{
    //chua cac duong dan de tai ve
    public string[] dLinks;
    //chua phuong ban be
    public GameObject gConfirm, gDownloading, gError;
    //chua ten file de save
    public string[] fName;
    //chua phuon thuc sua so
    private string theLink;
    private string filePath;
    private string saveFolder;
    private string fileNameSuffix = ".mp3";
    //cac huong tuong tac
    public Text ask;
    public Text errText;
    public RectTransform scaleFront;
    public RectTransform scaleBack;
    private float fullScale;
    private WWW connection;
    public ftb_home mainControl;
    private bool runningDownload, completeDownload;
    //ads
    public AdCoMo _AMA;

    /// <summary>
    /// id indexes both dLinks and fName, so the two lists from ftb_home must line up;
    /// showDownloading blocks the home screen's Escape handler.
    /// </summary>
    public void callToDownload (string name, int id)
    {
        mainControl.showDownloading = true;

        runningDownload = false;
        completeDownload = false;
        gConfirm.SetActive (true);
        gDownloading.SetActive (false);
        gError.SetActive (false);

        theLink = dLinks [id];
        // Must match the folder and suffix used by ftb_home and gamePreload, or a downloaded song
        // will not be found.
        saveFolder = Application.persistentDataPath + "/downloadsongs/";
        filePath = saveFolder + fName [id] + fileNameSuffix;

            ask.text = "Download the song '" + name + "' ?";
    }

    //cancel on ask xoa bo dialog
    public void cancelOnAsk ()
    {
        mainControl.showDownloading = false;
        _AMA.callToShowByOrder ();
        this.gameObject.SetActive (false);
    }

    public void confirmDownload () //chap nhan voi noi dung hien tai dang hien thi
    {
        gConfirm.SetActive (false);
        gDownloading.SetActive (true);

        // The back bar's width is the 100% mark; the front bar grows from 0 to it with progress.
        fullScale = scaleBack.sizeDelta.x;
        scaleFront.sizeDelta = new Vector2 (0, scaleFront.sizeDelta.y);
        StartCoroutine (runTheDownload ());
    }

    //chay qua trinhh download
    IEnumerator runTheDownload ()
    {
        runningDownload = true;
        connection = new WWW (theLink);

        // The screen stays awake and runInBackground keeps the download going while unfocused.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;
        yield return connection;

        // Clearing runningDownload here stops Update from reading progress on a finished request.
        runningDownload = false;
        if (connection.error != null) {
            runningDownload = false;
            gDownloading.SetActive (false);
            gError.SetActive (true);
            errText.text = connection.error;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        } else {
            completeDownload = true;
            // The folder is created again in case it was removed after the home screen started.
            if (!Directory.Exists (saveFolder)) {
                Directory.CreateDirectory (saveFolder);
            }
            File.WriteAllBytes (filePath, connection.bytes);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            // Refreshes the list so the song now shows as available.
            mainControl.checkAvailable ();
            cancelOnAsk ();
        }
    }

    //khi download dang thuc hien
    public void cancelOnDownloading ()
    {
        if (connection != null) {
            connection.Dispose ();
        }
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        cancelOnAsk ();
    }

    void Update ()
    {
        if (runningDownload) {
            // Progress runs 0 to 1, so a 200-wide back bar with progress 0.5 gives a 100-wide
            // front bar.
            float theValue = connection.progress * fullScale;
            scaleFront.sizeDelta = new Vector2 (theValue, scaleFront.sizeDelta.y);
            if (connection.error != null) {
                runningDownload = false;
                gDownloading.SetActive (false);
                gError.SetActive (true);
                errText.text = connection.error;
            } else if (completeDownload) {
                runningDownload = false;
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
                mainControl.checkAvailable ();
                cancelOnAsk ();
            }
        } else {
            // Escape closes the dialog only when no download is running.
            if (Input.GetKeyUp (KeyCode.Escape)) {
                cancelOnAsk ();
            }
        }
    }
}
