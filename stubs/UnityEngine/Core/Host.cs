// Stand-in for the Unity engine (core: what the player window does for the user): the host hands the
// user's clicks, typing, drags, mouse presses, keys and window focus to the engine, and Screen() prints
// what the window would show. Each call reports on the console, and does nothing, when no active
// object's path ends with the PATH it is given. Paths are object names from the root, joined by '/';
// PATH[N] is the N-th object whose path ends so.
// Click, Type, Set and Focus take effect at once; Hit and Key go through Input over the next two frames
// (press, then release).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		static string PathOf(Transform t)
		{
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		// The first active object, in hierarchy order, whose path ends with `path` and that has a T;
		// `path[N]` takes the N-th such object (objects cloned from one prefab share their path).
		static T Find<T>(string path, string what) where T : Component
		{
			int n = 1, open = path.LastIndexOf('[');
			if (path.EndsWith("]") && open > 0 && int.TryParse(path.Substring(open + 1, path.Length - open - 2), out n))
				path = path.Substring(0, open);
			foreach (GameObject root in PlayerLoop.Roots())
				foreach (T c in root.GetComponentsInChildren<T>(false))
				{
					string p = PathOf(c.transform);
					if ((p == path || p.EndsWith("/" + path, StringComparison.Ordinal)) && --n == 0)
						return c;
				}
			Console.WriteLine("host: no active " + what + " at '" + path + "'");
			return null;
		}

		// A pointer click, as the event system hands it on.
		public static void Click(string path)
		{
			RectTransform target = Find<RectTransform>(path, "UI object");
			if (target == null)
				return;
			if (EventSystem.current == null)
			{
				Console.WriteLine("host: no EventSystem in the scene takes the click on '" + path + "'");
				return;
			}
			EventSystem.current.Click(target.gameObject);
		}

		// The user clicks into the field, types the text a character at a time and leaves the field.
		public static void Type(string path, string text)
		{
			InputField field = Find<InputField>(path, "input field");
			if (field == null)
				return;
			field.ActivateInputField();
			foreach (char c in text)
				field.text += c;
			field.onEndEdit.Invoke(field.text);
		}

		// The user drags a slider to the value, or sets a toggle to true/false.
		public static void Set(string path, string value)
		{
			bool on;
			float number;
			if (bool.TryParse(value, out on))
			{
				Toggle toggle = Find<Toggle>(path, "toggle");
				if (toggle != null)
					toggle.isOn = on;
			}
			else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				Slider slider = Find<Slider>(path, "slider");
				if (slider != null)
					slider.value = number;
			}
			else
				Console.WriteLine("host: '" + value + "' is neither a number nor true/false");
		}

		// The mouse goes over the middle of the object's box collider and presses and releases the left
		// button there.
		public static void Hit(string path)
		{
			BoxCollider box = Find<BoxCollider>(path, "object with a box collider");
			if (box == null)
				return;
			Camera camera = Camera.main;
			Vector3 screen = camera != null ? camera.WorldToScreenPoint(box.transform.TransformPoint(box.center)) : Vector3.zero;
			if (camera == null || screen.z <= 0f)
			{
				Console.WriteLine("host: '" + path + "' is not in front of a main camera");
				return;
			}
			EventSystem.s_PointerOverUI = false;
			Input.MoveMouse(new Vector3(screen.x, screen.y, 0f));
			Input.Queue(KeyCode.Mouse0, true, 0);
			Input.Queue(KeyCode.Mouse0, false, 1);
		}

		// The key goes down for one frame and up the next; keys joined by '+' (LeftShift+Return) go down together.
		public static void Key(string name)
		{
			foreach (string part in name.Split('+'))
			{
				KeyCode key;
				if (!Enum.TryParse(part, true, out key))
				{
					Console.WriteLine("host: no key named '" + part + "'");
					continue;
				}
				Input.Queue(key, true, 0);
				Input.Queue(key, false, 1);
			}
		}

		// True while a press or release that Hit or Key asked for has not yet come.
		public static bool InputPending { get { return Input.pending; } }

		// The player window gains or loses focus.
		public static void Focus(bool focus)
		{
			foreach (GameObject root in PlayerLoop.Roots())
				foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
					if (mb.m_Awoken && !mb.m_Destroyed)
						Messages.Send(mb, "OnApplicationFocus", focus);
		}

		static string V(Vector3 v)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
		}

		// What the window shows: the scene, the main camera, each active window (an active child of a
		// top UI object) with its texts, images and controls, and the sounds playing.
		public static void Screen(TextWriter o)
		{
			o.WriteLine(string.Format(CultureInfo.InvariantCulture, "== screen at {0:0.0} s", Time.realtimeSinceStartup));
			o.WriteLine("scene: " + (SceneManager.s_Loaded == "" ? "(first)" : SceneManager.s_Loaded));
			Camera camera = Camera.main;
			o.WriteLine(camera == null ? "camera: none" : "camera: " + V(camera.transform.position) + " rotation " + V(camera.transform.eulerAngles));
			foreach (GameObject root in PlayerLoop.Roots())
				foreach (RectTransform ui in root.GetComponentsInChildren<RectTransform>(false))
				{
					if (ui.parent == null || ui.parent is RectTransform)
						continue;
					foreach (Transform window in ui)
						if (window.gameObject.activeInHierarchy)
						{
							o.WriteLine("window " + window.name);
							Items(window, "", o);
						}
				}
			foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
			{
				if (!source.isActiveAndEnabled)
					continue;
				if (source.isPlaying)
					o.WriteLine("audio " + source.clip.name);
				foreach (AudioClip shot in source.OneShotsPlaying())
					o.WriteLine("audio " + shot.name);
			}
		}

		// On one line: a line break shows as \n.
		static string Quoted(string text)
		{
			return "\"" + (text ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
		}

		static void Items(Transform t, string path, TextWriter o)
		{
			foreach (Component c in t.GetComponents<Component>())
			{
				Behaviour b = c as Behaviour;
				if (b != null && !b.enabled)
					continue;
				string line = null;
				if (c is Text) line = "text " + Quoted(((Text)c).text);
				else if (c is TMP_Text) line = "text " + Quoted(((TMP_Text)c).text);
				else if (c is Image && ((Image)c).sprite != null) line = "image " + ((Image)c).sprite.name;
				else if (c is RawImage && ((RawImage)c).texture != null) line = "image " + ((RawImage)c).texture.name;
				else if (c is Button) line = ((Button)c).interactable ? "button" : "button (disabled)";
				else if (c is Toggle) line = "toggle " + (((Toggle)c).isOn ? "on" : "off");
				else if (c is Slider) line = "slider " + ((Slider)c).value.ToString("0.##", CultureInfo.InvariantCulture);
				else if (c is InputField) line = "input " + Quoted(((InputField)c).text);
				if (line != null)
					o.WriteLine("  " + (path == "" ? "." : path) + ": " + line);
			}
			foreach (Transform child in t)
				if (child.gameObject.activeSelf)
					Items(child, path == "" ? child.name : path + "/" + child.name, o);
		}
	}
}
