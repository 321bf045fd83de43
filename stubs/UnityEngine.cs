// Stand-in for the Unity engine (UnityEngine): the objects and components that the scripts of src/
// call, and only those. It is not the engine; see README.md. Nothing is simulated or rendered: what
// the physics and the device would compute (velocity, wheel rpm, ground hits, input) is set from
// outside, and forces and drawing are kept so that they can be read.
using System;
using System.Collections.Generic;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		/// <summary>Marks the object; a destroyed GameObject leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) => obj.destroyed = true;
		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active { get; set; } = true;
		public Transform transform { get; }

		/// <summary>The new object belongs to the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => active = value;
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.active && !o.destroyed && o.name == name);
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method on each script of the object, as a coroutine where it returns IEnumerator.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;
		Numerics.Quaternion rotation => Numerics.Quaternion.CreateFromYawPitchRoll(
			localEulerAngles.y * MathF.PI / 180, localEulerAngles.x * MathF.PI / 180, localEulerAngles.z * MathF.PI / 180);
		public Vector3 up => new Vector3(Numerics.Vector3.Transform(Numerics.Vector3.UnitY, rotation));
		public Vector3 InverseTransformPoint(Vector3 position) =>
			new Vector3(Numerics.Vector3.Transform((position - this.position).v, Numerics.Quaternion.Inverse(rotation)));

		/// <summary>Turns by the given degrees about each axis, each angle kept within 0 to 360.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 angles = localEulerAngles;
			localEulerAngles = new Vector3(Wrap(angles.x + xAngle), Wrap(angles.y + yAngle), Wrap(angles.z + zAngle));
		}

		static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float drag;
		/// <summary>The forces added in this frame and where they act; the engine clears them before FixedUpdate.</summary>
		public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();
		public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));
	}

	/// <summary>A unit cube at its object's position, as far as Physics.Raycast is concerned.</summary>
	public class Collider : Component { }

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float rpm;
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		/// <summary>Where the wheel touches the ground, or null while it is in the air.</summary>
		public WheelHit? groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit ?? default;
			return groundHit.HasValue;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public Vector4 GetVector(string name) => vectors.GetValueOrDefault(name);
		public void SetVector(string name, Vector4 vector) => vectors[name] = vector;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
	}

	/// <summary>A blank placeholder: no pixels are kept.</summary>
	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		/// <summary>The screen rectangle, in pixels from the bottom left, that HitTest tests.</summary>
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y));
	}

	public class GUIText : Behaviour { }

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		/// <summary>What OnGUI drew in the last frame: a texture or a text, its place and the matrix it was drawn under.</summary>
		public static readonly List<(Rect position, object content, Matrix4x4 matrix)> drawn = new List<(Rect, object, Matrix4x4)>();
		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add((position, image, matrix));
		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add((position, text, matrix));
	}

	public static class GUIUtility
	{
		/// <summary>Turns what is drawn next by angle degrees, clockwise on screen, about pivot.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Numerics.Vector3 p = new Numerics.Vector3(pivot.x, pivot.y, 0);
			GUI.matrix.m = GUI.matrix.m * Numerics.Matrix4x4.CreateTranslation(-p) * Numerics.Matrix4x4.CreateRotationZ(angle * MathF.PI / 180) * Numerics.Matrix4x4.CreateTranslation(p);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Camera : Behaviour
	{
		const float orthographicSize = 5;

		public static Camera main => Engine.scene.Where(o => o.active && !o.destroyed && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>An orthographic camera that looks along +z and shows 10 units of height.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float units = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * units, (position.y - Screen.height / 2f) * units, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public static class Physics
	{
		/// <summary>Finds the nearest collider of an active object that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float nearest = maxDistance;
			foreach (GameObject o in Engine.scene.Where(o => o.active && !o.destroyed))
				foreach (Collider collider in o.components.OfType<Collider>())
				{
					float? distance = Enter(ray, collider.transform.position);
					if (distance <= nearest)
					{
						nearest = distance.Value;
						hitInfo = new RaycastHit { collider = collider, distance = nearest };
					}
				}
			return hitInfo.collider != null;
		}

		/// <summary>How far along the ray it enters the unit cube about centre, or null if it misses.</summary>
		static float? Enter(Ray ray, Vector3 centre)
		{
			float[] start = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (direction[i] == 0)
				{
					if (Math.Abs(start[i]) > 0.5f) return null;
					continue;
				}
				float a = (-0.5f - start[i]) / direction[i], b = (0.5f - start[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : null;
		}
	}
}
