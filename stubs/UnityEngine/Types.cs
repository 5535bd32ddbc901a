// Stand-in for the Unity engine's value types, assets and small services (Unity itself is not rebuilt
// here): only the members the game's scripts call, with Unity's meaning.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		// Degrees, applied as Unity does: around z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			double cx = Math.Cos (x * h), sx = Math.Sin (x * h), cy = Math.Cos (y * h), sy = Math.Sin (y * h), cz = Math.Cos (z * h), sz = Math.Sin (z * h);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}

		public Vector3 eulerAngles {
			get {
				double ax = Math.Asin (Math.Clamp (2.0 * (w * x - y * z), -1, 1));
				double ay = Math.Atan2 (2.0 * (x * z + w * y), 1 - 2.0 * (x * x + y * y));
				double az = Math.Atan2 (2.0 * (x * y + w * z), 1 - 2.0 * (x * x + z * z));
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		private static float Degrees (double radians) {
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object {
	}

	public class Collider : Component {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static string productName;
	}

	public class Animator : Behaviour {
		// The state last played; the stand-in's way to show what the avatar is doing.
		public string state { get; private set; }

		public void Play (string stateName) {
			state = stateName;
		}
	}
}
