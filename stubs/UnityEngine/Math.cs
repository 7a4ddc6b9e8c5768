// Stand-in for the Unity engine: vectors, turns and numbers.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 right => new Vector2(1, 0);

		public static Vector2 operator *(Vector2 v, float d) {
			return new Vector2(v.x * d, v.y * d);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator *(Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		// Steps from current toward target by at most maxDistanceDelta.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			float step = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
		}
	}

	// Keeps the Euler angles it was made from; a 2D game turns only about z.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) {
			return Euler(new Vector3(x, y, z));
		}

		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public static class Mathf {
		public static float Clamp01(float value) {
			return value < 0 ? 0 : value > 1 ? 1 : value;
		}

		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp01(t);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// Never returns max itself, since NextDouble is below 1; Unity's float Range can also
		/// return max.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
