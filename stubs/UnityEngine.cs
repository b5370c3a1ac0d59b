// A plain stand-in for the Unity engine: the members src/ calls, and Frame(), one fixed step. No
// physics, no renderer: the host sets `touching` and sends joint breaks and triggers by SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 operator *(float f, Vector2 v) => new Vector2(f * v.x, f * v.y);
	public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	public static Vector3 MoveTowards(Vector3 a, Vector3 b, float step) {
		float d = Distance(a, b), k = step / d;
		return d <= step ? b : new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
	}
}

public struct Matrix4x4 {
	public float angle;
	public static Vector2 operator *(Matrix4x4 m, Vector2 v) {
		float r = m.angle * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
		return new Vector2(v.x * c - v.y * s, v.x * s + v.y * c);
	}
}

public static class Mathf {
	public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
	public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
}

public static class Time {
	/// <summary>
	/// deltaTime is fixed at 0.02 here, unlike Unity, where it is the measured length of the last
	/// frame. time advances only in Frame.
	/// </summary>
	public static float time, deltaTime = 0.02f;
}

public static class PlayerPrefs {
	/// <summary>
	/// Values are kept only in memory for the life of the process, unlike Unity's PlayerPrefs,
	/// which are saved to disk.
	/// </summary>
	static Dictionary<string, int> saved = new();
	public static int GetInt(string key, int fallback) => saved.GetValueOrDefault(key, fallback);
	public static void SetInt(string key, int value) => saved[key] = value;
	public static void DeleteAll() => saved.Clear();
}

public class RequireComponent : Attribute {
	/// <summary>
	/// The type argument is ignored here, whereas Unity adds the required component when the
	/// attributed one is added.
	/// </summary>
	public RequireComponent(Type t) { }
}

public class GameObject {
	public static List<GameObject> all = new();
	List<Component> components = new();
	public string tag = "Untagged";
	public Transform transform;

	public GameObject() {
		all.Add(this);
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T[] GetComponents<T>() => components.OfType<T>().ToArray();

	public void SendMessage(string name, object value = null) {
		foreach (Component c in components.ToList()) c.Call(name, value);
	}

	public static void Frame() {
		Time.time += Time.deltaTime;
		List<MonoBehaviour> b = all.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour m in b.Where(m => m.enabled && !m.started)) {
			m.started = true;
			m.Call("Start");
		}
		foreach (MonoBehaviour m in b.Where(m => m.enabled)) m.Call("FixedUpdate");
		foreach (MonoBehaviour m in b.Where(m => m.enabled)) m.Call("Update");
		foreach (HingeJoint2D h in all.SelectMany(o => o.GetComponents<HingeJoint2D>())) h.jointAngle += h.motor.motorSpeed * Time.deltaTime;
		foreach (var i in MonoBehaviour.pending.Where(i => i.due <= Time.time).ToList()) {
			MonoBehaviour.pending.Remove(i);
			i.m.Call(i.name);
		}
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public bool CompareTag(string t) => tag == t;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T[] GetComponents<T>() => gameObject.GetComponents<T>();

	public T GetComponentInChildren<T>() {
		foreach (GameObject o in GameObject.all.Prepend(gameObject))
			for (Transform t = o.transform; t != null; t = t.parent)
				if (t == transform && o.GetComponent<T>() is T c) return c;
		return default;
	}

	public T GetComponentInParent<T>() {
		for (Transform t = transform; t != null; t = t.parent)
			if (t.GetComponent<T>() is T c) return c;
		return default;
	}

	internal void Call(string name, object value = null) {
		MethodInfo m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
	}
}

public class Transform : Component {
	public Vector3 position;
	public Transform parent;
	public float angle;
	public Matrix4x4 localToWorldMatrix => new Matrix4x4 { angle = angle };
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal static List<(float due, MonoBehaviour m, string name)> pending = new();
	internal bool started;
	public void Invoke(string name, float seconds) => pending.Add((Time.time + seconds, this, name));
	public static void print(object message) => Console.WriteLine(message);
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component {
	public bool freezeRotation;
	public Vector2 velocity;
	/// <summary>
	/// The impulse is added to velocity unchanged, as for a mass of 1. Unity divides it by the
	/// body's mass.
	/// </summary>
	public void AddForce(Vector2 f, ForceMode2D mode) => velocity = new Vector2(velocity.x + f.x, velocity.y + f.y);
	public void MovePosition(Vector2 p) => transform.position = p;
	public void MoveRotation(float a) => transform.angle = a;
}

public class Collider2D : Behaviour {
	public bool touching;
	/// <summary>
	/// The mask is ignored and the host-set flag is returned, whereas Unity checks the collider's
	/// contacts against the layers.
	/// </summary>
	public bool IsTouchingLayers(int mask) => touching;
}
public class BoxCollider2D : Collider2D { }
public class CircleCollider2D : Collider2D { }

public struct JointMotor2D {
	public float motorSpeed;
}
public class Joint2D : Behaviour {
	public Rigidbody2D connectedBody;
	public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
}
public class AnchoredJoint2D : Joint2D { }
public class SpringJoint2D : AnchoredJoint2D { }
public class WheelJoint2D : AnchoredJoint2D {
	public JointMotor2D motor;
}
public class HingeJoint2D : AnchoredJoint2D {
	public JointMotor2D motor;
	public float jointAngle;
}

public class LineRenderer : Component {
	Vector3[] positions = new Vector3[2];
	public void SetPosition(int i, Vector3 p) => positions[i] = p;
	public Vector3 GetPosition(int i) => positions[i];
}

public struct RaycastHit2D {
	public Vector2 point;
}

public static class Physics2D {
	// The nearest enabled collider ahead within half a unit of the ray.
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
		Vector2 d = 1 / Vector3.Distance(direction, default) * direction;
		float t = float.MaxValue;
		RaycastHit2D hit = default;
		foreach (Collider2D c in GameObject.all.SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled)) {
			Vector3 p = c.transform.position;
			float s = (p.x - origin.x) * d.x + (p.y - origin.y) * d.y;
			Vector2 q = new Vector2(origin.x + d.x * s, origin.y + d.y * s);
			if (s > 0 && s < t && Vector3.Distance(p, q) <= 0.5f) {
				t = s;
				hit.point = q;
			}
		}
		return hit;
	}
}
