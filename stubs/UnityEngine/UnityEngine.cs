// Stand-in for the Unity engine: the UnityEngine members the scripts call, and what a host needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z);

public struct Quaternion
{
	public static Quaternion identity;
}

public record struct Rect(float x, float y, float width, float height);

public class Object
{
	public string name;

	public static void Destroy(GameObject obj)
	{
		obj?.destroyed = true;
	}

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		// Unlike Unity, which adds a "(Clone)" suffix to the copy's name and also copies
		// serialized private fields, this stub keeps the original name and copies only public
		// fields.
		GameObject copy = new GameObject(original.name);
		copy.tag = original.tag;
		copy.transform.position = position;
		foreach (Component component in original.components)
		{
			Component added = copy.AddComponent(component.GetType());
			foreach (FieldInfo field in component.GetType().GetFields())
			{
				field.SetValue(added, field.GetValue(component));
			}
		}
		return copy;
	}

	public static T[] FindObjectsOfType<T>() => GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	internal bool destroyed;
	public string tag;
	public Transform transform = new();

	// A prefab stays out of the scene.
	public GameObject(string name, bool prefab = false)
	{
		this.name = name;
		if (!prefab)
		{
			scene.Add(this);
		}
	}

	/// <summary>
	/// A tag that no object has gives null; a tag that is not defined also gives null in this stub,
	/// unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag);

	public Component AddComponent(Type type)
	{
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}

public class Transform
{
	public Vector3 position;
}

public class Component : Object
{
	internal bool started;
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public Animation animation => gameObject.GetComponent<Animation>();
	public AudioSource audio => gameObject.GetComponent<AudioSource>();
	public ParticleSystem particleSystem => gameObject.GetComponent<ParticleSystem>();
}

public class MonoBehaviour : Component
{
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
	public List<AudioClip> played { get; } = new();

	public void PlayOneShot(AudioClip clip) => played.Add(clip);
}

// A clip plays for a second of engine time.
public class Animation : Component
{
	string clip;
	float start;

	public void Play(string name)
	{
		clip = name;
		start = Time.time;
	}

	public void Stop() => clip = null;

	public bool IsPlaying(string name) => clip == name && Time.time - start < 1;
}

public class ParticleSystem : Component
{
	public float duration = 1;
	float start = Time.time;

	/// <summary>
	/// Alive for duration seconds after the component was made, whatever its particles do, unlike
	/// Unity, which checks for live particles.
	/// </summary>
	public bool IsAlive() => Time.time - start < duration;
}

public class GUIText : Component
{
	public string text;
}

public class SphereCollider : Component
{
	public float radius = 0.5f;
}

public record Collision(GameObject gameObject);

public static class Screen
{
	/// <summary>
	/// Fixed at 1280 by 720 here, while Unity reports the real window size.
	/// </summary>
	public static int width = 1280, height = 720;
}

public static class Input
{
	public static Vector3 mousePosition;
	// Set by the host for a frame.
	public static bool clicked;
}

public static class Time
{
	public static float deltaTime, time;
}

public static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class GUI
{
	public static bool Button(Rect position, string text)
	{
		float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
		return Input.clicked && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
	}
}

public static class Application
{
	public static string loadedLevelName;
	// The host's scene builders.
	public static Dictionary<string, Action> levels = new();
	static string next;
	static (SphereCollider, SphereCollider)[] touching = { };

	public static void LoadLevel(string name) => next = name;

	// One frame, run by the host.
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Component[] live = Object.FindObjectsOfType<Component>();
		Call(live.Where(c => !c.started), "Start");
		Array.ForEach(live, c => c.started = true);
		Call(live, "Update");
		SphereCollider[] colliders = live.OfType<SphereCollider>().Where(c => !c.gameObject.destroyed).ToArray();
		var now = colliders.SelectMany(a => colliders.Where(b => a != b && Touch(a, b)).Select(b => (a, b))).ToArray();
		foreach ((SphereCollider a, SphereCollider b) in now.Except(touching))
		{
			Call(a.gameObject.components, "OnCollisionEnter", new Collision(b.gameObject));
		}
		touching = now;
		Call(live, "LateUpdate");
		Call(live, "OnGUI");
		GameObject.scene.RemoveAll(g => g.destroyed);
		Input.clicked = false;
		if (next != null)
		{
			GameObject.scene.Clear();
			loadedLevelName = next;
			next = null;
			levels[loadedLevelName]();
		}
	}

	static bool Touch(SphereCollider a, SphereCollider b)
	{
		Vector3 p = a.transform.position, q = b.transform.position;
		return new System.Numerics.Vector3(p.x - q.x, p.y - q.y, p.z - q.z).Length() <= a.radius + b.radius;
	}

	// As Unity, by name, on live objects.
	static void Call(IEnumerable<Component> components, string method, params object[] args)
	{
		foreach (Component component in components)
		{
			MethodInfo found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null && !component.gameObject.destroyed)
			{
				found.Invoke(component, args);
			}
		}
	}
}
