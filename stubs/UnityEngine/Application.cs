// Stands in for the Unity engine's Application: Quit ends the host's loop (Engine.Quitting), and
// internetReachability is read from this machine's own network interfaces unless a test has set it.
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Application
	{
		static NetworkReachability? reachability;

		public static NetworkReachability internetReachability
		{
			get
			{
				if(reachability.HasValue)
				{
					return reachability.Value;
				}
				return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			set { reachability = value; }
		}

		public static void Quit()
		{
			Engine.Quitting = true;
		}
	}
}
