using UnityEngine;

public class DeadTime : MonoBehaviour {

	public float deadTime;
	// Use this for initialization
	void Awake () {
		// Destroys this object deadTime seconds after it wakes; the value must be set before Awake
		// runs.
		Destroy(gameObject, deadTime);
	}
}
