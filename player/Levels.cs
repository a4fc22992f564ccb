// Builds each level with the game's own scripts, as Unity loads a scene. No scene is written: a
// level holds only what its scripts look up or are given, and its art is named blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	/// <summary>
	/// Indexed by level number: Build prints Names[level] when a level starts and Look prints it
	/// again, so levels 2 to 6 are the five mission levels, 0 and 1 the menus and 7 the shop.
	/// </summary>
	public static readonly string[] Names = { "main menu", "series screen", "Pool", "Pond", "Lake", "River", "Sea", "shop" };
	/// <summary>
	/// Indexed by level - 2, so level 2 gets MissionObjective and level 6 gets MissionObjective5.
	/// </summary>
	static readonly Type[] MissionScripts = { typeof(MissionObjective), typeof(MissionObjective2), typeof(MissionObjective3), typeof(MissionObjective4), typeof(MissionObjective5) };
	/// <summary>
	/// Same index as MissionScripts: the number of missions, and of prefab copies, that Missions
	/// builds; level 4 (Lake), for example, gets 10 of each.
	/// </summary>
	static readonly int[] MissionCounts = { 20, 15, 10, 12, 20 };

	// The level's script, whose buttons `click` presses.
	public static MonoBehaviour Script;

	/// <summary>
	/// Host.LoadLevel calls this through LevelBuilder after it has cleared the previous level. A
	/// level above 7 or below 0 throws at Names[level] before anything is built.
	/// </summary>
	public static void Build(int level)
	{
		Console.WriteLine("-- level " + level + ": " + Names[level]);
		if (level == 0)
			Script = new GameObject("MainMenu").AddComponent<MainMenu>();
		else if (level == 1)
			Script = Series();
		else if (level == 7)
			Script = Shop();
		else
			Script = Missions(level);
	}

	static ItweenBar Series()
	{
		// Fill runs first so that the ribbons, CanvesNote and btnGreen exist; the lines below
		// would otherwise read null fields.
		ItweenBar bar = Fill(new GameObject("ItweenBar").AddComponent<ItweenBar>());
		foreach (GameObject ribbon in new[] { bar.RibbionRed, bar.RibbionBlue, bar.RibbionYellow, bar.RibbionPurple, bar.RibbionGreen })
			ribbon.transform.position = new Vector3(-1000f, 0f, 0f);
		bar.CanvesNote.transform.position = new Vector3(0f, 100f, 0f);
		// Only GreenBarClick opens the Sea's start button.
		bar.btnGreen.interactable = false;
		return bar;
	}

	static ShopScript Shop()
	{
		ShopScript shop = Fill(new GameObject("ShopScript").AddComponent<ShopScript>());
		shop.CanvesNote.transform.position = new Vector3(0f, 500f, 0f);
		shop.Gun_2_Panel.transform.position = new Vector3(-2000f, 0f, 0f);
		shop.Gun_3_Panel.transform.position = new Vector3(-2000f, 0f, 0f);
		return shop;
	}

	static MonoBehaviour Missions(int level)
	{
		// Build sends only levels 2 to 6 here, so the index is always 0 to 4.
		Type type = MissionScripts[level - 2];
		GameObject main = new GameObject(type.Name);
		main.AddComponent<AudioSource>();
		// The mission script's object also carries the AudioSource that its audio property finds.
		MonoBehaviour script = (MonoBehaviour)main.AddComponent(type);
		new GameObject("CameraIntro");
		new GameObject("ContractKiller");
		GameObject parent = new GameObject("MissionParent");
		GameObject[] missions = new GameObject[MissionCounts[level - 2]];
		GameObject[] prefebs = new GameObject[missions.Length];
		// Every mission is built twice: an active copy under MissionParent and an inactive one
		// kept as a prefab. On level 5 (River), missions 10 and 11 hold crows instead of fish.
		for (int i = 0; i < missions.Length; i++)
		{
			bool crows = level == 5 && (i == 10 || i == 11);
			missions[i] = Mission(i, crows);
			missions[i].transform.parent = parent.transform;
			prefebs[i] = Mission(i, crows);
			// While a prefab is inactive, GameObject.Find and FindGameObjectsWithTag skip its
			// targets, and LoadLevel does not wake their scripts.
			prefebs[i].SetActive(false);
		}
		// The script type changes with the level, so these fields are set by name. A mission
		// script without a public field of that name makes GetField return null, and SetValue then
		// throws.
		type.GetField("MissionParent").SetValue(script, parent);
		type.GetField("Missions").SetValue(script, missions);
		type.GetField("MissionsPrefebs").SetValue(script, prefebs);
		// This runs after the three fields are set, because Fill skips every field that already
		// holds a value.
		Fill(script);
		new GameObject("ObjectiveText").AddComponent<Text>().transform.parent = Field(script, "canvas_objective").transform;
		foreach (string panel in new[] { "GameOver_Panel", "GamePause_Panel", "Itween_objective" })
			Field(script, panel).transform.position = new Vector3(0f, 1200f, 0f);
		// Every public field whose name starts with FPSCamera must hold a GameObject, which Fill
		// has created, for the cast to succeed.
		foreach (FieldInfo field in type.GetFields())
			if (field.Name.StartsWith("FPSCamera"))
				Camera((GameObject)field.GetValue(script));
		if (level == 2)
			new GameObject("Series_1_Manager").AddComponent<Series_1_Manager>().Missions = missions;
		if (level == 6)
			Sea();
		return script;
	}

	// Two targets in front of the cameras, floating until shot.
	static GameObject Mission(int index, bool crows)
	{
		GameObject mission = new GameObject("Mission" + index);
		mission.transform.position = new Vector3(0f, 0f, 50f);
		for (int n = 1; n <= 2; n++)
		{
			// Giving the targets the names Fish1/Fish2 or Crow1/Crow2 is what lets "shoot Fish1"
			// find them. The tags differ in case: "crow" and "Fish".
			GameObject target = new GameObject((crows ? "Crow" : "Fish") + n);
			target.tag = crows ? "crow" : "Fish";
			// The parent already stands at z 50, and the parent setter keeps the world position,
			// so the targets end at (-2, 0, 50) and (2, 0, 50).
			target.transform.position = new Vector3(n == 1 ? -2f : 2f, 0f, 50f);
			target.transform.parent = mission.transform;
			// Look reports an object as falling only while useGravity is true, so these targets
			// show as floating.
			target.AddComponent<Rigidbody>().useGravity = false;
			target.AddComponent<CapsuleCollider>();
			target.AddComponent<Hit_Normal>();
			target.AddComponent<PlayerTarget>();
			if (crows)
				target.AddComponent<Animation>();
		}
		return mission;
	}

	// An FPS camera holds the gun, and waits inactive until Begin.
	static void Camera(GameObject camera)
	{
		GameObject gun = new GameObject("Gun");
		gun.transform.parent = camera.transform;
		gun.AddComponent<Renderer>();
		LoadGunModel model = gun.AddComponent<LoadGunModel>();
		model.Material_1 = new Material { name = "Gun1" };
		model.Material_2 = new Material { name = "Gun2" };
		model.Material_3 = new Material { name = "Gun3" };
		// Program.Shoot fires only from an active FPSCamera object, so no shot can be fired until
		// something activates one of these cameras.
		camera.SetActive(false);
	}

	// The player the sea creatures swim at, and a shark that takes damage by body and head.
	static void Sea()
	{
		new GameObject("Player").tag = "Player";
		GameObject shark = new GameObject("Shark");
		// Part places Body at the shark's position (10, 0, 30) and Head 1.5 above it, at (10, 1.5,
		// 30).
		shark.transform.position = new Vector3(10f, 0f, 30f);
		shark.AddComponent<DamageManager>();
		shark.AddComponent<AS_RagdollReplace>();
		Part(shark, "Body", 0f).AddComponent<Hit_Body>();
		Part(shark, "Head", 1.5f).AddComponent<Hit_Head>();
	}

	static GameObject Part(GameObject body, string name, float height)
	{
		GameObject part = new GameObject(name);
		part.transform.position = body.transform.position + new Vector3(0f, height, 0f);
		part.transform.parent = body.transform;
		part.AddComponent<CapsuleCollider>();
		return part;
	}

	// Each empty object or asset field gets its own, named after the field.
	static T Fill<T>(T script) where T : MonoBehaviour
	{
		// GetFields() returns only public fields, so private fields are never filled.
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, new GameObject(field.Name));
			else if (field.FieldType.IsSubclassOf(typeof(Component)))
				field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
			else if (field.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
			{
				// This needs a public parameterless constructor on the asset type; Material,
				// Texture and AudioClip have one.
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				field.SetValue(script, asset);
			}
		}
		return script;
	}

	static GameObject Field(MonoBehaviour script, string name)
	{
		// The field must exist and hold a GameObject; otherwise this throws.
		return (GameObject)script.GetType().GetField(name).GetValue(script);
	}
}
