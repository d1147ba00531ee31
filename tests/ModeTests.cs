/*
 * Hands the soldier from the on-foot controller to each mode script (rope, net wall, pool, ladder,
 * crawl) and back, playing it with the Scene helpers. Entry comes from Act in an action area or
 * from a trigger touch. Exit comes from a trigger or a message. At each step AssertMode checks
 * which script holds control and which animator controller is loaded. Between these checks the
 * tests read animator bools, gravity, colliders and body positions, with positions worked as
 * distances over counted frames.
 */
using UnityEngine;
using Xunit;

public class ModeTests : Scene
{
	// The script in control of the soldier, and the animator controller it swapped in.
	void AssertMode<T> (string controller) where T : MonoBehaviour
	{
		// Only the mode of type T may be enabled, so two modes in control at once fail here.
		foreach (MonoBehaviour mode in level.Modes ())
			Assert.Equal (mode is T, mode.enabled);
		Assert.Equal (controller, level.anim.runtimeAnimatorController.name);
	}

	[Fact]
	public void RopeClimbsHangsMovesWithinBoundsDropsAndHandsBackOnce ()
	{
		Play ();
		RopeScript rope = soldier.GetComponent<RopeScript> ();
		GameObject hang = Level.Named ("Hang");
		Act ("Rope");
		AssertMode<RopeScript> ("RopeScriptAnim");
		Assert.True (Bool ("rope"));
		Assert.False (soldier.GetComponent<Rigidbody> ().useGravity);
		Assert.Equal (4, body.position.y, 3);

		Stick (0, 1, 400);
		// 400 frames of climbing from y 4 end in a narrow band at 5.2, so the climb stops there.
		Assert.InRange (body.position.y, 5.2f, 5.205f);
		Assert.True (Bool ("RopeUp"));
		Assert.True (hang.activeSelf);

		rope.HangButtonClicked ("hangup");
		// hangup places the body at x -425.474 and turns it to face 180 on y.
		Assert.Equal (-425.474, body.position.x, 2);
		Assert.Equal (180, body.localEulerAngles.y);
		Assert.True (Bool ("Hang"));
		Assert.False (hang.activeSelf);
		// Facing 180, stick left moves toward +x. Ten frames leave x unchanged, so -425.474 is the
		// hang's near bound.
		Stick (-1, 0, 10);
		Assert.Equal (-425.474, body.position.x, 2);
		Stick (1, 0, 1500);
		Assert.True (Bool ("HangRight"));
		// Facing 180, right runs toward -x. After 1500 frames x rests at about -436.29, the far
		// bound.
		Assert.InRange (body.position.x, -436.294f, -436.284f);

		rope.HangButtonClicked ("hangup");
		// The second hangup leaves the hang 0.5 further along -x and at y 4.957.
		Assert.Equal (-436.784, body.position.x, 2);
		Assert.Equal (4.957, body.position.y, 3);
		Assert.False (Bool ("Hang"));
		Stick (0, -1, 60);
		Assert.True (Bool ("RopeDown"));
		Assert.True (body.position.y < 4.9);

		Touch (soldier, "Enter", "RopeGorund");
		AssertMode<SoliderControllerScript> ("SwatOnFoot");
		Assert.Equal (-90, body.localEulerAngles.y);
		Assert.True (soldier.GetComponent<Rigidbody> ().useGravity);
		body.localEulerAngles = new Vector3 (0, 0, 0);
		// Handing back happens only once: with the body turned to 0, a second touch of RopeGorund
		// leaves it unturned.
		Touch (soldier, "Enter", "RopeGorund");
		Assert.Equal (0, body.localEulerAngles.y);
	}

	[Fact]
	public void NetWallClimbsToItsCapGoesOverTheTopAndHandsBack ()
	{
		Play ();
		Act ("Wall");
		AssertMode<NetWallScript> ("NetWallScriptAnim");
		Assert.True (Bool ("WallUp"));
		Stick (0, 1, 1300);
		// 1300 frames of climbing stop between y 7.09 and 7.1, the wall's cap.
		Assert.InRange (body.position.y, 7.09f, 7.1f);

		soldier.GetComponent<NetWallScript> ().WallButtonClicked ();
		Assert.True (Bool ("Wall"));
		Touch (soldier, "Enter", "WallTop");
		Assert.True (Bool ("WallAndClimb"));
		Assert.False (Level.Named ("WallTop").activeSelf);
		// The TurnAndMove message ends the climb over the top. It turns the body to 90 and places
		// it at x -410.85.
		soldier.SendMessage ("TurnAndMove");
		Assert.False (Bool ("WallAndClimb"));
		Assert.Equal (90, body.localEulerAngles.y);
		Assert.Equal (-410.85, body.position.x, 2);

		Stick (0, -1, 50);
		Assert.True (Bool ("WallDown"));
		Assert.True (body.position.y < 6.8);
		Touch (soldier, "Enter", "Ground");
		AssertMode<SoliderControllerScript> ("SwatOnFoot");
		Assert.Equal (-90, body.localEulerAngles.y);
	}

