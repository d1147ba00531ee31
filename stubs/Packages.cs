// Stand-ins for two asset packages that cannot be had here: EVP's vehicle camera, of which the
// scripts set only the target, and MeshExploder, whose effect is rendering: Explode only says that
// the object exploded.
namespace EVP
{
	public class VehicleCameraController : UnityEngine.MonoBehaviour
	{
		public UnityEngine.Transform target;
	}
}

public class MeshExploder : UnityEngine.MonoBehaviour
{
	public bool exploded;

	public void Explode ()
	{
		exploded = true;
		print (name + " exploded");
	}
}
