/*
 * Drives a character up and down a net wall while this component is enabled. OnEnable swaps in the
 * climbing animator controller and turns gravity off. Each frame, Update reads the movement axes
 * stored in PlayerPrefs and moves the body with matching Animator flags. The isWall flag blocks
 * that axis-driven movement while a wall or wall-top animation runs; WallButtonClicked and a
 * "WallTop" trigger set it, and CloseAnim clears it. Touching "Ground" hands control back to
 * SoliderControllerScript and restores the original controller.
 */
using UnityEngine;

public class NetWallScript : MonoBehaviour
{

	public RuntimeAnimatorController RunTimeswatAnim, Origional_Animator;
	Animator swatAnim;
	
	bool isWall;

	void OnEnable ()
	{
		swatAnim = GetComponent<Animator> ();
		swatAnim.runtimeAnimatorController = RunTimeswatAnim;
		isWall = false;
		GetComponent<Rigidbody> ().useGravity = false;
		
	}
	public void StopAllAnimations() {
		swatAnim.SetBool ("WallUp", false);
		swatAnim.SetBool ("WallDown", false);
		
	}
	public void TurnAndMove() {
		// Faces the character 90 degrees and shifts it 0.85 world units toward negative x, then
		// clears the climb-over flag so axis input works again.
		transform.localEulerAngles = new Vector3 (0, 90, 0);
		transform.position = new Vector3 (gameObject.transform.position.x - .85f, gameObject.transform.position.y, gameObject.transform.position.z);
		CloseAnim ();
	}
	void CloseAnim() {
		swatAnim.SetBool ("WallAndClimb", false);
		isWall = false;
	}
	public void WallButtonClicked(){
			
		isWall = true;
		swatAnim.enabled = true;
		StopAllAnimations ();
		swatAnim.SetBool ("Wall", true);
	}

	void Update ()
	{
		float HorizontalValue = PlayerPrefs.GetFloat ("HorizintalValue");
		float VerticalValue = PlayerPrefs.GetFloat ("VerticalValue");

		// With both axes at zero the Animator itself is disabled, which freezes the pose mid-climb
		// instead of blending to an idle state.
		if (HorizontalValue == 0 && VerticalValue == 0 && !isWall) {
			swatAnim.enabled = false;
			StopAllAnimations ();
		}

		if (VerticalValue > 0 && !isWall) {
			// Upward travel is capped: movement at 0.3 units per second stops once y passes 7.09,
			// while the climbing animation keeps playing.
			if (gameObject.transform.position.y <= 7.09f)
				gameObject.transform.Translate (Vector3.up * Time.deltaTime * 0.3f);
			swatAnim.enabled = true;
			StopAllAnimations ();
			PlayAnimation (1);
		} else if (!isWall && VerticalValue < 0) {
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x,gameObject.transform.localPosition.y - .0001f,gameObject.transform.localPosition.z);
			gameObject.transform.Translate (Vector3.down * Time.deltaTime * 0.3f);

			swatAnim.enabled = true;
			StopAllAnimations ();
			PlayAnimation (2);
		}	
	}
	void PlayAnimation(int anim){
		if (anim == 1){
			swatAnim.SetBool ("WallUp", true);
			GetComponent<Animator>().applyRootMotion = true;

		}else if (anim == 2){
			swatAnim.SetBool ("WallDown", true);
			GetComponent<Animator>().applyRootMotion = false;

		}

	}
	void OnTriggerEnter(Collider other){
		// Trigger messages also reach disabled components, so the enabled check keeps this handoff
		// from running again after the script has switched itself off.
		if (other.GetComponent<Collider> ().tag == "Ground" && enabled) {
			GetComponent<SoliderControllerScript>().enabled = true;
			GetComponent<NetWallScript>().enabled = false;
			swatAnim.runtimeAnimatorController = Origional_Animator;
			transform.localEulerAngles = new Vector3 (0, -90, 0);

		}
		// Hides the trigger so the climb-over starts only once, and sets isWall so axis input
		// cannot move the body during it.
		if (other.GetComponent<Collider> ().tag == "WallTop") {
			swatAnim.SetBool ("WallAndClimb", true);
			other.gameObject.SetActive (false);
			isWall = true;
		}

	}
}
