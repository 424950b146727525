/*
 * One row of the song list: setUp shows a song name and picks sprites by status, and a tap either
 * opens the download dialog for a song not yet downloaded or stores the pick in PlayerPrefs and
 * loads the play scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ftb_listitem : MonoBehaviour
{

    private int songcode, avai;
    private string theName, nameOfPlayScene = "ftb_play";
    public string[] fName;
    public Text txt;
    public Image btBack, btAction;
    public Sprite[] lBack, lAction;
    public GameObject dManager;

    public void setUp (string songname, int id, int status) //0 = not download, 1= nomal, 2= new
    {
        this.txt.text = songname;
        theName = songname;
        songcode = id;
        avai = status;
        // status indexes both sprite arrays, so each needs an entry for every status used;
        // ftb_home passes 0 or 1.
        btBack.sprite = lBack [status];
        btAction.sprite = lAction [status];
    }

    public void chooseThis ()
    {
        if (avai == 0) {
            dManager.SetActive (true);
            dManager.GetComponent<ftb_download> ().callToDownload (theName, songcode);
        } else {
            // gamePreload and _EndFTB read these two keys in the play scene to pick the beat
            // files, the audio file, the song name and the best-score key.
            PlayerPrefs.SetInt ("FTB_songPick", songcode);
            PlayerPrefs.SetString ("ftb_fileName", fName [songcode]);
            Application.LoadLevel (nameOfPlayScene);
        } //vao choi
    }
}
