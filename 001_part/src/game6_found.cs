using UnityEngine;

/// <summary>
/// Marks a found difference here and on the matching object in the twin picture.
/// </summary>
[System.Serializable]
public class game6_found : MonoBehaviour {

		public GameObject clone;

		public GameObject control;

	public virtual void OnMouseDown (){

			// Disabled first so a second tap cannot count the same difference again.
			collider2D.enabled = false;

			renderer.enabled = true;
			control.SendMessage("onFound");

			//find the cloned to fix it...
			// The twin is looked up by path: a child with this object's name under the clone's
			// root.
			GameObject twin = GameObject.Find(clone.name + "/" + this.gameObject.name);
			twin.renderer.enabled = true;
			twin.collider2D.enabled = false;
	}
}
