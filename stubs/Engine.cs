// Stand-in for the Unity engine (not Unity): the scene objects and components that the game's
// scripts use, plain, with no drawing, physics or sound. Player.cs is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object equals null.
		static bool Dead (Object o) { return o is null || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Dead(a) ? Dead(b) : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object o) {
			if (o == null) return;
			o.destroyed = true;
			if (o is GameObject go) {
				foreach (Transform t in go.transform) Destroy(t.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				Player.objects.Remove(go);
				foreach (Component c in go.components.ToArray()) Destroy(c);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
				Player.Send(c, "OnDestroy");
			}
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(copies, null);
			// References inside the copied tree point at the copies, as in Unity.
			foreach (Object o in copies.Values)
				foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(o) is Object v && copies.TryGetValue(v, out Object c)) f.SetValue(o, c);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Player.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		// Scenes are not loaded by the stand-in (the host starts each one), so nothing is to keep.
		public static void DontDestroyOnLoad (Object target) { }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		internal bool Live { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.Live); } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public void SetActive (bool value) {
			bool was = activeSelf;
			activeSelf = value;
			if (was && !value) SendMessage("OnDisable");
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage (string method, object value = null) {
			foreach (Component c in components.ToArray()) Player.Send(c, method, value);
		}

		public static GameObject Find (string name) { return Player.Live().FirstOrDefault(g => g.name == name); }

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Player.Live().Where(g => g.tag == tag).ToArray(); }

		internal GameObject Copy (Dictionary<Object, Object> copies, Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copies[this] = copy;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => c != transform)) {
				Component n = c.Clone();
				n.gameObject = copy;
				copy.components.Add(n);
				copies[c] = n;
			}
			foreach (Transform t in transform) t.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }

		internal Component Clone () {
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	// Position only adds up the parents' positions: no rotation or scale in between.
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 kept = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = kept;
			}
		}

		public Transform GetChild (int index) { return children[index]; }
		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string method, float time) { Player.Invoke(this, method, time); }
		public void StartCoroutine (IEnumerator routine) { Player.Step(this, routine); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Collider2D : Behaviour {
		public Bounds bounds { get { return new Bounds(transform.position); } }
	}

	public class ParticleSystem : Component { }

	public class Camera : Behaviour {
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
		// The screen is taken as the world: a screen point is that world point.
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () { Player.Report("play: " + clip.name); }
		public void Pause () { Player.Report("pause: " + clip.name); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Player.Report("play: " + clip.name); }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Texture2D : Object {
		public readonly int width, height;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}
}
