// Stand-in for Unity's engine (UnityEngine): colliders, physics bodies, animation, audio,
// cameras, textures, renderers and navigation as plain state holders. No physics is simulated
// and nothing is drawn or heard; NavMeshAgent walks in a straight line. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider
	{
		public float height = 2f;
	}
	public class CharacterController : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
	}
	/// <summary>A collision as physics would report it; the host makes it and sends OnCollisionEnter.</summary>
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public GameObject gameObject { get { return collider.gameObject; } }
	}
	/// <summary>A character controller's hit as physics would report it; the host sends OnControllerColliderHit.</summary>
	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public class Rigidbody : Component
	{
		public Vector3 velocity, inertiaTensor = Vector3.one;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		/// <summary>Nothing sleeps: no physics is simulated.</summary>
		public void WakeUp() { }
	}
	public class HingeJoint : Component { }

	/// <summary>Keeps its parameters and the triggers that are set.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public readonly HashSet<string> triggers = new HashSet<string>();

		public void SetFloat(string name, float value) { parameters[name] = value; }
		/// <summary>
		/// A name never set, or set as another type, reads 0 silently, where Unity warns of a
		/// missing parameter.
		/// </summary>
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		/// <summary>
		/// Triggers are never consumed here; in Unity a transition that fires on a trigger clears
		/// it.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class AnimationClip : Object { }
	/// <summary>Keeps the clip that plays.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		string playing;
		public bool IsPlaying(string name) { return playing == name; }
		/// <summary>
		/// Any name plays and true comes back; Unity's Play gives false for a clip it lacks, and
		/// its clips end.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// The fade length is ignored: the clip switches at once.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
	}

	public class AudioClip : Object { }
	/// <summary>Plays until stopped; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public int PlayCount { get; private set; }
		public void Play() { isPlaying = true; PlayCount++; }
		public void PlayOneShot(AudioClip one) { PlayCount++; }
		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
	/// <summary>Keeps blank pixels; EncodeToPNG writes a real PNG of them.</summary>
	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
			pixels = new Color[width * height];
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.black;
		}
		/// <summary>
		/// There is no clamp or wrap, which Unity applies by wrap mode: coordinates index the array
		/// directly, so out of range they throw or read another row.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		/// <summary>Nothing is rendered, so the pixels read stay as they are.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = GetPixel(x, y);
					raw.WriteByte(ToByte(c.r)); raw.WriteByte(ToByte(c.g)); raw.WriteByte(ToByte(c.b)); raw.WriteByte(ToByte(c.a));
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width); BigEndian(header, 4, height);
			header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static uint Crc(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return ~c;
		}
		static byte ToByte(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f); }
		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4], crc = new byte[4];
			BigEndian(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			BigEndian(crc, 0, (int)Crc(body));
			s.Write(crc, 0, 4);
		}
	}

	public class Material : Object { }
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	/// <summary>Holds its text; nothing is drawn.</summary>
	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Keeps its settings; Render draws nothing.</summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float depth, fieldOfView = 60f;
		public RenderTexture targetTexture;
		public static Camera main
		{
			get
			{
				// Unity takes the first enabled camera tagged MainCamera; this skips the enabled
				// check.
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		public void Render() { }
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
	}
	/// <summary>Walks its object in a straight line toward the destination while enabled.</summary>
	public class NavMeshAgent : MonoBehaviour
	{
		Vector3 target;
		bool hasPath;
		public Vector3 destination { get { return hasPath ? target : transform.position; } set { target = value; hasPath = true; } }
		public float speed = 3.5f;
		public bool updateRotation = true;
		public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }
		public bool SetDestination(Vector3 point) { destination = point; return true; }
		public bool CalculatePath(Vector3 target, NavMeshPath path)
		{
			// Always true with a straight two-corner path; Unity's CalculatePath gives false when
			// no path is found.
			path.corners = new[] { transform.position, target };
			return true;
		}
		void Update()
		{
			if (!hasPath) return;
			Vector3 from = transform.position;
			transform.position = Vector3.MoveTowards(from, destination, speed * Time.deltaTime);
			Vector3 d = destination - from; d.y = 0;
			if (updateRotation && d.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(d);
		}
	}
}
