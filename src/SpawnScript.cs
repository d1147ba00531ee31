/*
 * While Space is held, spawns a copy of obj every frame, five units ahead of car.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour
{
	public GameObject car;
	public GameObject obj;

	
	void Update ()
	{

		if (Input.GetKey(KeyCode.Space))
		{
			spawnFun ();
		}
	}

	public void spawnFun()
	{
		Vector3 pos = (car.transform.localPosition + car.transform.forward * 5);
		// Subtracting 10 from the X Euler angle tilts the spawned copy 10 degrees relative to the
		// car.
		Quaternion rot = Quaternion.Euler(car.transform.localEulerAngles.x - 10, car.transform.localEulerAngles.y, car.transform.localEulerAngles.z);

		GameObject ball = Instantiate(obj);  // instantiate your ball gameobject...

		ball.transform.position = pos;  // set position of ball...
		ball.transform.rotation = rot;  // set rotation of ball...
		// Flattens each copy to a 10 × 0.1 × 10 slab.
		ball.transform.localScale = new Vector3 (10, 0.1f,10);
	}
}
