/*
 * Runs the tree round with three lives shown as hearts. tapTime re-enables the tap bar for another
 * try. tree_deadline reports misses through onFalse, tree_thetree reports a hit through onSuccess,
 * and the third miss sends onSmallWrong to theControl.
 */
using UnityEngine;
using System.Collections;

public class tree_control : MonoBehaviour {
	public GameObject[] heart;
	public GameObject tapbar;
	public GameObject structure;
	public GameObject theTree;
	public GameObject resu; //"bien hoa nghi'
	public GameObject firework;
	public GameObject theControl;
	public GameObject dline;
	public AudioClip[] sounds;//wrong,correct
	private int lives=3;

	void Start () {
		tapTime();
	}
	
	void tapTime(){
		tapbar.SetActive(true);
		tapbar.SendMessage("setTimeToTap",true);
	}
	
	void onFalse(){
		// heart[lives-1] is the last visible heart, so heart needs at least three entries.
		heart[lives-1].SetActive(false);
		lives--;
		if(lives <=0){
			theControl.SendMessage("onSmallWrong");
		}else{
			audio.clip = sounds[0];
			audio.Play();
			tapTime();
		}
	}
	
	void onSuccess(){
		dline.SetActive(false);
		theTree.audio.Stop();
		
		audio.clip = sounds[1];
		audio.Play();
		structure.SetActive(false);
		foreach(GameObject he in heart){
			he.SetActive(false);
		}
		iTween.MoveTo(theTree, new Vector3(0,0,-1),2.5f);
		iTween.ScaleTo(theTree, new Vector3(0.6f,0.6f,1),3.1f);
		StartCoroutine(informSucces());
	}
	
	/// <summary>
	/// resu shows at once and the firework appears after 2.8 seconds. Completion is reported 3.2
	/// seconds later, six seconds after the hit.
	/// </summary>
	IEnumerator informSucces(){
		resu.SetActive(true);
		yield return new WaitForSeconds(2.8f);
		GameObject fwr = (GameObject)Instantiate(firework,new Vector3(0,0,1),Quaternion.identity);
		fwr.transform.parent = gameObject.transform;	
		yield return new WaitForSeconds(3.2f);
		theControl.SendMessage("onCompleteSmall");
	}
}
