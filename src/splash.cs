/*
 * Waits 3.5 seconds after the scene starts, then loads MainMenu asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Wait());
	}

	IEnumerator Wait () {
		yield return new WaitForSeconds (3.5f); 
			SceneManager.LoadSceneAsync ("MainMenu");
	}
}
