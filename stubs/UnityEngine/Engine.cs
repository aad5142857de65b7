// Stands in for the Unity engine's own loop, which the host (the example, the tests) drives: the
// scene's objects, frames, taps and key presses, and what the last frame drew.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Object> destroyed = new List<Object>();
		static List<EventType> events = new List<EventType>();

		/// <summary>
		/// Each texture's name or label's text, with its rect on the screen, as the last Repaint
		/// drew them.
		/// </summary>
		public static List<KeyValuePair<string, Rect>> Drawn = new List<KeyValuePair<string, Rect>>();

		public static bool Quitting { get; internal set; }

		/// <summary>
		/// An object that is not in the scene, only copied into it by Instantiate.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>
		/// A tap at a GUI point (from the top left), made during the next frame: the button is held
		/// for its Update, and OnGUI gets MouseDown and MouseUp before the Repaint.
		/// </summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
			Input.buttonHeld = true;
			events.Add(EventType.MouseDown);
			events.Add(EventType.MouseUp);
		}

		/// <summary>
		/// A key press that GetKeyDown answers during the next frame.
		/// </summary>
		public static void Key(KeyCode key)
		{
			Input.keysDown.Add(key);
		}

		/// <summary>
		/// One frame: Start for what has not started, then Update, FixedUpdate and the OnGUI passes
		/// of what has, then what was destroyed goes. Objects made during the frame start in the next.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> running = new List<MonoBehaviour>(behaviours);
			foreach(MonoBehaviour behaviour in running)
			{
				if(!behaviour.started && !behaviour.destroyed && behaviour.enabled)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			CallAll(running, "Update");
			CallAll(running, "FixedUpdate");
			events.Add(EventType.Repaint);
			foreach(EventType type in events)
			{
				Event.current.type = type;
				if(type == EventType.Repaint)
				{
					Drawn = new List<KeyValuePair<string, Rect>>();
				}
				CallAll(running, "OnGUI");
			}
			events.Clear();
			Input.buttonHeld = false;
			Input.keysDown.Clear();
			RemoveDestroyed();
		}

		/// <summary>
		/// Destroys every object of the scene, with its OnDestroy, so that a new scene can be built.
		/// </summary>
		public static void Clear()
		{
			foreach(GameObject obj in objects.ToArray())
			{
				Destroy(obj);
			}
			RemoveDestroyed();
			events.Clear();
			Input.keysDown.Clear();
			Input.buttonHeld = false;
			Drawn = new List<KeyValuePair<string, Rect>>();
			Quitting = false;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name, true);
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach(Component component in original.components)
			{
				if(!(component is Transform))
				{
					Component clone = component.CloneTo(copy);
					if(clone is MonoBehaviour)
					{
						((MonoBehaviour)clone).started = false;
					}
					copy.Add(clone);
				}
			}
			foreach(Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		internal static void AwakeAll(GameObject obj)
		{
			foreach(Component component in obj.components)
			{
				Awake(component);
			}
			foreach(Transform child in obj.transform.children)
			{
				AwakeAll(child.gameObject);
			}
		}

		internal static void Awake(Component component)
		{
			if(component is MonoBehaviour)
			{
				Call((MonoBehaviour)component, "Awake");
			}
		}

		internal static void Destroy(Object obj)
		{
			if(obj == null)
			{
				return;
			}
			GameObject gameObject = obj as GameObject;
			if(gameObject != null)
			{
				foreach(Transform child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach(Component component in gameObject.components)
				{
					component.destroyed = true;
				}
			}
			obj.destroyed = true;
			destroyed.Add(obj);
		}

		static void RemoveDestroyed()
		{
			List<Object> gone = new List<Object>(destroyed);
			destroyed.Clear();
			foreach(Object obj in gone)
			{
				GameObject gameObject = obj as GameObject;
				if(gameObject == null)
				{
					continue;
				}
				objects.Remove(gameObject);
				foreach(Component component in gameObject.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if(behaviour != null && behaviours.Remove(behaviour))
					{
						Call(behaviour, "OnDestroy");
					}
				}
			}
		}

		static void CallAll(List<MonoBehaviour> running, string method)
		{
			foreach(MonoBehaviour behaviour in running)
			{
				if(behaviour.started && !behaviour.destroyed && behaviour.enabled)
				{
					Call(behaviour, method);
				}
			}
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(info != null)
			{
				info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
