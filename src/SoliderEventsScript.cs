/*
 * Relays calls from a child object to the parent's SoliderControllerScript, cached in Start.
 */
using UnityEngine;

public class SoliderEventsScript : MonoBehaviour {

	SoliderControllerScript scs;
	
	void Start () {
		scs = gameObject.transform.parent.GetComponent<SoliderControllerScript> ();
	}

	public void StandUP () {
	}

	public void OnGrounded () {
		scs.OnTheGround ();
	}
}
