// Stand-in for the Unity engine: physics, camera, sound, animation and GUI parts. Nothing is simulated,
// drawn or played: each keeps what it is told, and the host sets what physics would report.
using System.Linq;

namespace UnityEngine
{
	public enum ConfigurableJointMotion { Locked, Free }

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
	}

	// A box of the given size around its object, for rays.
	public class Collider : Component
	{
		public Vector3 size;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.3f;
		public float rpm, motorTorque, brakeTorque, steerAngle;
		public float sidewaysSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = sidewaysSlip, point = transform.TransformPoint(center) - transform.up * radius };
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
		public ConfigurableJointMotion zMotion;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) { this.clip = clip; }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		// One texture slot is kept, whatever the property name.
		public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	// Placed on the screen at its viewport position (0..1) times the screen size, plus pixelInset.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = GetScreenRect();
			return screenPosition.x >= r.x && screenPosition.x < r.x + r.width && screenPosition.y >= r.y && screenPosition.y < r.y + r.height;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		// Orthographic: one world unit a pixel, the screen's centre on the camera's position.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.TransformPoint(new Vector3(position.x - Screen.width / 2, position.y - Screen.height / 2, 0)), transform.forward);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest box of an active collider that the ray enters ahead of its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>())
			{
				Vector3 p = c.transform.position;
				float[] centre = { p.x, p.y, p.z }, half = { c.size.x / 2, c.size.y / 2, c.size.z / 2 };
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				bool beside = false;
				for (int i = 0; i < 3; i++)
				{
					float low = centre[i] - half[i], high = centre[i] + half[i];
					if (d[i] == 0)
					{
						beside |= o[i] < low || o[i] > high;
						continue;
					}
					float t1 = (low - o[i]) / d[i], t2 = (high - o[i]) / d[i];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					leave = System.Math.Min(leave, System.Math.Max(t1, t2));
				}
				if (!beside && enter > 0 && enter <= leave && enter <= nearest)
				{
					nearest = enter;
					hitInfo = new RaycastHit { point = origin + direction * enter, transform = c.transform };
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static Color color;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
	}
}
