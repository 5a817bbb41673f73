// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. Nothing is
// drawn or heard; each keeps the state the scripts set and read.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public readonly System.Collections.Generic.Dictionary<string, Vector2> offsets = new System.Collections.Generic.Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	/// <summary>A box: center and size around the object's position, for trigger overlaps.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		bool playing;
		public bool isPlaying { get { return MainThread("isPlaying") && playing; } }
		public void Play() { if (MainThread("Play")) playing = true; }
		public void Stop() { if (MainThread("Stop")) playing = false; }
		public void Pause() { if (MainThread("Pause")) playing = false; }

		/// <summary>As in Unity, only the main thread may use a source; elsewhere the call prints an error and does nothing.</summary>
		static bool MainThread(string member)
		{
			if (System.Threading.Thread.CurrentThread == Engine.mainThread) return true;
			Engine.Print("error: " + member + " can only be called from the main thread");
			return false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		public float fieldOfView = 60;

		/// <summary>A plain perspective looking down +z onto the 480 x 800 screen; z is the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float focal = Screen.height / 2f / (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float depth = d.z <= 0.01f ? 0.01f : d.z;
			return new Vector3(Screen.width / 2f + d.x * focal / depth, Screen.height / 2f + d.y * focal / depth, d.z);
		}
	}

	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		public string text = "";
	}
}
