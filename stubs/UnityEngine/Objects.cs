// Stands in for Unity's objects: GameObject, Transform hierarchy, components, assets, Resources, Physics, Time, Screen, Application, Debug.
// Physics.Raycast treats every collider as a sphere of radius 0.1 world units around its object's position.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Object
	{
		string mName;
		public virtual string name { get { return mName; } set { mName = value; } }
		/// <summary>
		/// Empty body, because there are no scene loads here for the object to survive.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> mComponents = new List<Component>();
		internal bool mActive = true;
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.mObjects.Add(this);
		}
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.mParent) if (!t.gameObject.mActive) return false;
				return true;
			}
		}
		public void SetActive(bool value)
		{
			bool was = mActive;
			mActive = value;
			if (value && !was && activeInHierarchy) Host.Awaken(transform);
		}
		void Attach(Component c)
		{
			c.mGameObject = this;
			mComponents.Add(c);
			if (c is Camera) Host.mCameras.Add((Camera)c);
			if (c is Collider) Host.mColliders.Add((Collider)c);
		}
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour) Host.Added((MonoBehaviour)c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject g in Host.mObjects)
			{
				if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
				Transform t = g.transform.mParent;
				int i = parts.Length - 2;
				for (; i >= 0 && t != null && parts[i] == t.name; i--) t = t.mParent;
				if (i < 0 || (i == 0 && parts[0] == "" && t == null)) return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public Collider collider { get { return mGameObject.collider; } }
		public AudioSource audio { get { return mGameObject.audio; } }
		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;
		internal Host.Calls mCalls;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform() { }
		public Transform parent { get { return mParent; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = p;
			if (p != null) p.mChildren.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 s = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(scale.x / s.x, scale.y / s.y, scale.z / s.z);
			}
			if (gameObject.activeInHierarchy) Host.Awaken(this);
		}
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return mParent == null ? v : mParent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(localRotation) * ((mParent == null ? p : mParent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.mChildren) if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main
		{
			get
			{
				foreach (Camera c in Host.mCameras) if (c.enabled && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy) return c;
				return null;
			}
		}
		float Focal { get { return 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Focal / v.z;
			return new Vector3((v.x * f / aspect + 1f) * 0.5f * Screen.width, (v.y * f + 1f) * 0.5f * Screen.height, v.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			float f = Focal;
			Vector3 d = new Vector3((p.x / Screen.width * 2f - 1f) * aspect / f, (p.y / Screen.height * 2f - 1f) / f, 1f);
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * (d * nearClipPlane), r * d);
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts one second here whatever was loaded, whereas Unity reports the actual
		/// audio length.
		/// </summary>
		public float length = 1f;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Renderer mOwner;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material
		{
			get
			{
				if (sharedMaterial == null || sharedMaterial.mOwner != this)
				{
					// The copy keeps the source's name, whereas Unity's instanced material gets "
					// (Instance)" appended to it.
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					sharedMaterial.mOwner = this;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider { }
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		float mEnd = -1f;
		public bool isPlaying { get { return mEnd >= 0f && (loop || Time.time < mEnd); } }
		public void Play() { mEnd = Time.time + (clip == null ? 0f : clip.length); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			foreach (Collider c in Host.mColliders)
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
				Vector3 o = c.transform.position - ray.origin;
				float along = Vector3.Dot(o, ray.direction);
				float d2 = o.sqrMagnitude - along * along;
				if (d2 > 0.01f) continue;
				// d2 is the squared distance from the sphere centre to the ray line, so an object
				// 5 units straight ahead gives d2 0 and t 4.9, its near surface; a ray starting
				// inside a sphere gets t below 0 and skips it, and the smallest t wins.
				float t = along - (float)Math.Sqrt(0.01f - d2);
				if (t < 0f || t > distance || (hit.collider != null && t >= hit.distance)) continue;
				hit.collider = c;
				hit.distance = t;
			}
			return hit.collider != null;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> mLoaded = new Dictionary<string, Object>();
		public static Object Load(string path, Type type)
		{
			Object o;
			if (mLoaded.TryGetValue(path, out o) && type.IsInstanceOfType(o)) return o;
			// Any path succeeds and is cached: texture or plain Object requests get a new 1024 by
			// 1024 Texture2D and other types a fresh instance, where Unity returns null for a
			// missing asset.
			if (typeof(Texture).IsAssignableFrom(type) || type == typeof(Object)) o = new Texture2D(1024, 1024);
			else o = (Object)Activator.CreateInstance(type);
			o.name = path;
			mLoaded[path] = o;
			return o;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// This is a fixed step of one thirtieth of a second, whereas Unity's varies with real
		/// frame time.
		/// </summary>
		public static float deltaTime = 1f / 30f;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480, whereas Unity reports the real display.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class QualitySettings
	{
		/// <summary>
		/// Empty body, so the level is ignored.
		/// </summary>
		public static void SetQualityLevel(int index) { }
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public enum SystemLanguage { Chinese, English, French, German, Polish, Russian, Spanish }

	public static class Application
	{
		public static string persistentDataPath = ".";
		public static bool runInBackground;
		/// <summary>
		/// This always answers Android, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage
		{
			get
			{
				// The language is taken from the first two letters of LANG, so "pl_PL.UTF-8" gives
				// Polish, and an unset, short or unlisted value gives English; Unity asks the
				// operating system instead.
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				switch (lang.Length < 2 ? lang : lang.Substring(0, 2))
				{
					case "pl": return SystemLanguage.Polish;
					case "ru": return SystemLanguage.Russian;
					case "de": return SystemLanguage.German;
					case "fr": return SystemLanguage.French;
					case "es": return SystemLanguage.Spanish;
					case "zh": return SystemLanguage.Chinese;
				}
				return SystemLanguage.English;
			}
		}
	}
}
