// Stands in for the Unity engine's GameObject: a named, tagged object with a transform and
// components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool live;

		public string tag { get; set; }

		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if(live)
			{
				Engine.objects.Add(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Add(component);
			if(live)
			{
				Engine.Awake(component);
			}
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if(live && component is MonoBehaviour)
			{
				Engine.behaviours.Add((MonoBehaviour)component);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach(Component component in components)
			{
				if(type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach(GameObject obj in Engine.objects)
			{
				if(!obj.destroyed && obj.name == name)
				{
					return obj;
				}
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach(GameObject obj in Engine.objects)
			{
				if(!obj.destroyed && obj.tag == tag)
				{
					found.Add(obj);
				}
			}
			return found.ToArray();
		}
	}
}
