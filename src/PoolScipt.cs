/*
 * Controls swimming across a pool. A "pool" trigger switches from SoliderControllerScript to this
 * component, and enabling it runs OnEnable, which swaps in the swim controller. While standUp is
 * true, Update reads the PlayerPrefs axes and swims forward at 1 unit per second or back at 0.6,
 * setting the matching swim flag. A "PoolEnd" trigger clears standUp, which stops all axis
 * handling and plays the stand-up animation. PoolStanding reverses the setup: it restores the
 * soldier controller, the capsule size and child 3, and enables "ColliderToStop".
 */
using UnityEngine;

public class PoolScipt : MonoBehaviour
{

	public RuntimeAnimatorController RunTimeswatAnim, Origional_Animator;
	Animator swatAnim;
	
	bool isPool , standUp;


	CapsuleCollider cPs;
	bool reach;



	void OnEnable ()
	{
		swatAnim = GetComponent<Animator> ();
		swatAnim.runtimeAnimatorController = RunTimeswatAnim;

		isPool = false;
		standUp = true;
		reach = true;
		cPs = GetComponent<CapsuleCollider> ();
	}
	public void StopAllAnimations() {
		swatAnim.SetBool ("SwimForward", false);
		swatAnim.SetBool ("SwimBack", false);
		swatAnim.SetBool ("SwimStand", false);


	}
	public void PoolStanding(){
		GetComponent<SoliderControllerScript>().enabled = true;
		GetComponent<PoolScipt>().enabled = false;
		swatAnim.runtimeAnimatorController = Origional_Animator;
		// Child index 3 is hidden when the pool is entered and shown again here, so the child
		// order under this object must stay fixed.
		transform.GetChild (3).gameObject.SetActive (true);
		swatAnim.applyRootMotion = false;
		// These dimensions restore the capsule that idling and swimming shrink to zero.
		cPs.radius = .2461243f;
		cPs.height = 1.656516f;

		GameObject.Find ("ColliderToStop").GetComponent<BoxCollider> ().enabled = true;
	}
	void Update ()
	{
		float HorizontalValue = PlayerPrefs.GetFloat ("HorizintalValue");
		float VerticalValue = PlayerPrefs.GetFloat ("VerticalValue");

		if (HorizontalValue == 0 && VerticalValue == 0 && standUp) {
			StopAllAnimations();
			swatAnim.SetBool ("SwimStand", true);
			// While the character is idle or swimming forward, the capsule collider is shrunk to
			// zero radius and height, and it stays that way until PoolStanding restores it.
			cPs.radius = 0;
			cPs.height = 0;
		}

		if (VerticalValue > 0 && standUp) {

			gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 1f);
			StopAllAnimations ();
			PlayAnimation (1);

		} 
		if ( VerticalValue < 0 && standUp) {
			// Swimming back is slower than forward (0.6 against 1 unit per second) and keeps the
			// current root-motion setting and collider size.
			gameObject.transform.Translate (Vector3.back * Time.deltaTime * 0.6f);

			StopAllAnimations ();
			PlayAnimation (2);
		}	
	}
	void PlayAnimation(int anim){
		if (anim == 1){
			swatAnim.SetBool ("SwimForward", true);
			GetComponent<Animator>().applyRootMotion = true;
			cPs.radius = 0;
			cPs.height = 0;

		}else if (anim == 2){
			swatAnim.SetBool ("SwimBack", true);
		}

	}
	void OnTriggerEnter(Collider other){
		// Runs even while this component is disabled, because trigger messages reach disabled
		// scripts; that is how swimming starts at all.
		if (other.GetComponent<Collider> ().tag == "pool") {
			GameObject.Find ("PoolDoor").GetComponent<Animator>().enabled = true;

			GetComponent<SoliderControllerScript>().enabled = false;
			GetComponent<PoolScipt>().enabled = true;
			swatAnim.runtimeAnimatorController = RunTimeswatAnim;

			transform.GetChild (3).gameObject.SetActive (false);
		}
		if (other.GetComponent<Collider> ().tag == "PoolEnd") {
			// The standUp check makes the end of the pool act only once per OnEnable.
			if (standUp) {
				standUp = false;
				other.gameObject.SetActive (false);
				swatAnim.SetBool ("StandUp", true);
			}


		}

	}
}
