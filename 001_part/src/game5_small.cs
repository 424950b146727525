/*
 * Runs one timed round with a countdown label and a shrinking bar; tapping button element 0 sends
 * completeSmall to control, tapping another element or running out of time sends youLose, and then
 * the round destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class game5_small : MonoBehaviour {

		public GameObject control;
		public Collider2D[] button;
		public UILabel countdown;

		private float oriTime = 12.3f;
		public int endTime;

		public GameObject timeBack;
		public GameObject timeScale;
	
	public virtual void Start (){

			timeBack.SetActive(true);
			timeScale.SetActive(true);

			countdown.text = "12";
			endTime = (int)(Time.time+oriTime);
	}

	public virtual void Update (){

			if(Time.time < endTime){

					int countTime = (int)(endTime - Time.time);
					countdown.text = countTime.ToString();

					// endTime is truncated to whole seconds, so the bar starts below full width:
					// at Time.time 5.4, endTime is 17 and per is 11.6/12.3, about 0.94, giving a
					// width of about 4.5.
					float per = (endTime - Time.time)/oriTime;
					Vector3 scale = timeScale.transform.localScale;
					scale.x = 4.8f*per;
					timeScale.transform.localScale = scale;

					if (Input.GetMouseButtonDown(0)) {
							Vector2 wayPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

							for (int x = 0; x<button.Length; x++) {
									if(button[x] == Physics2D.OverlapPoint(wayPoint)){

											timeBack.SetActive(false);
											timeScale.SetActive(false);
											countdown.text = string.Empty;

										if (x == 0) {
												control.SendMessage("completeSmall");

										}else{
												control.SendMessage("youLose");
										}
											
										Destroy(gameObject);
									}
							}
					}

			}else{

					control.SendMessage("youLose");
					Destroy(gameObject);
			}


	}
}
