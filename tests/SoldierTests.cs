/*
 * Plays the on-foot soldier controller with the stick, Space and the context button, and sends the
 * messages its animations raise. The tests check animator bools, gravity, the capsule and body
 * positions. Positions are worked distances from the start at x -410 over counted frames.
 */
using UnityEngine;
using Xunit;

public class SoldierTests : Scene
{
	[Fact]
	public void StickRunsAndSpaceJumps ()
	{
		Play ();
		// Facing -90 on y, forward is -x and right is +z.
		Stick (0, 1, 50);
		Assert.True (Bool ("runforward"));
		// Forward covers 2.5 in 50 frames and back only 2, so backing from -412.5 ends at -410.5.
		// Sideways also covers 2, from z 18 to 20.
		Assert.Equal (-412.5, body.position.x, 2);
		Stick (0, -1, 50);
		Assert.True (Bool ("runback"));
		Assert.Equal (-410.5, body.position.x, 2);
		Stick (-1, 0, 50);
		Assert.True (Bool ("left"));
		Assert.Equal (18, body.position.z, 2);
		Stick (1, 0, 50);
		Assert.True (Bool ("right"));
		Assert.Equal (20, body.position.z, 2);
		Stick (0, 0);
		Assert.False (Bool ("right") || Bool ("left") || Bool ("runforward") || Bool ("runback"));

		Input.SetKey (KeyCode.Space, true);
		Frames (1);
		Assert.True (Bool ("jump"));
		Assert.False (soldier.GetComponent<Rigidbody> ().useGravity);
		// The jump turns gravity off and raises the capsule's center to 1.5. StopJump restores
		// gravity and 0.87.
		Assert.Equal (1.5, soldier.GetComponent<CapsuleCollider> ().center.y, 3);
		soldier.SendMessage ("StopJump");
		Assert.True (soldier.GetComponent<Rigidbody> ().useGravity);
		Assert.Equal (0.87, soldier.GetComponent<CapsuleCollider> ().center.y, 3);
	}

	[Fact]
	public void StrafeBeatsForwardAndTheAirHasNoRun ()
	{
		Play ();
		// With both axes held the strafe wins: right is set, runforward is not, and x stays at
		// -410.
		Stick (0.8f, 0.9f, 50);
		Assert.True (Bool ("right"));
		Assert.False (Bool ("runforward"));
		Assert.Equal (-410, body.position.x, 2);

		Input.SetKey (KeyCode.Space, true);
		Stick (0, 1, 50);
		Assert.True (Bool ("jump"));
		Assert.False (Bool ("runforward"));
		// In the air runforward stays off, yet the body still covers the 2.5 of a forward run.
		Assert.Equal (-412.5, body.position.x, 2);
	}

	[Fact]
	public void ContextButtonShowsStartsAndClearsOnLeaving ()
	{
		Play ();
		GameObject BTN = Level.Named ("BTN");
		Touch (soldier, "Stay", "Boxex");
		Assert.True (BTN.activeSelf);
		Touch (soldier, "Exit", "Boxex");
		Assert.False (BTN.activeSelf);
		// After leaving the area the button does nothing, and the climb does not start.
		soldier.GetComponent<SoliderControllerScript> ().OnBTNClicked ();
		Assert.False (Bool ("climb"));

		Act ("Boxex");
		Assert.False (BTN.activeSelf);
		Assert.True (Bool ("climb"));
		float x = body.position.x;
		soldier.SendMessage ("StandUpAnimBox");
		// StandUpAnimBox moves the body 0.8 along -x and to y 1.7.
		Assert.Equal (x - 0.8, body.position.x, 3);
		Assert.Equal (1.7, body.position.y, 3);
		Frames (14);
		Assert.True (Bool ("climb"));
		Frames (2);
		// The climb bool clears between the 14th and 16th frame after the step up.
		Assert.False (Bool ("climb"));

		Act ("Boxex");
		soldier.SendMessage ("StandUpAnim");
		// StandUpAnim brings the body to y 3.4, and the climb bool is off again 26 frames later.
		Assert.Equal (3.4, body.position.y, 3);
		Frames (26);
		Assert.False (Bool ("climb"));
	}

	[Fact]
	public void FallTurnsTheCameraAndTheLandingMovesTheBody ()
	{
		Play ();
		EVP.VehicleCameraController view = Level.Named ("MainCamera").GetComponent<EVP.VehicleCameraController> ();
		Touch (soldier, "Stay", "FallDown");
		Assert.Equal ("FallCameraPoint", view.target.name);
		// Entering the fall area moves the camera target to FallCameraPoint and the body to y
		// 2.542, and the area deactivates.
		Assert.Equal (2.542, body.position.y, 3);
		Assert.True (Bool ("fallingDown"));
		Assert.False (Level.Named ("FallDown").activeSelf);

		Level.Named ("SwatBody").SendMessage ("OnGrounded");
		Assert.Equal ("CameraPoint", view.target.name);
		// OnGrounded on SwatBody gives the camera back and moves the body to x -413.3.
		Assert.Equal (-413.3, body.position.x, 3);
		Assert.False (Bool ("fallingDown"));
	}

	[Fact]
	public void AnimationEventsSetTheirBoolsAndMoveTheBody ()
	{
		Play ();
		GameObject swatBody = Level.Named ("SwatBody");
		swatBody.SendMessage ("WallClimb");
		Assert.True (Bool ("jump"));
		swatBody.SendMessage ("StandUpAnim");
		Assert.Equal (1.7, swatBody.transform.localPosition.y, 3);
		// Sent to SwatBody, StandUpAnim lifts that child to local y 1.7 and leaves the soldier at
		// y 0.
		Assert.Equal (0, body.position.y, 3);

		soldier.SendMessage ("ChangePositionAfter_Dive");
		Assert.Equal (-414, body.position.x, 3);
		Assert.Equal (-0.9, body.position.y, 3);
		foreach (string e in new [] { "PoolSwimimg", "WallClimbing", "RopeClimbing" })
			soldier.SendMessage (e);
		// Each entry message sets its mode's starting bool: SwimStand, WallUp and rope.
		Assert.True (Bool ("SwimStand") && Bool ("WallUp") && Bool ("rope"));
	}
}
