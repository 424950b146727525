/*
 * Picks one clip from songs at random in Awake and plays it in Start.
 */
using UnityEngine;

public class introMusic : MonoBehaviour {
	public AudioClip[] songs;
	// Use this for initialization
	public void Awake () {
		int r = Random.Range(0, songs.Length);
		audio.clip = songs[r];
	}
	
	public void Start () {
		audio.Play();
	}
}
