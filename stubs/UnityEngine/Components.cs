// Stand-in for the Unity engine (4.x API), not the engine itself: the built-in components that the
// game's scripts call. Nothing is drawn or heard: sounds started are printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A box of the given size around the object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		internal Material Clone() => (Material)MemberwiseClone();
	}

	public class Texture : Object { }

	// Blank: only its name.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Engine.Log.WriteLine("sound " + name); }
		public void Stop() => isPlaying = false;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force;
	}

	// Records the clip playing; a clip's events are sent to the object once it has played that long.
	public class Animation : Behaviour
	{
		public string clip;
		public Dictionary<string, List<(float time, string function)>> events = new Dictionary<string, List<(float, string)>>();
		string playing;
		double started;
		int fired;
		bool automatic;

		public void Play() => Play(clip);
		public void Play(string animation) { playing = animation; started = Time.now; fired = 0; }
		public void CrossFade(string animation) => Play(animation);
		public void CrossFadeQueued(string animation) => Play(animation);
		public bool IsPlaying(string animation) => playing == animation;

		public void AddEvent(string animation, float time, string function)
		{
			if (!events.ContainsKey(animation)) events[animation] = new List<(float, string)>();
			events[animation].Add((time, function));
		}

		internal void Tick()
		{
			if (!automatic) { automatic = true; if (playing == null) Play(); }
			while (playing != null && events.TryGetValue(playing, out var list) && fired < list.Count && Time.now + 1e-6 >= started + list[fired].time)
				gameObject.SendMessage(list[fired++].function);
		}
	}

	// A plain orthographic camera: the screen's centre lies on its axis, orthographicSize is half the height seen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f, farClipPlane = 1000;
		Matrix4x4? projection;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.camera).FirstOrDefault(c => c);

		float PixelSize => 2 * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p) =>
			transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) * PixelSize, (p.y - Screen.height / 2f) * PixelSize, p.z);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x / PixelSize + Screen.width / 2f, local.y / PixelSize + Screen.height / 2f, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (projection != null) return projection.Value;
				var m = Matrix4x4.identity;
				m[0] = 1 / (orthographicSize * Screen.width / Screen.height);
				m[5] = 1 / orthographicSize;
				m[10] = -2 / (farClipPlane - nearClipPlane);
				m[14] = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				return m;
			}
			set => projection = value;
		}

		// Camera space looks down -z, as in Unity.
		public Matrix4x4 worldToCameraMatrix => Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
	}
}
