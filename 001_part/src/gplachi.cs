/*
 * Reports an achievement for the current game, and optionally the matching hard-mode one, through
 * Unity's Social API. It first authenticates the local user. Only on success does it write a
 * PlayerPrefs flag per achievement and report 100 percent progress.
 */
using UnityEngine;

public class gplachi : MonoBehaviour {

	/// <summary>
	/// Entries 0 to 11 are normal mode and 12 to 24 are hard mode; the hard one for a game sits at
	/// gameCode + 12.
	/// </summary>
	private string[] achiID = new string[] {
		"ACHIEVEMENT_ID_00",
		"ACHIEVEMENT_ID_01",
		"ACHIEVEMENT_ID_02",
		"ACHIEVEMENT_ID_03",
		"ACHIEVEMENT_ID_04",
		"ACHIEVEMENT_ID_05",
		"ACHIEVEMENT_ID_06",
		"ACHIEVEMENT_ID_07",
		"ACHIEVEMENT_ID_08",
		"ACHIEVEMENT_ID_09",
		"ACHIEVEMENT_ID_10",
		"ACHIEVEMENT_ID_11",
		// Hard Mode
		"ACHIEVEMENT_ID_12",
		"ACHIEVEMENT_ID_13",
		"ACHIEVEMENT_ID_14",
		"ACHIEVEMENT_ID_15",
		"ACHIEVEMENT_ID_16",
		"ACHIEVEMENT_ID_17",
		"ACHIEVEMENT_ID_18",
		"ACHIEVEMENT_ID_19",
		"ACHIEVEMENT_ID_20",
		"ACHIEVEMENT_ID_21",
		"ACHIEVEMENT_ID_22",
		"ACHIEVEMENT_ID_23",
		"ACHIEVEMENT_ID_24"};

	public void onCall(bool hard) {
		// Picks the array entry, so gameCode must be within 0 to 24, and within 0 to 12 when hard
		// is set.
		var gameCode = PlayerPrefs.GetInt("gameCode");
		Social.localUser.Authenticate (success => {
			if (success) {
				var firstKey = "achievement"+gameCode;
				PlayerPrefs.SetInt(firstKey, 1);
				
				// The report result is ignored; the PlayerPrefs flag is already set either way.
				Social.ReportProgress (achiID[gameCode], 100.0f, submitok => {
				});
				
				
				if(hard) {
					var secondKey = "achievement"+(gameCode+12);
					PlayerPrefs.SetInt(secondKey, 1);
				
					Social.ReportProgress (achiID[gameCode+12], 100.0f, submitok => {
					});
				}
				
			}
		});
	}
}
