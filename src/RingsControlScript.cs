/*
 * Counts collected items and ends the round on trigger contacts. The children of "Rings" are shown
 * one at a time: child 0 at start, then after each "Bowl" pickup the child whose index equals the
 * new count. A "Ground" or "Enemy" contact plays the camera's explode animation and shows game
 * over, guarded by over. A "LastPin" contact shows game complete. The static counters are reset in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class RingsControlScript : MonoBehaviour {

	GameObject Rings;
	public static int totalRings;
    public static int count;
	public static int ringsCount;

	Text counterText;
	bool over ;
	MeshExploder meshExplod;
	// Use this for initialization
	void Awake () {
		Rings = GameObject.Find ("Rings");
		count = 0;
		ringsCount = 0;

	}
	
	void Start () {
		// Start runs after every Awake, so Rings is already found here.
		totalRings = Rings.transform.childCount;
		meshExplod = FindObjectOfType<MeshExploder> ();

		Rings.transform.GetChild (0).gameObject.SetActive (true);
		over = false;


	}
	public bool explode;
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Bowl") {
			print ("Bowl");
			other.gameObject.SetActive (false);
			count++;
			ringsCount++;

			// With three bowls picked, child 3 is activated. GetChild throws once count reaches
			// childCount, so Rings needs more children than bowls.
			Rings.transform.GetChild (count).gameObject.SetActive (true);
		}
		if (other.gameObject.tag == "Ground") {
			if (!over) {
				over = true;
				GameObject.Find ("MainCamera").GetComponent<Animator> ().enabled = true;

				GameObject.Find ("MainCamera").GetComponent<Animator> ().SetBool ("isExplode", true);
               
				FindObjectOfType<GamePlayScript> ().ShowGameOver ();
			
			}
		}
		if (other.gameObject.tag == "Enemy") {
			if (!over) {
				print ("Enemmy");
				over = true;

				   // The enemy's own MeshExploder runs before the object is destroyed in the same
				   // call.
				   other.GetComponent<MeshExploder> ().Explode ();
				GameObject.Find ("MainCamera").GetComponent<Animator> ().enabled = true;

				GameObject.Find ("MainCamera").GetComponent<Animator> ().SetBool ("isExplode", true);
				Destroy (other.gameObject);
				FindObjectOfType<GamePlayScript> ().ShowGameOver ();
				
				
				
			}


		}
		if (other.gameObject.tag == "LastPin") {

			print ("Last Pin");
			// Setting over here stops a later Ground or Enemy contact from also showing game over.
			over = true;

			other.gameObject.SetActive (false);
			
			FindObjectOfType<GamePlayScript> ().ShowGameComplete ();
			ringsCount++;
		}


	}
}
