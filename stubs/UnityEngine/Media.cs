// Stand-in for the Unity engine's resources, audio, particles, textures, web requests and
// WaitForSeconds. Art and sound are blank placeholders: nothing is drawn or heard, what is asked
// is logged.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			Debug.Log("[audio] play " + (clip == null ? "nothing" : clip.name) + " on " + gameObject.name);
		}

		public void Stop()
		{
			if (isPlaying) Debug.Log("[audio] stop " + clip.name + " on " + gameObject.name);
			isPlaying = false;
		}
	}

	public class ParticleEmitter : Component
	{
		public void Emit() { Debug.Log("[particles] emit " + gameObject.name); }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		byte[] m_Bytes = new byte[0];

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		public bool LoadImage(byte[] data) { m_Bytes = data; return true; }
		public byte[] EncodeToJPG() { return m_Bytes; }
	}

	public class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Fetches file:// and http(s):// addresses for real; the request is done before a coroutine resumes.</summary>
	public class WWW
	{
		static readonly HttpClient m_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
				else bytes = m_Client.GetByteArrayAsync(url).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
	}

	/// <summary>Loads from the placeholder folder Resources beside the program.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(AudioClip)); }

		/// <summary>An audio file gives an AudioClip named after it; a component type gives that component; a missing path gives null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
			if (files.Length == 0) return null;
			string name = Path.GetFileName(path);
			if (files[0].EndsWith(".wav") && systemTypeInstance == typeof(AudioClip)) return new AudioClip { name = name };
			if (!typeof(Component).IsAssignableFrom(systemTypeInstance)) return null;
			var holder = new GameObject(name, false);
			var c = (Component)Activator.CreateInstance(systemTypeInstance);
			c.gameObject = holder;
			holder.m_Components.Add(c);
			return c;
		}
	}
}
