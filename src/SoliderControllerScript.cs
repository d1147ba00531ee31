/*
 * Drives the soldier on foot: each frame it reads horizontal and vertical input values stored in
 * PlayerPrefs, sets one movement bool on the Animator and moves the transform directly. While the
 * soldier overlaps a tagged trigger, the button is shown and str records the obstacle.
 * OnBTNClicked then starts that obstacle's animation, disables this component and enables the
 * script for that obstacle. OnEnable resets the mode flags and gravity when control comes back
 * here. Other objects call the public methods to move the soldier after climbs, dives and falls.
 */
using UnityEngine;

public class SoliderControllerScript : MonoBehaviour {

	public Animator swatAnim;
	public GameObject BTN;

	bool fall = false;
	string str;
	Vector3 currentPos;

	bool Standard_Mode = false;
	bool Rope_Climbing_Mode = false;
	bool jump = false;
	bool isWALL = false;
	bool isCrawling = false;

	bool Forward = false;
	bool Backward = false;
	bool Right = false;
	bool Left = false;

	public bool OnLadder  = false;

	bool isRoop = false;

	void Start () {

	}

	/// <summary>
	/// Runs each time another script hands control back, so earlier rope, wall, ladder and crawl
	/// states are cleared and the trigger prompts can show again.
	/// </summary>
	void OnEnable () {
		
		fall = false;
		isWALL = false;
		Standard_Mode = true;
		Rope_Climbing_Mode = false;

		OnLadder = false;

		isRoop = false;

		isCrawling = false;

		GetComponent <Rigidbody> ().useGravity = true;
	}

	void Update () {

		// Keys that were never written read as 0, which counts as no input and stops every
		// animation.
		float horiz = PlayerPrefs.GetFloat ("HorizintalValue");
		float verti = PlayerPrefs.GetFloat ("VerticalValue");

		//-----------------Jump--------------

		if (Input.GetKeyDown (KeyCode.Space)) {
			JumpFunction ();
		}
			

		if (horiz == 0 && verti == 0) {
			StopAllAnimations ();
		}


		// Strafing beats running: with horiz 0.8 and verti 0.6, verti is zeroed, so only the right
		// strafe plays this frame.
		if (horiz > 0.7f && jump == false) {
			verti = 0;
			StopAllAnimations ();

			PlayAnimation (2);

		}

		if (horiz < -0.7f && jump == false) {
			verti = 0;
			StopAllAnimations ();
			PlayAnimation (1);
		}
			
		// While jumping, the run animation is skipped but the soldier still moves forward at 2.5
		// units per second.
		if (verti > 0.5f) {
			StopAllAnimations ();

			if (jump == false) {
				PlayAnimation (4);
			} else if (jump == true) {
				gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 2.5f);
			}
		}

		if (verti < -0.5f) {
			
			StopAllAnimations ();

			if (jump == false) {
				PlayAnimation (3);
			} else if (jump == true) {
				gameObject.transform.Translate (-Vector3.forward * Time.deltaTime * 2.0f);
			}
		}


