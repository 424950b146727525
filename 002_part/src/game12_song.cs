/*
 * Runs a name-that-song round. Song indices are shuffled, the clip at the first shuffled index
 * plays, and that song's name appears among shuffled decoys on the option labels. A tap on an
 * option stops the clip and reports to smallControl with onCorrectSmall or onWrong, judged by
 * comparing the label text with theCorrect. A randomizeArray component must be on the same
 * GameObject, and songs must line up index for index with songName.
 */
using UnityEngine;
public class game12_song : MonoBehaviour {
	public AudioClip[] songs;
	public TextMesh[] options;
	public string theCorrect="";
	public GameObject smallControl;
	public GameObject correctCover;
	private string[] songName={"Overdose","MAMA","Growl","3.6.5","XOXO","Baby Don't Cry","Black Pearl",
                    "Dont Go","Heart Attack","Let Out The Beast","Lucky","Miracles In December",
                    "My Lady","My Turn To Cry","History","The First Snow","Wolf","Love Love Love","The Star"};
	private bool playing = true;	

	void Start(){
        randomizeArray ra = gameObject.GetComponent<randomizeArray>();
        int[] songsRandom = ra.creatAnSimpleIntArray(songName.Length);
        songsRandom = ra.shuffleInt(songsRandom);
        theCorrect = songName[songsRandom[0]];
        audio.clip = songs[songsRandom[0]];

        // The first options.Length shuffled indices always include the correct one at slot 0. The
        // second shuffle moves it to a random label, so options.Length must not exceed
        // songName.Length.
        int[] optionsRandom = new int[options.Length];
        for(int i=0;i<options.Length;i++){
            optionsRandom[i] = songsRandom[i];
        }
        optionsRandom = ra.shuffleInt(optionsRandom);
        for (int i = 0; i < options.Length;i++){
            options[i].text = songName[optionsRandom[i]];
        }
        audio.Play();
    }	
	void Update () {
		if(Input.GetMouseButton(0) && playing){
			Vector2 position  = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for(var i=0;i<options.Length;i++){
				if(options[i].collider2D == Physics2D.OverlapPoint(position)){
					// Cleared before reporting so that holding the button over an option sends
					// only one message.
					playing = false;
					audio.Stop();
					if(options[i].text == theCorrect){
						correctCover.SetActive(true);
						smallControl.SendMessage("onCorrectSmall");
					}else{
						smallControl.SendMessage("onWrong");
					}			
				}
			}
		}
	}
}
