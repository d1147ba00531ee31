using UnityEngine;

/// <summary>
/// Crawling mode under the pipe. Leaving the crawling area hands control back to
/// SoliderControllerScript and turns the pipe's collider on again.
/// </summary>
public class CrawlingScript : MonoBehaviour
{

	public RuntimeAnimatorController RunTimeswatAnim, Origional_Animator;
	Animator swatAnim;

	void OnEnable ()
	{
		swatAnim = GetComponent<Animator> ();
		swatAnim.runtimeAnimatorController = RunTimeswatAnim;
	}

	void Update ()
	{
		float VerticalValue = PlayerPrefs.GetFloat ("VerticalValue");

		swatAnim.SetBool ("CrawlForward", false);
		swatAnim.SetBool ("CrawlBack", false);
		if (VerticalValue > 0) {
			gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 0.5f);
			swatAnim.SetBool ("CrawlForward", true);
		} else if (VerticalValue < 0) {
			gameObject.transform.Translate (Vector3.back * Time.deltaTime * 0.5f);
			swatAnim.SetBool ("CrawlBack", true);
		}
	}

	void OnTriggerExit (Collider other)
	{
		// Trigger messages reach this script while disabled too, so only a crawl in progress ends.
		if (enabled && other.GetComponent<Collider> ().tag == "Crawling") {
			GetComponent<SoliderControllerScript> ().enabled = true;
			GetComponent<CrawlingScript> ().enabled = false;
			swatAnim.runtimeAnimatorController = Origional_Animator;
			GameObject.Find ("Payp").GetComponent<BoxCollider> ().enabled = true;
		}
	}
}
