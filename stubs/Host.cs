// The host side of the Unity stand-in: what Unity's player loop does, for the player and the tests
// (nothing in src/ calls it). It builds levels through LevelBuilder, runs frames of a fixed
// Time.deltaTime, presses and releases keys, and starts afresh.
using System;
using System.Collections.Generic;
using ChartboostSDK;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<int> LevelBuilder;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static List<string> drawn = new List<string>();
		internal static int pendingLevel = -1;
		internal static AsyncOperation loading;
		static bool building;

		public static void Reset()
		{
			Clear();
			Time.time = 0f;
			PlayerPrefs.prefs = null;
			Chartboost.cached.Clear();
			AdColony.ready.Clear();
			AdColony.OnVideoFinished = null;
			quit = false;
			Application.loadedLevel = 0;
		}

		// Destroys the level's objects and builds the level; its active scripts then wake.
		public static void LoadLevel(int level)
		{
			Clear();
			Application.loadedLevel = level;
			building = true;
			LevelBuilder(level);
			building = false;
			foreach (GameObject go in objects.ToArray())
				Wake(go);
		}

		// Returns whether the frame ended with a level load, whose scripts start in the next frame.
		public static bool Frame()
		{
			Time.time += Time.deltaTime;
			drawn.Clear();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component component in go.components)
					if (component is MonoBehaviour)
						scripts.Add((MonoBehaviour)component);
			foreach (MonoBehaviour script in scripts)
				if (script.live && !script.started)
				{
					script.started = true;
					script.Call("Start", null);
				}
			foreach (MonoBehaviour script in scripts)
				if (script.live && script.started)
					script.Call("Update", null);
			foreach (MonoBehaviour script in scripts)
				script.RunInvokes();
			foreach (MonoBehaviour script in scripts)
				if (script.live && script.started)
					script.Call("OnGUI", null);
			foreach (KeyValuePair<Object, float> doom in doomed.ToArray())
				if (doom.Value <= Time.time)
				{
					doomed.Remove(doom);
					if (doom.Key)
						doom.Key.Kill();
				}
			Input.released.Clear();
			if (loading != null && (loading.progress += 0.25f) >= 1f)
				pendingLevel = loading.level;
			if (pendingLevel < 0)
				return false;
			LoadLevel(pendingLevel);
			return true;
		}

		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
		}

		public static void Release(KeyCode key)
		{
			if (Input.held.Remove(key))
				Input.released.Add(key);
		}

		// Awake for each script that has become active for the first time.
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>())
				if (!script.awoken)
				{
					script.awoken = true;
					script.Call("Awake", null);
				}
		}

		// A level load also lets go of the keys: the new level starts with none held.
		static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				go.Kill();
			doomed.Clear();
			drawn.Clear();
			Input.held.Clear();
			Input.released.Clear();
			pendingLevel = -1;
			loading = null;
		}
	}
}
