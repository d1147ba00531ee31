/*
 * Provides public hooks that set the "jump" flag on an assigned Animator and lift this object 1.7
 * units. Start caches the SoliderControllerScript from the assigned Solider object.
 */
using UnityEngine;

public class SoliderAnimationsScript : MonoBehaviour
{
	public GameObject Solider;
	SoliderControllerScript soliderObj;

	public Animator anim;

	void Start ()
	{
		soliderObj = Solider.GetComponent<SoliderControllerScript> ();
	}

	public void WallClimb ()
	{
		anim.SetBool ("jump", true);
	}

	public void StandUpAnim ()
	{
		// Raises y by 1.7 in world space and leaves x and z unchanged.
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 1.7f, gameObject.transform.position.z);
		print ("Stand UP");




	}
}