		// Checked last, so the jump animation replaces any movement bool set earlier in the same
		// frame.
		if (jump == true) {
			StopAllAnimations ();
			PlayAnimation (5);
		} 

	}

	/// <summary>
	/// Clears all five movement bools, so a later PlayAnimation leaves just one of them true.
	/// </summary>
	public void StopAllAnimations () {
		swatAnim.SetBool ("left", false);
		swatAnim.SetBool ("right", false);
		swatAnim.SetBool ("runback", false);
		swatAnim.SetBool ("runforward", false);
		swatAnim.SetBool ("jump", false);
	}

	/// <summary>
	/// Codes 1 to 4 set a bool and also move the soldier (2 units per second, or 2.5 forward). Code
	/// 5 only animates. Any other value does nothing.
	/// </summary>
	void PlayAnimation (int anim) {
		if (anim == 1) {
			swatAnim.SetBool ("left", true);

			gameObject.transform.Translate (Vector3.left * Time.deltaTime * 2.0f);
		}

		if (anim == 2) {
			swatAnim.SetBool ("right", true);

			gameObject.transform.Translate (Vector3.right * Time.deltaTime * 2.0f);
		}

		if (anim == 3) {
			swatAnim.SetBool ("runback", true);

			gameObject.transform.Translate (-Vector3.forward *   Time.deltaTime * 2.0f);
		}

		if (anim == 4) {
			swatAnim.SetBool ("runforward", true);

			gameObject.transform.Translate (Vector3.forward *  Time.deltaTime * 2.5f);
		}


		if (anim == 5) {
			swatAnim.SetBool ("jump", true);
		}
	}

	/// <summary>
	/// Acts on str from OnTriggerStay, and hides the button first so one click counts once.
	/// </summary>
	public void OnBTNClicked () {
		
		BTN.SetActive (false);

		if (str == "BOX") {
			BoxClimb ();
		}

		if (str == "Roping") {
			isRoop = true;
			// Snaps the soldier to the scene object named RopePosition before the rope script
			// takes over.
			gameObject.transform.position = GameObject.Find ("RopePosition").transform.position;
			RopeClimbing ();

			GetComponent<SoliderControllerScript>().enabled = false;
			GetComponent<RopeScript> ().enabled = true;
		}
			
		if (str == "Wall") { 
			WallClimbing ();

			isWALL = true;

			GetComponent<SoliderControllerScript>().enabled = false;
			GetComponent<NetWallScript> ().enabled = true;
		}

		if (str == "Pool") {

			GetComponent<SoliderControllerScript>().enabled = false;
			GetComponent<PoolScipt> ().enabled = true;
		}

		if (str == "ladder") {

			if (OnLadder == false) {
				// OnLadder is set 3 seconds later, and once it is true further ladder clicks do
				// nothing until OnEnable clears it.
				Invoke ("EnableLAdderCheck", 3);
				GetComponent<SoliderControllerScript> ().enabled = false;
				GetComponent<LadderScript> ().enabled = true;
			}
		}

		if (str == "Crawl") {

			isCrawling = false;

			GetComponent<SoliderControllerScript> ().enabled = false;
			GetComponent<CrawlingScript> ().enabled = true;
			// Turns off the box collider on the object named Payp when crawling begins.
			GameObject.Find ("Payp").GetComponent<BoxCollider> ().enabled = false;
		}
	}

	void EnableLAdderCheck () {
		OnLadder = true;
	}

	/// <summary>
	/// Moves the soldier 4 units along -x and 0.9 down after a dive.
	/// </summary>
	public void ChangePositionAfter_Dive () {
		transform.position = new Vector3 (gameObject.transform.position.x - 4.0f, gameObject.transform.position.y - 0.9f, gameObject.transform.position.z);
	}

	public void PoolSwimimg () {
		swatAnim.SetBool ("SwimStand", true);
	}

	public void WallClimbing () {
		swatAnim.SetBool ("WallUp", true);
	}

	public void RopeClimbing () {
		swatAnim.SetBool ("rope", true);
		Rope_Climbing_Mode = true;
	}

	/// <summary>
	/// Undoes JumpFunction by lowering the collider centre back to 0.87 and turning gravity on. It
	/// also turns off root motion on this object's Animator.
	/// </summary>
	public void StopJump () {
		jump = false;
		gameObject.GetComponent<CapsuleCollider> ().center = new Vector3 (0, 0.87f, 0);
		gameObject.GetComponent<Rigidbody> ().useGravity = true;
		GetComponent<Animator> ().applyRootMotion = false;
	}

	/// <summary>
	/// Gravity is switched off and the capsule centre is raised to 1.5 until StopJump is called.
	/// </summary>
	public void JumpFunction () {
		jump = true;
		gameObject.GetComponent<Rigidbody> ().useGravity = false;
		gameObject.GetComponent<CapsuleCollider> ().center = new Vector3 (0, 1.5f, 0);
	}

	public void BoxClimb () {
		StopAllAnimations ();
		swatAnim.SetBool ("climb", true);
		// Moves only one frame's worth (deltaTime × 2) at the moment of the click.
		gameObject.transform.Translate (Vector3.forward*Time.deltaTime*2.0f);
	}

	void KhloJa ()
	{
		swatAnim.SetBool ("climb", false);
	}

	public void StandUpAnimBox ()
	{
		// Moves the soldier 0.8 back on x and 1.7 up onto the box, then clears climb after 0.3
		// seconds.
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x - 0.8f, gameObject.transform.position.y + 1.7f, gameObject.transform.position.z);
		Invoke ("KhloJa", 0.3f);
	}

	public void StandUpAnim () {
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x - 0.8f, gameObject.transform.position.y + 1.7f, gameObject.transform.position.z);
		Invoke ("KhloJa", 0.5f);
	}

	public void StandUpAnimAfterPool () {

	}

	/// <summary>
	/// Sets fall to true so the FallDown trigger can't start another fall, and points the vehicle
	/// camera at child 2.
	/// </summary>
	void Grounded () {
		swatAnim.SetBool ("fallingDown", false);
		fall = true;
		Camera.main.GetComponent<EVP.VehicleCameraController> ().target = gameObject.transform.GetChild (2).transform;
	}

	public void OnTheGround () {
		// Moves 3.3 units along -x before grounding.
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x - 3.3f, gameObject.transform.position.y, gameObject.transform.position.z);
		Grounded ();
	}



	/// <summary>
	/// Leaving any of the six tagged triggers hides the button and empties str, so a later click
	/// matches no branch.
	/// </summary>
	void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Boxex") {
			BTN.SetActive (false);
			str = string.Empty;
		}

		if (other.gameObject.tag == "Rope") {
			BTN.SetActive (false);
			str = string.Empty;
		}

		if (other.gameObject.tag == "Wall") {
			BTN.SetActive (false);
			str = string.Empty;
		}

		if (other.gameObject.tag == "pool") {
			BTN.SetActive (false);
			str = string.Empty;
		}

		if (other.gameObject.tag == "Ladder") {
			BTN.SetActive (false);
			str = string.Empty;
		}

		if (other.gameObject.tag == "Crawling") {
			BTN.SetActive (false);
			str = string.Empty;
		}
	}

	/// <summary>
	/// Called every physics step during overlap. In this else-if chain the first matching tag wins.
	/// </summary>
	void OnTriggerStay (Collider other) {
		if (other.GetComponent<Collider>().tag == "FallDown" && fall == false) {
		 
			// Points the camera at child 1, snaps y to 2.542 and deactivates the trigger so the
			// fall starts once.
			Camera.main.GetComponent<EVP.VehicleCameraController> ().target = gameObject.transform.GetChild (1).transform;

			StopAllAnimations ();
			fall = false;
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, 2.542f, gameObject.transform.position.z); 
			swatAnim.SetBool ("fallingDown", true);

			other.gameObject.SetActive (false);
		} else if (other.GetComponent<Collider> ().tag == "Boxex") {
			BTN.SetActive (true);
			str = "BOX";
		} else if (other.GetComponent<Collider> ().tag == "Rope" && isRoop == false) {
			BTN.SetActive (true);
			str = "Roping";
		} else if (other.GetComponent<Collider> ().tag == "Wall" && isWALL == false) {
			BTN.SetActive (true);
			str = "Wall";
		} else if (other.GetComponent<Collider> ().tag == "pool") {
			BTN.SetActive (true);
			str = "Pool";
		} else if (other.GetComponent<Collider> ().tag == "Ladder") {
			BTN.SetActive (true);
			str = "ladder";
		} else if (other.GetComponent<Collider> ().tag == "Crawling" && isCrawling == false) {
			BTN.SetActive (true);
			str = "Crawl";
		}
	}

}
