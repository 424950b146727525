/*
 * Shows the intro for the game chosen on the home screen and then starts that game. showThings
 * reads gameCode from PlayerPrefs and fills the title, rules text and member sprite from arrays at
 * that index. A tap on startGame loads the scene whose name is built from that code. gameCode is
 * read from PlayerPrefs only in showThings, so it must run before the tap.
 */
using UnityEngine;

public class pregame : MonoBehaviour {
	/// <summary>
	/// nameOfGame, ruleOfGame and libMember are all indexed by gameCode, so each needs one entry
	/// per game in the same order; the two string arrays hold 13 entries each.
	/// </summary>
	private string[] nameOfGame = new string[]{"Remember Me","Tap Order","Yes Or No",
		"Catch Me","Memory Flip","Gravity",
		"Find Differences","Music Cocktail","Taken Card",
		"Knowledge","The Song","Pic 2 Song","TREE OF LIFE"};
	private string[] ruleOfGame = new string[]{"Hi there. Maybe this the last time you meet me as a member of EXO… So I pick this game, simple, and meaningful\n\nI will show you a photo in 12 seconds. Try to remember its details, I will ask some question later!\n\nThat's the rule of game. I call it Remember Me! Yes, remember me...!!!",
	"Do you know my Super Power? It's Wind Control. Not easy as you think, I have to make it very carefully, step by step\n\nSo let's play a simple game to make you clear. The rule of game is do EXACTLY whatever I ask you!",
	"Yes, I can control the Time. Can you do it? No? Oh, it's great\n\nI will make the time more visible for you. In this game, I will ask you Yes Or No questions. At first, you have 20 seconds. Answer correct, I add 1 seconds; but if not, I wil take 3 seconds\n\nReach 10 correct answers to pass, OK?",
	"You can see me, you can find me, but you'll never catch me, because of my super power is Teleportation!\n\nDon't believe that? So catch me if you can!",
	"My ability is not Lightning only. I even can duplicate my self\n\nThis game will show you that: Memory Flip. You mission is flip same photos to clear the board. You'll have 50 seconds, but everytime you flip wrong photos, I'll penalty you 2 seconds!",
	"One day in history, an apple hit Newton, and he found out a great thing: The Gravity\n\nAs a Earth Control, Gravity is my shiny jewel! Let's see how you feel it: Just pick the heaviest one.",
	"Beside Healing ability, I can also Control Memory. So don't believe in what you see, maybe it's just illusion I created\n\nI will show you 2 images. One is original, one is my illusion. Try to find 5 differences between them!",
	"What does fire bring? Light, warm for good, and chaos for bad!\n\nI will make chaos hear! You'll listen 3 of our songs AT THE SAME TIME. You mission is find out what songs are play! Get 12 correct ones to pass!",
	"Hello! Do you need any help? Anytime you need to move a heavy thing, like a fride, a bed, or even a house, I can help you :) Yes, it's my Telekinesis\n\nBut in this game, I do not kind like that. I will show you 7 cards, and then I use my ability to move one out. You have 3 chances to guest which one was taken!",
	"Light, light, light! The light bring the lives for this planet…\n\nBut do you know the greatest light for human? It's knowledge! Yes. The knowledge make human own the earth\n\nHow's your knowledge? Let's find out! Answer my 10 questions!",
	"I can bring the cold, I can hold the ice… But even with my super power, my heart would be frozen if you do not remember our songs!\n\nCan you recognize our song in just 3 seconds?",
	"What's your impression about water? To me, it's flexibility!\n\nSo if you want to pass my game, keep your mind open!",
	"Hello friend. It's a long and tough journey. I'm so glad to meet you here!!\n" +
		"Using the super power from EXO members to save me, to heal me and make me green again, the EXO planet will be saved. Help me! Help us!"};
	public UILabel gameName;
	public UILabel gameRule;
	public Sprite[] libMember;
	public GameObject member;
	public int gameCode;
	public Collider2D startGame;
	public GUIText loading;
	public GameObject uiroot;
	
	public void showThings(){
		gameCode = PlayerPrefs.GetInt("gameCode");
		gameName.text = nameOfGame[gameCode];
		gameRule.text = ruleOfGame[gameCode];
		member.GetComponent<SpriteRenderer>().sprite = libMember[gameCode];
		// Scales the loading text with screen width, so a 1080-pixel-wide screen gives size 72.
		loading.fontSize = Screen.width / 15;
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(startGame == Physics2D.OverlapPoint(mousePosition)){
				// The scene name comes from the code, so code 8 loads the scene named game8; a
				// scene with that exact name must be in the build for Application.LoadLevel to
				// find it.
				var gameCall = "game" + gameCode;
				loading.enabled = true;
				// Hides the UI and then this object while the load proceeds, leaving the loading
				// text showing.
				uiroot.SetActive(false);
				Application.LoadLevel(gameCall);
				gameObject.SetActive(false);
			}
		}
	}
}
