/*
 * Static helpers grade a level by the share of rings counted, RingsControlScript.ringsCount over
 * totalRings. CheckLevelProgress sets isLevelTargetCompleted once that share reaches 50%.
 * RatingMethod saves a star count per level in PlayerPrefs and enables star images under the
 * object StarOn. Start must run first so the flag is reset and currentLevel is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class StarClass : MonoBehaviour {

	public static int noOfBallDropped;
	static int currentLevel;

	public static bool isLevelTargetCompleted = false;

	void Start () {
		isLevelTargetCompleted = false;
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
	}

	public static void RatingMethod () {
	
		noOfBallDropped = RingsControlScript.ringsCount;

		GiveRating (currentLevel);
	}

	public static void CheckLevelProgress () {
		noOfBallDropped = RingsControlScript.ringsCount;
		// The float cast keeps 7 of 10 rings at 70 rather than integer 0.
		float percent = (((float)noOfBallDropped) / RingsControlScript.totalRings) * 100.0f;
		print ("Level Progress : " + percent);
		if (percent >= 50) {
			print ("In Condition");
			isLevelTargetCompleted = true;
		}
	}

	static void GiveRating (int level) {
		GameObject star_parent = GameObject.Find ("StarOn");

		// For example, 7 of 10 gives 70 (two stars), 5 of 10 gives 50 (one star), and below 50
		// nothing changes.
		float percent = (((float)noOfBallDropped) / RingsControlScript.totalRings) * 100.0f;

		// For 3 Stars.
		if (percent == 100.0f) {
			PlayerPrefs.SetInt ("Level" + currentLevel + "Stars", 3);
			star_parent.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			star_parent.transform.GetChild (1).GetComponent<Image> ().enabled = true;
			star_parent.transform.GetChild (2).GetComponent<Image> ().enabled = true;
		} 

		// For 2 Stars.
		else if (percent >= 70 && percent < 100) {
			// Only raises the saved count, so an earlier 3-star result isn't lowered to 2.
			if (PlayerPrefs.GetInt ("Level" + currentLevel + "Stars") <= 2) {
				PlayerPrefs.SetInt ("Level" + currentLevel + "Stars", 2);
			}
			star_parent.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			star_parent.transform.GetChild (1).GetComponent<Image> ().enabled = true;

		} 

		// For 1 Star. 
		else if (percent >= 50 && percent < 70) {
			if (PlayerPrefs.GetInt ("Level" + currentLevel + "Stars") <= 1) {
				PlayerPrefs.SetInt ("Level" + currentLevel + "Stars", 1);
			}
			star_parent.transform.GetChild (0).GetComponent<Image> ().enabled = true;

		} 
	}
}
