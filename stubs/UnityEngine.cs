// Stand-in for the Unity engine, which no registry serves: only the members that SmoothFollow
// calls, plus AddComponent for the engine's part (stubs/Player.cs and the tests).
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public Transform transform;
	}

	public class GameObject
	{
		static List<GameObject> made = new List<GameObject>();
		public Transform transform = new Transform();
		public string tag;

		public GameObject()
		{
			made.Add(this);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return made.Find(o => o.tag == tag);
		}

		/// <summary>
		/// Unlike Unity, this stub creates the component with new, gives it the object's own
		/// Transform, and calls neither Awake nor Start, so callers must call them by hand.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.transform = transform;
			return component;
		}
	}

	public class Transform
	{
		public Vector3 position, eulerAngles;

		// turns heading (y) and pitch (x, down is positive) toward the target
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double deg = 180 / Math.PI;
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0f);
		}

		public static implicit operator bool(Transform t)
		{
			return t != null;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Unlike Unity's PlayerPrefs, values live only in this in-memory dictionary, so nothing is
		/// saved between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity, where deltaTime is read-only and set by the engine each frame, this is a
		/// plain field that callers set.
		/// </summary>
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		// the short way round: b - a taken into -180..180
		public static float LerpAngle(float a, float b, float t)
		{
			return Lerp(a, a + ((b - a) % 360f + 540f) % 360f - 180f, t);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}
	}

	public struct Quaternion
	{
		N.Quaternion q;

		// z, x, then y, as Unity turns
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = (float)Math.PI / 180f;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r) };
		}

		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}
}
