using UnityEngine;

/// <summary>
/// Ladder climbing mode. Gravity is off while climbing; touching ground hands control back to
/// SoliderControllerScript once its OnLadder check has turned true.
/// </summary>
public class LadderScript : MonoBehaviour
{

	public RuntimeAnimatorController RunTimeswatAnim, Origional_Animator;
	Animator swatAnim;

	void OnEnable ()
	{
		swatAnim = GetComponent<Animator> ();
		swatAnim.runtimeAnimatorController = RunTimeswatAnim;
		GetComponent<Rigidbody> ().useGravity = false;
	}

	void Update ()
	{
		float VerticalValue = PlayerPrefs.GetFloat ("VerticalValue");

		swatAnim.SetBool ("LadderUp", false);
		swatAnim.SetBool ("LadderDown", false);
		if (VerticalValue > 0) {
			gameObject.transform.Translate (Vector3.up * Time.deltaTime * 0.5f);
			swatAnim.SetBool ("LadderUp", true);
		} else if (VerticalValue < 0) {
			gameObject.transform.Translate (Vector3.down * Time.deltaTime * 0.5f);
			swatAnim.SetBool ("LadderDown", true);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// The climb starts from the ground, so the hand-back waits for OnLadder, which turns true
		// 3 seconds after the climb starts.
		if (other.GetComponent<Collider> ().tag == "Ground" && GetComponent<SoliderControllerScript> ().OnLadder) {
			GetComponent<SoliderControllerScript> ().enabled = true;
			GetComponent<LadderScript> ().enabled = false;
			swatAnim.runtimeAnimatorController = Origional_Animator;
			GetComponent<Rigidbody> ().useGravity = true;
		}
	}
}
