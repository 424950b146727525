/*
 * A quiz sub-game with two phases. First it shows a picture for 12.3 seconds, with a countdown
 * label and a shrinking bar. Then it destroys the picture and asks questions in shuffled order,
 * judged by which button collider was clicked. Three right answers send completeSmall to the
 * control object, and a wrong one sends youLose; either way this object deactivates itself. Start
 * resets the state each time, and OnEnable restarts a question after a pause.
 */
using UnityEngine;
using System.Collections;

public class game0_small : MonoBehaviour {
	
	public string[] STRquestion;
	public string[] STRo0;
	public string[] STRo1;
	public string[] STRo2;
	public string[] STRo3;
	/// <summary>
	/// For each question, the index (0 to 3) of the right option, compared against the clicked
	/// button's index.
	/// </summary>
	public int[] arrCorrect;
	
	public int[] randomArray;
	
	public UILabel[] questionUI;
	public UILabel countdown;
	public GameObject quizGroup;
	public GameObject picture;
	
	private bool watching = true;
	private int count = 0;
	public Collider2D[] button;
	
	private float oriTime = 12.3f;
	public float timeWatch;
	public float timePercen;
	public GameObject timeBack;
	public GameObject timeScale;
	
	public GameObject control;
	
	public GameObject background;
	
	// Use this for initialization
	void Start () {
		randomArray = new int[STRquestion.Length];
		for(var i=0; i<STRquestion.Length; i++)
			randomArray[i] = i;
		RandomizeArray(randomArray);

		// Absolute time at which the watch phase ends; Update measures the remaining time against
		// it.
		timeWatch = Time.time + oriTime;
		
		timeBack.SetActive(true);
		timeScale.SetActive(true);
		
		count = 0;
		
		// Shows 12.3 for the first frame; after that Update shows whole seconds.
		countdown.text = System.Convert.ToString(oriTime);
		
		background.SetActive(false);
		
		watching = true;
	}
	
	// A pause deactivates this game and stops a pending makeQuestion; resuming starts it again.
	void OnEnable () {
		// While watching, Update drives the flow; if the quiz is already showing, a new question
		// would only rewrite the same labels.
		if (!watching && !quizGroup.activeSelf) StartCoroutine(makeQuestion());
	}
	
	// Update is called once per frame
	void Update () {
		if(watching) {
			if(Time.time <= timeWatch) {
				
				// Truncates toward zero, so 7.9 seconds left shows 7.
				var countTime = (int)(timeWatch - Time.time);
				
				countdown.text = System.Convert.ToString(countTime);
				
				// Runs from 1 down to 0, so the bar's x scale goes from 4.8 down to 0; halfway
				// gives 2.4.
				timePercen = (timeWatch - Time.time)/oriTime;
				
				Vector3 scale = timeScale.transform.localScale;
				scale.x = 4.8f*timePercen;
				timeScale.transform.localScale = scale;
			} else {
				// Clearing watching makes this branch run only once, so the picture is destroyed
				// and the question started a single time.
				watching = false;
				
				Destroy(picture);
				countdown.text = string.Empty;
				StartCoroutine(makeQuestion());
				
				timeBack.SetActive(false);
				timeScale.SetActive(false);
				
				background.SetActive(true);
			}
		}
	
		// Clicks are ignored during the watch phase.
		if (Input.GetMouseButtonDown(0) && !watching) {
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			for(var i=0; i<button.Length; i++) {
				// OverlapPoint returns the collider under the point, and the matching button's
				// index i becomes the chosen option.
				if (button[i] == Physics2D.OverlapPoint(mousePosition)) {
					 onAnswer(i);
				}
			}
		}
	}
	
	IEnumerator makeQuestion() {
		yield return new WaitForSeconds(0.3f);
		// count walks the shuffled order, so no question repeats within a run; STRquestion needs
		// at least three entries.
		var qCount = randomArray[count];
		
		questionUI[0].text = STRquestion[qCount];
		questionUI[1].text = STRo0[qCount];
		questionUI[2].text = STRo1[qCount];
		questionUI[3].text = STRo2[qCount];
		questionUI[4].text = STRo3[qCount];
		quizGroup.SetActive(true);
	}
	
	void onAnswer(int pick) {
		quizGroup.SetActive(false);
		if(arrCorrect[randomArray[count]] == pick) {
			audio.Play();
			
			count++;
			// The third right answer finishes the sub-game.
			if(count>=3) {
				control.SendMessage("completeSmall");
				this.gameObject.SetActive(false);
			} else {
				StartCoroutine(makeQuestion());	
			}
		} else {
			control.SendMessage("youLose");
			this.gameObject.SetActive(false);
		}
	}
	
	void RandomizeArray(int[] ary) {
		for (var i = ary.Length - 1; i > 0; i--) {
			var n = Random.Range(0,i + 1);
			var temp = ary[i];
			ary[i] = ary[n];
			ary[n] = temp;
		}
	}
}
