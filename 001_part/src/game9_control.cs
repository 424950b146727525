/*
 * Runs a ten-question quiz. Start shuffles the indexes of the question bank, and makeQuestion
 * shows the question at position count in that shuffled order, filling four answer labels from
 * str0 to str3 at the same index. One index reads all six parallel arrays (strQuestion,
 * strCorrect, str0 to str3), so they must keep the same length and order. A click on button i
 * calls onAnswer, which compares opt[i] with theCorrect as text. A right answer raises count and
 * loads the next question, the tenth ends the game with eDialog, and any wrong answer opens
 * lDialog at once.
 */
using UnityEngine;
using System.Collections;

public class game9_control : MonoBehaviour {
	private string[] strQuestion = new string[]{
		"For the Olympics and World Tournaments, the dimensions of basketball court are?", //28mx15m
		"During World War II, when did Germany attack France?", //1940
		"Total number of bones in human body ?", //206
		"Which of the following is the headquarters of World Trade Organisation(WTO)?", //Geneva
		"The hottest planet is", //Venus
		"Jupiter is larger than the earth by about", //10 times
		"The world highest waterfall is in", //Venezuela
		"When was the first e-mail sent?", //1971
		"Nobel prize are distributed annually at", //Stockholm
		"The Oscar Award was won 36 times by", //Walt Disney
		"Which of the following films won seven Oscar Awards in 1991?", //Dances with Wolves
		"The richest source of vitamin D is", //Cod liver oil
		"Author of Around the World in Eighty Days is", //Jules Verne
		"Who is the Father of English Poetry?", //Chaucer
		"Who said 'Man is a political animal'?", //Aristotle
		"The Gathering Storm is written by", //Winston Churchill
		"What is the main component of biogas and natural gas?", //Methane
		"Rocket engine works on the principle of", //Newtons third law
		"A red object, when seen through a thick blue glass, appears", //Black
		"Which vitamin is destroyed by cooking?", //Vitamin C
		"Waterloo is located in", //Belgium
		"Which company name is based on river name?", //Nokia
		"Which personality has written a book titled 'Business @ the speed of Thought'?", //Bill Gates
		"USB is … ?", //Universal Serial Bus
		"Who is the Father of Economics?", //Adam Smith
		"What kind of signals used by Television remote?", //Infrared
		"Which was not involved in first World War?", //Spain
		"Who drafted the Declaration of American Independence?", //Thomas Jefferson
		"Which of the following animals has the longest gestation(pregnancy) period?", //Elephants
		"Googleplex (corporate headquarter of Google) is situated in?", //California, United States
		"Microsoft corporate headquarter is situated in?", //Redmond, Washington
		"The Mont Blanc moutain is in which country/countries?", //Italy-France
		"The Yellow River (Huang He) is in which country?", //China
		"What is the national currency of Afghanistan?", //Afghan afghani
		"What is the national currency of Argentina?", //Argentine peso
		"Who invented blue jeans?", //Levi Strauss
		"Who invented dynamite?", //Alfred Nobel
		"Who invented Coca-Cola?", //John Pemberton
		"What is the national currency of Turkey?", //Turkish lira
		"Who acted Hawkeye in 2012 The Avengers movie?", //Jeremy Renner
		"Who acted Katniss Everdeen in The Hunger Game movie?", //Jennifer Lawrence
		"Who acted Killian in 2013 Iron Man 3 movie?", //Guy Pearce
		"Who acted Clark Kent in 2013 Man Of Steel movie?", //Henry Cavill
		"Who acted agent Hobbs in 2013 Fast And Furious 6 movie?", //Dwayne Johnson
		"Who acted the main role in 2013 World War Z movie?" //Brad Pitt
		};
	/// <summary>
	/// Matched against the shown options by string equality, so each entry must equal the text of
	/// one of str0 to str3 at its index, character for character.
	/// </summary>
	private string[] strCorrect = new string[]{"28 m x 15 m", "1940", "206", "Geneva", "Venus", "10 times", "Venezuela", "1971", "Stockholm",
	"Walt Disney", "Dances with Wolves", "Cod liver oil", "Jules Verne", "Chaucer", "Aristotle", "Winston Churchill", "Methane", "Newtons third law",
	"Black", "Vitamin C", "Belgium", "Nokia", "Bill Gates", "Universal Serial Bus", "Adam Smith", "Infrared", "Spain", "Thomas Jefferson", "Elephants",
	"California, United States", "Redmond, Washington", "Italy-France", "China", "Afghan afghani", "Argentine peso", "Levi Strauss", "Alfred Nobel", "John Pemberton", "Turkish lira",
	"Jeremy Renner", "Jennifer Lawrence", "Guy Pearce", "Henry Cavill", "Dwayne Johnson", "Brad Pitt"};
	private string[] str0 = new string[]{"26 m x 14 m", "1940", "206", "New York", "Mercury", "5 times", "Brazil", "1963", "Manila",
	"Charlie Chapin", "Ghost", "Cod liver oil", "William Shakespeare", "Charles Dickens", "Socrates", "Voltaire", "Ethane", "Newtons first law",
	"White", "Vitamin A", "France", "Samsung", "Mark Zuckerberg", "Unified Serial Bus", "John Marshall", "Ultraviolet", "Spain", "George Washington", "Dolphines",
	"California, United States", "California, United States", "France-Germany", "Thailand", "Afghan afghani", "Argentine manat", "Lee Cooper", "Sten Nobel",
	"Ivan Pavlov", "Turkish lira", "Chris Hemsworth", "Taylor St. Clair", "Guy Pearce", "Russell Crowe", "Vin Diesel", "Tom Cruise"};
	private string[] str1 = new string[]{"28 m x 15 m", "1941", "222", "Paris", "Venus", "10 times", "U.S.A", "1969", "Stockholm",
	"Alfred Hitchcock", "Reversal of Fortune", "Spinach", "Richard", "Milton", "Plato", "Romain Rolland", "Methane", "Newtons second law",
	"Black", "Vitamin C", "England", "Sony Ericsson", "Steve Jobs", "Universal Static Bus", "Adam Smith", "Infrared", "England", "Abraham Lincoln",
	"Elephants", "Brisbane, United Kingdom", "Brisbane, United Kingdom", "Italy-France", "Philippines", "US Dollar", "Argentine pound", "Levi Strauss",
	"Ludvig Nobel", "John Pemberton", "Turkish dirham", "Jeremy Renner", "Gwyneth Paltrow", "John Travolta", "Henry Cavill", "Luke Evans", "Brad Pitt"};
	private string[] str2 = new string[]{"27 m x 16 m", "1942", "280", "Madrid", "Jupiter", "20 times", "Venezuela", "1971", "Geneva",
	"Walt Disney", "Dances with Wolves", "Milk", "U.S.Naipaul", "Wordsworth", "Dante", "Winston Churchill", "Propane", "Newtons third law",
	"Blue", "Vitamin D", "Belgium", "Nokia", "Bill Gates", "Unified Static Bus", "Karl Marx", "X-ray", "France", "Thomas Jefferson", "Camels",
	"Toronto, Canada", "Redmond, Washington", "Austria alone", "Vietnam", "Afghan Dollar", "Argentine peso", "Giorgio Armani", "Johannes Nobel",
	"Charles Algernon Parsons", "Turkish leu", "Mark Ruffalo", "Rebecca Hall", "John Cussack", "Dwayne Johnson", "Tyrese Gibson", "Benedict Cumberbatch"};
	private string[] str3 = new string[]{"28 m x 16 m", "1943", "320", "Geneva", "Saturn", "50 times", "Zambia", "1973", "New York",
	"Kurosawa", "The Last Emperor", "Cheese", "Jules Verne", "Chaucer", "Aristotle", "George Washington", "Butane", "None of these.", "None of these",
	"Vitamin E", "Switzerland", "HTC", "Larry Page and Sergey Brin", "Universal Serial Bus", "Samuelson", "None of the above", "Germany", "Kennedy",
	"Giraffes", "None of the above", "Toronto, Canada", "Switzerland alone", "China", "Afghan yen", "Argentine dollar", "Dolce Gab", "Alfred Nobel",
	"Ivan Plotnikov", "Turkish dollar", "Chris Evans", "Jennifer Lawrence", "Ben Kingsley", "Chris Pine", "Dwayne Johnson", "Christian Bale"};
	/// <summary>
	/// Serves as both the score and the position in randomArray; it grows only on a right answer
	/// and the game ends at 10, below the 45 questions, so the index never runs past the shuffled
	/// list.
	/// </summary>
	int count;
	public Collider2D[] button;
	public GameObject btGroup;
	public string[] opt;
	public string theCorrect;
	public int[] randomArray;
	public AudioClip[] sound;
	public GameObject quizGroup;
	public UILabel[] uiLab;
	public GameObject pDialog;
	public GameObject lDialog;
	public GameObject eDialog;
	float startTime;
	public GameObject adMobInter;
	//------------------------------------
	// Use this for initialization
	public void Start(){
		startTime = Time.time;
		// Filled with 0 to n-1 before shuffling, so each question appears at most once per run.
		randomArray = new int[strQuestion.Length];
		for(var i=0; i<strQuestion.Length; i++){
			randomArray[i] = i;
		}
		RandomizeArray(randomArray);
		StartCoroutine(makeQuestion());
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for(var i=0; i<button.Length; i++)
				if(button[i] == Physics2D.OverlapPoint(mousePosition)){
					// i is the option slot, so the order of button must match uiLab[1] to uiLab[4]
					// and opt[0] to opt[3].
					onAnswer(i);
				}
		}
	}
	
	public void onAnswer(int pick){
		quizGroup.SetActive(false);
		btGroup.SetActive(false);
		// Any option whose text equals the correct answer counts, including when two slots hold
		// that same text.
		if(opt[pick] == theCorrect){
			audio.clip = sound[0];
			count ++;
			// The tenth right answer ends the quiz; useTime is the elapsed whole seconds since
			// Start, so 47.6 s sends 47.
			if(count >= 10){
				//load ad
				adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
				//load ad
				eDialog.SetActive(true);
				int useTime = (int)(Time.time - startTime);
				eDialog.SendMessage("onCall",useTime);
			}
			else
				StartCoroutine(makeQuestion());
		}
		else{
			//load ad
			adMobInter.GetComponent("adMobInter").SendMessage("showInterestial");
			//load ad
			audio.clip = sound[1];
			lDialog.SetActive(true);
		}
		// Plays whichever clip the branch above chose, once for either outcome.
		audio.Play();
	}
	
	public IEnumerator makeQuestion(){
		// Short pause before the next question appears; both groups stay hidden meanwhile because
		// onAnswer turned them off.
		yield return new WaitForSeconds (0.3f);
		// count picks the shuffled position, so after two right answers the third entry of
		// randomArray gives the question index.
		var i = randomArray[count];
		uiLab[0].text = strQuestion[i];
		theCorrect = strCorrect[i];
		
		// opt keeps the shown texts so onAnswer can compare the clicked slot; uiLab[0] holds the
		// question and uiLab[1] to uiLab[4] show opt[0] to opt[3].
		opt = new string[4];
		opt[0] = str0[i];
		uiLab[1].text = opt[0];
		opt[1] = str1[i];
		uiLab[2].text = opt[1];
		opt[2] = str2[i];
		uiLab[3].text = opt[2];
		opt[3] = str3[i];
		uiLab[4].text = opt[3];
		quizGroup.SetActive(true);
		btGroup.SetActive(true);
	}
	
	/// <summary>
	/// In-place Fisher–Yates shuffle: walking i from the last slot down to 1, each slot swaps with
	/// a random slot at or before it, so every order is equally likely. With 45 entries the first
	/// pass swaps arr[44] with any of arr[0] to arr[44].
	/// </summary>
	public void RandomizeArray(int[] arr){
		for (var i = arr.Length - 1; i > 0; i--) {
			// Random.Range(int, int) excludes the upper bound, so r is between 0 and i.
			var r = Random.Range(0, i + 1);
			var tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}
}
