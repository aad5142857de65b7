// Stands in for the Unity engine's MonoBehaviour: the engine's loop (Engine) calls its Awake,
// Start, Update, FixedUpdate, OnGUI and OnDestroy.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}
}