	[Fact]
	public void PoolSwimsUntilItsEndThenStandsAndHandsBack ()
	{
		Play ();
		CapsuleCollider capsule = soldier.GetComponent<CapsuleCollider> ();
		Touch (soldier, "Enter", "pool");
		AssertMode<PoolScipt> ("PoolSciptAnim");
		Assert.True (Level.Named ("PoolDoor").GetComponent<Animator> ().enabled);
		Assert.False (Level.Named ("Backpack").activeSelf);
		Stick (0, 0);
		Assert.True (Bool ("SwimStand"));
		// Swimming shrinks the capsule's height to 0. PoolStanding later restores height 1.656516
		// and radius .2461243.
		Assert.Equal (0, capsule.height);

		Stick (0, 1, 50);
		Assert.True (Bool ("SwimForward"));
		Assert.Equal (-411, body.position.x, 2);
		Stick (0, -1, 50);
		// Forward swims 1 unit in 50 frames, from -410 to -411. Backward covers only 0.6, ending
		// at -410.4.
		Assert.Equal (-410.4, body.position.x, 2);

		Touch (soldier, "Enter", "PoolEnd");
		Assert.True (Bool ("StandUp"));
		Assert.False (Level.Named ("PoolEnd").activeSelf);
		Stick (0, 1, 50);
		// After PoolEnd the stick no longer moves the body, and x stays -410.4.
		Assert.Equal (-410.4, body.position.x, 2);

		soldier.SendMessage ("PoolStanding");
		AssertMode<SoliderControllerScript> ("SwatOnFoot");
		Assert.Equal (1.656516f, capsule.height);
		Assert.Equal (.2461243f, capsule.radius);
		Assert.True (Level.Named ("ColliderToStop").GetComponent<BoxCollider> ().enabled);
		Assert.True (Level.Named ("Backpack").activeSelf);
	}

	[Fact]
	public void LadderClimbsAndHandsBackOnGround ()
	{
		Play ();
		Act ("Ladder");
		AssertMode<LadderScript> ("LadderScriptAnim");
		Assert.False (soldier.GetComponent<Rigidbody> ().useGravity);
		Stick (0, 1, 100);
		Assert.True (Bool ("LadderUp"));
		// 100 frames of climbing bring the body to y 1.
		Assert.Equal (1, body.position.y, 3);
		Stick (0, -1, 60);
		Assert.True (Bool ("LadderDown"));
		// Climbing down sets OnLadder, the flag checked before a Ground touch hands back.
		Assert.True (soldier.GetComponent<SoliderControllerScript> ().OnLadder);

		Touch (soldier, "Enter", "Ground");
		AssertMode<SoliderControllerScript> ("SwatOnFoot");
		Assert.True (soldier.GetComponent<Rigidbody> ().useGravity);
		Assert.False (soldier.GetComponent<SoliderControllerScript> ().OnLadder);
	}

	[Fact]
	public void LadderKeepsControlOnTheGroundItStartsFrom ()
	{
		Play ();
		Act ("Ladder");
		Frames (100);
		// Neither the ladder nor the net wall, which is not in use, hands back before OnLadder.
		Touch (soldier, "Enter", "Ground");
		// Without climbing down, OnLadder stays false, so the ladder keeps control.
		AssertMode<LadderScript> ("LadderScriptAnim");
	}

	[Fact]
	public void CrawlGoesUnderThePipeAndHandsBackOnLeavingTheArea ()
	{
		Play ();
		BoxCollider pipe = Level.Named ("Payp").GetComponent<BoxCollider> ();
		Act ("Crawling");
		AssertMode<CrawlingScript> ("CrawlingScriptAnim");
		Assert.False (pipe.enabled);
		Stick (0, 1, 50);
		Assert.True (Bool ("CrawlForward"));
		// Crawling covers 0.01 a frame either way: 0.5 forward in 50 frames to -410.5, then 0.2
		// back in 20 frames to -410.3.
		Assert.Equal (-410.5, body.position.x, 2);
		Stick (0, -1, 20);
		Assert.True (Bool ("CrawlBack"));
		Assert.Equal (-410.3, body.position.x, 2);

		Touch (soldier, "Exit", "Crawling");
		AssertMode<SoliderControllerScript> ("SwatOnFoot");
		// Leaving the area restores the pipe's collider and hides the context button.
		Assert.True (pipe.enabled);
		Assert.False (Level.Named ("BTN").activeSelf);
	}
}
