// Stand-in for the Unity engine (UnityEngine), not Unity itself: its value types and static
// services, as far as this game's scripts use them. Host.cs drives time, input and levels.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// Only an exact zero length gives zero in this stub; Unity also returns zero for lengths
		/// below a small epsilon.
		/// </summary>
		public Vector3 normalized { get { return magnitude > 0f ? this / magnitude : zero; } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// Holds the Euler angles of a rotation; the scripts only hand Quaternion.identity on.
	public struct Quaternion
	{
		internal Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return a < b ? a : b; }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts a fixed 0.02 seconds in this stub, where Unity reports the time the
		/// last frame really took.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	// A phone's landscape screen.
	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public class AsyncOperation
	{
		internal int level;

		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Host.loading = new AsyncOperation { level = index };
			return Host.loading;
		}

		/// <summary>
		/// The address is only printed in this stub; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		/// <summary>
		/// In this stub this saves the prefs and sets Host.quit, where Unity closes the application
		/// on a device.
		/// </summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
		}
	}

	// The phone's storage: key=value lines in the file that PLAYERPREFS names, else playerprefs.txt.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> prefs;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Prefs()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int eq = line.IndexOf('=');
						if (eq > 0)
							prefs[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
					}
			}
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			return Prefs().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Prefs()[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pref in Prefs())
				lines.Add(pref.Key + "=" + pref.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class GUI
	{
		/// <summary>
		/// Nothing is drawn in this stub: a line naming the texture, position and size goes into
		/// Host.drawn for the tests to read.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image)
		{
			Host.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} at ({1}, {2}) size {3} x {4}", image ? image.name : "nothing", position.x, position.y, position.width, position.height));
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	// Each collider is taken as a sphere of its radius around its object's position.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (GameObject go in Host.objects)
			{
				Collider collider = go.GetComponent<Collider>();
				if (collider == null || !go.activeInHierarchy)
					continue;
				float radius = collider is CapsuleCollider ? ((CapsuleCollider)collider).radius : 0.5f;
				Vector3 toCentre = go.transform.position - origin;
				float along = Vector3.Dot(toCentre, d);
				float offSquared = Vector3.Dot(toCentre, toCentre) - along * along;
				float distance = along - MathF.Sqrt(MathF.Max(radius * radius - offSquared, 0f));
				if (offSquared <= radius * radius && distance >= 0f && distance < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + d * distance, distance = distance, collider = collider };
			}
			return hitInfo.collider != null;
		}
	}
}
