using UnityEngine;
using Xunit;

// The stand-in engine keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the level scene as the start builds it, and plays it as a player would.
/// </summary>
public abstract class Scene
{
	protected readonly Level level = new Level ();

	protected GameObject soldier { get { return level.soldier; } }
	protected Transform body { get { return level.soldier.transform; } }

	// The first frame, then OK on the objective dialog.
	protected void Play ()
	{
		Frames (1);
		Level.Named ("ObjectiveDialog").GetComponent<ObjectiveDialogScript> ().OkButtonClicked ();
	}

	protected static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame ();
	}

	// Moves the stick and holds it for the given frames.
	protected static void Stick (float horizontal, float vertical, int frames = 1)
	{
		Input.SetAxis ("Horizontal", horizontal);
		Input.SetAxis ("Vertical", vertical);
		Frames (frames);
	}

	// Sends OnTriggerEnter, OnTriggerStay or OnTriggerExit to target from the named trigger.
	protected static void Touch (GameObject target, string message, string trigger)
	{
		target.SendMessage ("OnTrigger" + message, Level.Named (trigger).GetComponent<Collider> ());
	}

	// Stands in the action area and clicks the context button.
	protected void Act (string area)
	{
		Touch (soldier, "Stay", area);
		soldier.GetComponent<SoliderControllerScript> ().OnBTNClicked ();
	}

	protected bool Bool (string name)
	{
		return level.anim.GetBool (name);
	}
}
