/*
 * Controls climbing a rope and hanging from it sideways. When not hanging, the vertical axis
 * climbs up, capped near y 5.2, or down, and the hang button shows while y is above 5.2. The first
 * HangButtonClicked("hangup") snaps the character into a hanging pose at fixed coordinates. After
 * that, the horizontal axis moves it along x between -436.284 and -425.474. Any later call climbs
 * down through ClimbRopeDown, which clears isHanged a second later. A "RopeGorund" trigger hands
 * control back to SoliderControllerScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class RopeScript : MonoBehaviour
{

	public RuntimeAnimatorController RunTimeswatAnim, Origional_Animator;
	Animator swatAnim;
	public GameObject hang;
	bool isFirstTimeHanged, isRoop, isHanged ,onGROUND;


	void OnEnable ()
	{
		swatAnim = GetComponent<Animator> ();
		swatAnim.runtimeAnimatorController = RunTimeswatAnim;
		isHanged = false;
		isFirstTimeHanged = true;
		isRoop = false;
		onGROUND = true;
		GetComponent<Rigidbody> ().useGravity = false;
		
	}
	public void StopAllAnimations() {
		swatAnim.SetBool ("RopeUp", false);
		swatAnim.SetBool ("RopeDown", false);
		swatAnim.SetBool ("HangRight", false);
		swatAnim.SetBool ("HangLeft", false);
		swatAnim.SetBool ("RopeIdle", false);
		
	}
	public void HangButtonClicked(string str) {
		
		// Once the first hang has happened, every call takes the else branch and climbs down,
		// until DisableAnim sets isFirstTimeHanged true again.
		if (isFirstTimeHanged && str == "hangup") {
			isHanged = true;
			transform.localEulerAngles = new Vector3 (0, 180, 0);
			// Snaps x to -425.474, exactly the upper limit of the hanging range, so at first only
			// the positive-axis direction moves.
			transform.position = new Vector3 (-425.474f, 5.251f, transform.position.z);
			swatAnim.enabled = true;
			StopAllAnimations ();
			swatAnim.SetBool ("Hang", true);
			hang.SetActive (false);
			isFirstTimeHanged = false;
		}
		else  {
			ClimbRopeDown ();
		}
	}
	/// <summary>
	/// Re-arms the first hang and freezes the animator.
	/// </summary>
	void DisableAnim() {
		isFirstTimeHanged = true;
		swatAnim.enabled = false;
	}

	void Update ()
	{
		float HorizontalValue = PlayerPrefs.GetFloat ("HorizintalValue");
		float VerticalValue = PlayerPrefs.GetFloat ("VerticalValue");
		if (isHanged) {

			if (HorizontalValue < 0) {
				// Translate uses local axes and the body faces 180 degrees, so local left raises
				// x. Starting from -425.474, this branch cannot move at all.
				if (transform.localPosition.x < -425.474f) {
					swatAnim.enabled = true;

					gameObject.transform.Translate (Vector3.left * Time.deltaTime* 0.4f);
					StopAllAnimations ();

					PlayAnimation (3);
				}

			}
			if (HorizontalValue > 0) {
				// Local right lowers x here; motion stops once x reaches -436.284.
				if (transform.localPosition.x > -436.284f ) {
					swatAnim.enabled = true;
					gameObject.transform.Translate (Vector3.right * Time.deltaTime* 0.4f );
					StopAllAnimations ();

					PlayAnimation (4);
				}
			}
		}




		// The hang button's visibility follows height only while not hanging; during a hang it
		// keeps whatever state it had.
		if (gameObject.transform.position.y > 5.2f && !isHanged) {
			hang.SetActive (true);
		} else if (gameObject.transform.position.y <= 5.2f && !isHanged) {
			hang.SetActive (false);

		}



		
		// Releasing both axes while hanging clears the flags but leaves the Animator running,
		// unlike the off-rope case, which disables it.
		if (HorizontalValue == 0 && VerticalValue == 0 && !isHanged) {
			swatAnim.enabled = false;
			StopAllAnimations ();
		} else if (HorizontalValue == 0 && VerticalValue == 0 && isHanged) {
			
			StopAllAnimations ();
		}

		if (VerticalValue > 0 && !isHanged) {
			// At 0.2 units per second, a frame starting at y 5.19 with deltaTime 0.1 ends at 5.21.
			// Climbing then stops and the hang button appears, since y is above 5.2.
			if (gameObject.transform.position.y <= 5.2f)
				gameObject.transform.Translate (Vector3.up * Time.deltaTime * 0.2f);
			swatAnim.enabled = true;
			StopAllAnimations ();
			PlayAnimation (1);
		} else if (!isHanged && VerticalValue < 0) {
			// Downward climbing has no lower limit here; it ends when the "RopeGorund" trigger is
			// reached.
			gameObject.transform.Translate (Vector3.down * Time.deltaTime * 0.3f);

			swatAnim.enabled = true;
			StopAllAnimations ();
			PlayAnimation (2);
		}	
	}
	void PlayAnimation(int anim){
		if (anim == 1){
			swatAnim.SetBool ("RopeUp", true);
			GetComponent<Animator>().applyRootMotion = true;

		}else if (anim == 2){
			swatAnim.SetBool ("RopeDown", true);
			GetComponent<Animator>().applyRootMotion = false;

		}
		else if (anim == 3){
			swatAnim.SetBool ("HangLeft", true);
			swatAnim.SetBool ("HangRight", false);

			GetComponent<Animator>().applyRootMotion = false;

		}
		else if (anim == 4){

			swatAnim.SetBool ("HangRight", true);
			swatAnim.SetBool ("HangLeft", false);

			GetComponent<Animator>().applyRootMotion = false;

		}
	}

	void ClimbRopeDown() {
		hang.SetActive (false);
		transform.localEulerAngles = new Vector3 (0, 90, 0);
		transform.position = new Vector3 (-436.784f, 4.956802f, transform.position.z - .1f);
		swatAnim.SetBool ("Hang", false);
		// Invoke runs on scaled time, so isHanged stays true for one more second and axis climbing
		// cannot start during the dismount.
		Invoke ("HangedFalse", 1);

	} 
	void HangedFalse() {
		isHanged = false;
	}
	
	void OnTriggerEnter(Collider other){
		// onGROUND starts true and turns false only at the ground trigger, so after landing
		// neither branch runs again until OnEnable resets it.
		if (other.GetComponent<Collider> ().tag == "RopeDown" && onGROUND) {
			hang.SetActive (true);

		}
		if (other.GetComponent<Collider> ().tag == "RopeGorund" && onGROUND) {
			onGROUND = false;
			GetComponent<SoliderControllerScript>().enabled = true;
			GetComponent<RopeScript>().enabled = false;
			swatAnim.runtimeAnimatorController = Origional_Animator;
			transform.localEulerAngles = new Vector3 (0, -90, 0);
			swatAnim.enabled = true;
			GetComponent<Rigidbody> ().useGravity = true;

		}
	
	}

}
