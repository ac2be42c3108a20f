// Stand-ins for the outside game assets the scripts use: the waypoint walker (hoMove), the standard
// assets' camera follow (SmoothFollow), the horse rider's controller (RiderControllerMounted), the
// third-person character scripts, and two namespaces that the scripts only import.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	bool paused;

	public void Pause()
	{
		if (!paused) Debug.Log(name + ": stops walking");
		paused = true;
	}
}

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
	}

	public class RiderControllerMounted : MonoBehaviour
	{
		public bool mounted;

		public void EnableMounting() { mounted = true; Debug.Log(name + ": mounting on"); }
		public void DisableMounting() { mounted = false; Debug.Log(name + ": mounting off"); }
	}
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour { }
	public class ThirdPersonUserControl : MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager { }
}

namespace MovementEffects
{
	public static class Timing { }
}
