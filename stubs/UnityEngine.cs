// Stand-in for the Unity engine, not Unity itself: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool(Object o){
			return o != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			SetActive(activeSelf);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		// As in Unity, a component's Awake runs the first time its object is active.
		public void SetActive(bool value){
			activeSelf = value;
			if (!value) return;
			foreach (Component component in components)
				if (!component.awake)
				{
					component.awake = true;
					Call(component, "Awake");
				}
		}

		// Calls the named method on each component, whatever its access; inactive objects get none.
		public void SendMessage(string methodName){
			if (!activeSelf) return;
			foreach (Component component in components)
				Call(component, methodName);
		}

		static void Call(Component component, string methodName){
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, null);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Sprite : Object {
	}

	// A silent device: it prints what would be heard.
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, mute;
		public float pitch = 1, volume = 1;
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip){
			Console.WriteLine(name + " plays " + clip.name + " once");
		}

		public void Play(){
			isPlaying = true;
			Console.WriteLine(name + " plays " + clip.name + (loop ? " in a loop" : ""));
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		// The frame's unscaled time, set by the start.
		public static float unscaledDeltaTime;

		public static float deltaTime {
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class Resources {
		// One clip for each WAV file in assets/Resources/<path>, its length read from the header.
		public static Object[] LoadAll(string path){
			string dir = Path.Combine(AppContext.BaseDirectory, "assets", "Resources", path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Array.ConvertAll(Directory.GetFiles(dir, "*.wav"), file => {
				byte[] wav = File.ReadAllBytes(file);
				return (Object)new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28) };
			});
		}
	}

	public static class Debug {
		public static void LogWarning(object message){
			Console.WriteLine("Warning: " + message);
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type type){
		}
	}
}
