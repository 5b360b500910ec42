// Stand-in for Unity's plain components and assets: audio, renderers, textures, cameras, GUITexture, legacy networking.
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// The art is not here: a blank placeholder clip lasts a second.
		internal float length = 1;
	}
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public class Font : Object { }
	public class Camera : Behaviour { }
	public class MeshFilter : Component { }
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1, volume = 1;
		bool playing;
		double playedAt;
		// A source without loop stops at the end of its clip.
		public bool isPlaying { get { return playing && !AudioListener.pause && (loop || clip == null || Time.now - playedAt < clip.length); } }
		public void Play()
		{
			if (clip != null && AudioListener.volume > 0 && !AudioListener.pause) Player.Print("sound " + clip.name);
			playing = true;
			playedAt = Time.now;
		}
		public void Pause() { playing = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Material[] materials = new Material[] { new Material() };
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public Bounds bounds { get { Bounds b; b.center = transform.position; return b; } }
	}
	public class MeshRenderer : Renderer { }

	public enum NetworkPeerType { Disconnected, Server, Client }
	public enum RPCMode { All }

	public static class Network
	{
		internal static NetworkPeerType peer = NetworkPeerType.Disconnected;
		public static NetworkPeerType peerType { get { return peer; } }
		public static bool isServer { get { return peer == NetworkPeerType.Server; } }
		public static bool isClient { get { return peer == NetworkPeerType.Client; } }
		public static void Disconnect() { peer = NetworkPeerType.Disconnected; }
	}

	// One process plays its own side: an RPC reaches the [RPC] methods of this object.
	public class NetworkView : Behaviour
	{
		internal bool mine = true;
		public bool isMine { get { return mine; } }
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			foreach (Component c in gameObject.components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && m.IsDefined(typeof(RPC), true)) m.Invoke(c, args);
			}
		}
	}
}
