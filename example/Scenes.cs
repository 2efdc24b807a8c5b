// The host's part, in Unity's place: builds each of the game's four scenes as Unity's loading would, every public
// field of every script filled: "" for null strings, blank placeholders named after their field, the scene's camera,
// and the prefabs with their scripts and tags.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static Camera camera;

	public static void Load(int level)
	{
		camera = null;
		if (level == 0 || level == 3)
		{
			GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
			go.transform.position = new Vector3(0, 2, -15);
			camera = (Camera)go.AddComponent(typeof(Camera));
			Engine.Add(go);
		}
		if (level == 0) Scene(typeof(main_menu), typeof(main_menu_miki), typeof(pause_menu));
		if (level == 1) Scene(typeof(highscores));
		if (level == 2) Scene(typeof(g));
		if (level == 3) Scene(typeof(game_engine), typeof(pause_gameplay));
	}

	static void Scene(params Type[] scripts)
	{
		foreach (Type script in scripts)
		{
			GameObject go = new GameObject(script.Name);
			Fill(go.AddComponent(script), false);
			Engine.Add(go);
		}
	}

	static GameObject Prefab(string name, string tag, Type script)
	{
		GameObject go = new GameObject(name) { tag = tag };
		Fill(go.AddComponent(script), true);
		return go;
	}

	static GameObject Object(string field, Component owner, bool prefab)
	{
		if (field.StartsWith("auto_")) return Prefab(field, "autos", typeof(autos));
		if (field.StartsWith("obs_")) return Prefab(field, "obstaculos", typeof(obstaculos));
		if (field == "arepa") return Prefab(field, "arepas", typeof(arepa));
		if (field == "el_miki") return Prefab(field, "Player", typeof(player_controller));
		if (field == "effect") return Prefab(field, "Untagged", typeof(effect_explode));
		if (field == "combo") return Prefab(field, "Untagged", typeof(player_combo));
		if (field.StartsWith("admob_")) return Prefab(field, "Untagged", typeof(admob_timer));
		if (field.StartsWith("game_map_")) return Prefab(field, "Untagged", typeof(Map_Movement));
		// Any other object: a part of the prefab that holds the field, or an object of the scene.
		GameObject go = new GameObject(field);
		if (prefab) owner.gameObject.children.Add(go);
		else Engine.Add(go);
		return go;
	}

	static void Fill(Component c, bool prefab)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type t = f.FieldType;
			if (t == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
			else if (t == typeof(GUIStyle))
			{
				GUIStyle style = (GUIStyle)f.GetValue(c) ?? new GUIStyle();
				style.name = f.Name;
				f.SetValue(c, style);
			}
			else if (t == typeof(Camera)) f.SetValue(c, camera);
			else if (t == typeof(GameObject)) f.SetValue(c, Object(f.Name, c, prefab));
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t))
			{
				UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(t);
				placeholder.name = f.Name;
				f.SetValue(c, placeholder);
			}
		}
	}
}
