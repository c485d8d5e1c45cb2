// The start: small helpers that build scene objects in code, with blank placeholders for art.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class SceneKit
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		var go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	public static GameObject Inactive(string name, Transform parent = null, params Type[] components)
	{
		GameObject go = Obj(name, parent, components);
		go.SetActive(false);
		return go;
	}

	public static Text Label(string name, Transform parent, string text = "")
	{
		var label = Obj(name, parent, typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	public static Button Button(string name, Transform parent)
	{
		return Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
	}

	// Wires the button's click to target.method(argument) in the scene, as the inspector does: a copy of the button
	// made by Instantiate keeps the call, pointed at the copy's own objects.
	public static Button Calls(this Button button, Component target, string method, object argument = null)
	{
		button.onClick.AddSceneCall(target, method, argument);
		return button;
	}

	// Sets a field (serialized private ones too) the way the scene would.
	public static T Set<T>(this T target, string field, object value) where T : Component
	{
		Find(target.GetType(), field).SetValue(target, value);
		return target;
	}

	public static object Get(Component target, string field)
	{
		return Find(target.GetType(), field).GetValue(target);
	}

	static FieldInfo Find(Type type, string field)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, Fields | BindingFlags.DeclaredOnly);
			if (f != null) return f;
		}
		throw new ArgumentException(type.Name + " has no field " + field);
	}

	// Gives a component's unset UI and object fields placeholder children named after the fields.
	public static T Fill<T>(this T target) where T : Component
	{
		for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (f.GetValue(target) != null && !(f.GetValue(target) is Array a && a.Length == 0)) continue;
				object value = Placeholder(f.FieldType, f.Name, target.transform);
				if (value != null) f.SetValue(target, value);
			}
		}
		return target;
	}

	static object Placeholder(Type type, string name, Transform parent)
	{
		if (type == typeof(Sprite)) return new Sprite { name = name };
		if (type == typeof(Text)) return Label(name, parent);
		if (type == typeof(Button)) return Button(name, parent);
		if (type == typeof(Image) || type == typeof(Slider) || type == typeof(InputField) || type == typeof(Animator)
			|| type == typeof(RectTransform) || type == typeof(SpriteRenderer))
			return Obj(name, parent, type).GetComponent(type);
		if (type == typeof(GameObject)) return Obj(name, parent);
		if (type == typeof(Transform)) return Obj(name, parent).transform;
		return null;
	}

	// An array of placeholder objects, each with the given components.
	public static GameObject[] Many(string name, int count, Transform parent, params Type[] components)
	{
		var list = new List<GameObject>();
		for (int i = 0; i < count; i++) list.Add(Obj(name + (i + 1), parent, components));
		return list.ToArray();
	}
}
