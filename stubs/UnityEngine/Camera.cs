// Stands in for the Unity engine's Camera: a plain top-down orthographic view of the x-z play
// field, centred on the camera's x and z, orthographicSize world units from centre to the top.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float orthographicSize = 100f;

		public static Camera main
		{
			get
			{
				foreach(GameObject obj in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = obj.GetComponent<Camera>();
					if(camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		float HalfWidth
		{
			get { return orthographicSize * Screen.width / Screen.height; }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3((position.x - centre.x) / (2f * HalfWidth) + 0.5f, (position.z - centre.z) / (2f * orthographicSize) + 0.5f, centre.y - position.y);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * 2f * HalfWidth, centre.y - position.z, centre.z + (position.y / Screen.height - 0.5f) * 2f * orthographicSize);
		}
	}
}
