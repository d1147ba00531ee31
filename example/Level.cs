using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene, built in code as the scene file would hold it: the objects that the scripts
/// look up by name, the soldier with his modes, the vehicle and its rings, the menus, and one
/// trigger object for each tag that the scripts test, named by its tag.
/// </summary>
public class Level
{
	public static readonly string [] TriggerTags = { "Boxex", "Rope", "Wall", "pool", "Ladder", "Crawling", "FallDown", "Ground", "WallTop", "PoolEnd", "RopeDown", "RopeGorund" };

	public readonly GameObject soldier, vehicle;
	public readonly Animator anim;

	public Level ()
	{
		Host.Clear ();
		// Set by the main menu before this scene loads.
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		Application.loadedLevel = 2;

		GameObject gameButtons = Make ("GameButtons");
		foreach (string widget in new [] { "STEER", "Left", "Right", "Custom D-Pad-like Joystick" })
			Make (widget, gameButtons);
		GameObject BTN = Make ("BTN", gameButtons), hang = Make ("Hang", gameButtons);
		BTN.SetActive (false);
		hang.SetActive (false);
		GameObject gameOver = Make ("GameOverDialog"), gameComplete = Make ("GameCompleteDialog");
		GameObject starOn = Make ("StarOn", gameComplete);
		for (int i = 1; i <= 3; i++)
			Make ("Star" + i, starOn).AddComponent<Image> ().enabled = false;
		GamePlayScript gamePlay = Make ("GamePlay").AddComponent<GamePlayScript> ();
		gamePlay.gameButtons = gameButtons;
		gamePlay.gameOverDialog = gameOver;
		gamePlay.gameCompleteDialog = gameComplete;
		Make ("ObjectiveDialog").AddComponent<ObjectiveDialogScript> ();
		GameObject pause = Make ("PauseDialog");
		pause.AddComponent<PauseMenuScript> ();
		foreach (string check in new [] { "steerCheck", "buttonCheck", "joyStickCheck" })
			Make (check, pause);
		Make ("Stars").AddComponent<StarClass> ();
		Make ("Share").AddComponent<ShareAndRate> ();
		Make ("Splash").AddComponent<splash> ();

		soldier = Make ("Solider", null, "Player");
		soldier.transform.position = new Vector3 (-410, 0, 20);
		soldier.transform.localEulerAngles = new Vector3 (0, -90, 0);
		anim = soldier.AddComponent<Animator> ();
		RuntimeAnimatorController onFoot = new RuntimeAnimatorController { name = "SwatOnFoot" };
		anim.runtimeAnimatorController = onFoot;
		soldier.AddComponent<Rigidbody> ();
		CapsuleCollider capsule = soldier.AddComponent<CapsuleCollider> ();
		capsule.radius = .2461243f;
		capsule.height = 1.656516f;
		capsule.center = new Vector3 (0, 0.87f, 0);
		SoliderControllerScript controller = soldier.AddComponent<SoliderControllerScript> ();
		controller.swatAnim = anim;
		controller.BTN = BTN;
		soldier.AddComponent<RopeScript> ().hang = hang;
		soldier.AddComponent<LadderScript> ();
		soldier.AddComponent<NetWallScript> ();
		soldier.AddComponent<PoolScipt> ();
		soldier.AddComponent<CrawlingScript> ();
		// Each mode starts disabled with its own controller and the soldier's to give back.
		foreach (MonoBehaviour mode in Modes ().Skip (1)) {
			mode.GetType ().GetField ("RunTimeswatAnim").SetValue (mode, new RuntimeAnimatorController { name = mode.GetType ().Name + "Anim" });
			mode.GetType ().GetField ("Origional_Animator").SetValue (mode, onFoot);
			mode.enabled = false;
		}
		GameObject body = Make ("SwatBody", soldier);
		body.AddComponent<SoliderEventsScript> ();
		SoliderAnimationsScript animations = body.AddComponent<SoliderAnimationsScript> ();
		animations.Solider = soldier;
		animations.anim = anim;
		Make ("FallCameraPoint", soldier);
		Transform cameraPoint = Make ("CameraPoint", soldier).transform;
		Make ("Backpack", soldier);

		GameObject mainCamera = Make ("MainCamera", null, "MainCamera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<Animator> ().enabled = false;
		mainCamera.AddComponent<EVP.VehicleCameraController> ().target = cameraPoint;

		GameObject rings = Make ("Rings");
		for (int i = 1; i <= 4; i++)
			Trigger ("Bowl" + i, "Bowl", rings).SetActive (false);
		Trigger ("LastPin", "LastPin", rings).SetActive (false);
		vehicle = Make ("Vehicle");
		vehicle.AddComponent<RingsControlScript> ();
		Trigger ("Enemy", "Enemy").AddComponent<MeshExploder> ();
		SpawnScript spawn = Make ("Spawner").AddComponent<SpawnScript> ();
		spawn.car = vehicle;
		spawn.obj = Trigger ("Ball", "Untagged");

		Trigger ("Payp", "Untagged");
		Trigger ("ColliderToStop", "Untagged").GetComponent<BoxCollider> ().enabled = false;
		Make ("PoolDoor").AddComponent<Animator> ().enabled = false;
		Make ("RopePosition").transform.position = new Vector3 (-426, 4, 20);
		foreach (string tag in TriggerTags)
			Trigger (tag, tag);

		// The scene loads: every object but the hidden panels wakes, in the order built.
		GameObject [] hidden = { gameButtons, gameOver, gameComplete, pause };
		foreach (GameObject root in Host.objects.Where (go => go.transform.parent == null).ToList ())
			root.SetActive (!hidden.Contains (root));
	}

	// Finds an object by name, inactive ones too; null when there is none.
	public static GameObject Named (string name)
	{
		return Host.objects.FirstOrDefault (go => go.name == name);
	}

	// The soldier's scripts, the one on foot first, then the modes it hands control to.
	public MonoBehaviour [] Modes ()
	{
		return new MonoBehaviour [] { soldier.GetComponent<SoliderControllerScript> (), soldier.GetComponent<RopeScript> (), soldier.GetComponent<LadderScript> (), soldier.GetComponent<NetWallScript> (), soldier.GetComponent<PoolScipt> (), soldier.GetComponent<CrawlingScript> () };
	}

	// A root waits, inactive, for the scene to load; a child is active under its parent.
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject (name) { tag = tag };
		if (parent == null)
			go.SetActive (false);
		else
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Trigger (string name, string tag, GameObject parent = null)
	{
		GameObject go = Make (name, parent, tag);
		go.AddComponent<BoxCollider> ();
		return go;
	}
}
