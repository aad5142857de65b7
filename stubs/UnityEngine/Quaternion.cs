// Stands in for the Unity engine's Quaternion. It keeps the Euler angles themselves, each in
// 0..360; the default value is no rotation.
namespace UnityEngine
{
	public struct Quaternion
	{
		Vector3 angles;

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}

		static float Wrap(float angle)
		{
			angle = angle % 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}
}
