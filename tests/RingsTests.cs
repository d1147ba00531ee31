/*
 * Flies the vehicle through the level's triggers by sending it OnTriggerEnter with each named
 * collider. The tests then check the ring sequence, the end dialogs, the star rating and the
 * objects spawned while Space is held. StarsShown counts the enabled images among the first three
 * children of StarOn. Level1Stars holds the saved rating.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RingsTests : Scene
{
	void Through (string ring)
	{
		Touch (level.vehicle, "Enter", ring);
	}

	int StarsShown ()
	{
		Transform starOn = Level.Named ("StarOn").transform;
		return Enumerable.Range (0, 3).Count (i => starOn.GetChild (i).GetComponent<Image> ().enabled);
	}

	[Fact]
	public void EachBowlShowsTheNextRingAndTheLastPinCompletesTheLevel ()
	{
		Play ();
		Transform rings = Level.Named ("Rings").transform;
		Assert.True (rings.GetChild (0).gameObject.activeSelf);
		for (int i = 1; i <= 4; i++) {
			Through ("Bowl" + i);
			// Passing bowl i hides ring i-1, shows ring i and brings the count to i.
			Assert.False (rings.GetChild (i - 1).gameObject.activeSelf);
			Assert.True (rings.GetChild (i).gameObject.activeSelf);
			Assert.Equal (i, RingsControlScript.ringsCount);
		}
		Through ("LastPin");
		Assert.False (Level.Named ("GameButtons").activeSelf);
		// The game buttons go at once, but the end dialog appears only after a wait, and ten
		// frames are enough.
		Frames (10);
		Assert.True (Level.Named ("GameCompleteDialog").activeSelf);
		Assert.False (Level.Named ("GameOverDialog").activeSelf);
		Assert.Equal (3, StarsShown ());
		Assert.Equal (3, PlayerPrefs.GetInt ("Level1Stars"));
	}

	/// <summary>
	/// Bowls passed map to stars as 4 to 3, 3 to 2, 2 to 1 and 1 to 0. The save keeps the better of
	/// old and new: with 3 saved and 2 earned, 3 stays. The dialog shows the run's own stars.
	/// </summary>
	[Theory]
	[InlineData (3, 0, 2, 2)]
	[InlineData (2, 0, 1, 1)]
	[InlineData (3, 3, 3, 2)]
	[InlineData (1, 0, 0, 0)]
	public void StarsFollowTheBandsAndKeepABetterEarlierRating (int bowls, int savedBefore, int saved, int shown)
	{
		PlayerPrefs.SetInt ("Level1Stars", savedBefore);
		Play ();
		for (int i = 1; i <= bowls; i++)
			Through ("Bowl" + i);
		Through ("LastPin");
		Frames (10);
		Assert.Equal (saved, PlayerPrefs.GetInt ("Level1Stars"));
		Assert.Equal (shown, StarsShown ());
		// Below half the rings the target is missed and the game is over.
		Assert.Equal (shown == 0, Level.Named ("GameOverDialog").activeSelf);
		Assert.Equal (shown > 0, Level.Named ("GameCompleteDialog").activeSelf);
	}

	[Fact]
	public void GroundEndsTheGameOnlyOnce ()
	{
		Play ();
		Through ("Ground");
		Animator cameraAnim = Level.Named ("MainCamera").GetComponent<Animator> ();
		Assert.True (cameraAnim.enabled && cameraAnim.GetBool ("isExplode"));
		Assert.True (Level.Named ("GameOverDialog").activeSelf);
		Assert.False (Level.Named ("GameButtons").activeSelf);

		MeshExploder enemy = Level.Named ("Enemy").GetComponent<MeshExploder> ();
		// Once the ground has ended the game, hitting the enemy neither explodes nor destroys it.
		Through ("Enemy");
		Assert.False (enemy.exploded);
		Assert.NotNull (Level.Named ("Enemy"));
	}

	[Fact]
	public void EnemyExplodesIsDestroyedAndEndsTheGame ()
	{
		Play ();
		MeshExploder enemy = Level.Named ("Enemy").GetComponent<MeshExploder> ();
		Through ("Enemy");
		Assert.True (enemy.exploded);
		Assert.Null (Level.Named ("Enemy"));
		Assert.True (Level.Named ("GameOverDialog").activeSelf);
		Assert.True (Level.Named ("MainCamera").GetComponent<Animator> ().GetBool ("isExplode"));
	}

	[Fact]
	public void HeldSpaceSpawnsOneObjectAFrameAheadOfTheCar ()
	{
		Play ();
		level.vehicle.transform.position = new Vector3 (1, 2, 3);
		level.vehicle.transform.localEulerAngles = new Vector3 (0, 90, 0);
		Input.SetKey (KeyCode.Space, true);
		// Two frames with Space held spawn two balls, and two more with it released spawn none.
		Frames (2);
		Input.SetKey (KeyCode.Space, false);
		Frames (2);
		GameObject [] balls = Host.objects.Where (go => go.name == "Ball(Clone)").ToArray ();
		Assert.Equal (2, balls.Length);
		// Facing 90 on y, the car's forward is +x, so the ball lands 5 ahead at x 1 + 5 = 6, with
		// z 3 unchanged.
		Assert.Equal (6, balls [0].transform.position.x, 3);
		Assert.Equal (3, balls [0].transform.position.z, 3);
		Assert.Equal (-10, balls [0].transform.localEulerAngles.x);
		Assert.Equal (90, balls [0].transform.localEulerAngles.y);
		Assert.Equal (0.1f, balls [0].transform.localScale.y);
		Assert.Equal (10, balls [0].transform.localScale.x);
	}
}
