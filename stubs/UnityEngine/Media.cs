// Stand-in for Unity's renderers, assets, sound, text and immediate-mode GUI, and WWW downloads
// (http(s) through HttpClient, file:// from disk). Art is blank; an mp3's length comes from NLayer.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class Material
	{
		public Color color = Color.white;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class Sprite : Object { }

	public class Texture : Object { }

	public sealed class Texture2D : Texture { }

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }

		public static AudioClip Create(string name, float length) { return new AudioClip { name = name, length = length }; }
	}

	public enum AudioType { MPEG }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// playOnAwake has no effect here because nothing starts the clip when the object wakes;
		/// Unity plays the clip on awake.
		/// </summary>
		public bool playOnAwake = true, loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only raises the flag and no sound is made, so isPlaying stays true until Stop or
		/// Pause; in Unity it turns false when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public sealed class GUISkin : Object { }

	/// <summary>A button is pressed when the mouse is released inside it; GUI y runs from the top.</summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static bool Button(Rect position, Texture image)
		{
			Engine.guiButtons.Add((position, image == null ? "" : image.name));
			var m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		readonly string url;
		public bool isDone { get { return done; } }
		public float progress { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			Interlocked.Increment(ref Engine.pendingDownloads);
			Task.Run(Fetch);
		}

		async Task Fetch()
		{
			try
			{
				if (url.StartsWith("file://")) bytes = await File.ReadAllBytesAsync(url.Substring(7), cancel.Token);
				else
				{
					using var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancel.Token);
					if (!response.IsSuccessStatusCode) throw new IOException((int)response.StatusCode + " " + response.ReasonPhrase);
					long total = response.Content.Headers.ContentLength ?? 0;
					using var body = await response.Content.ReadAsStreamAsync(cancel.Token);
					var kept = new MemoryStream();
					var chunk = new byte[4096];
					int n;
					while ((n = await body.ReadAsync(chunk, 0, chunk.Length, cancel.Token)) > 0)
					{
						kept.Write(chunk, 0, n);
						if (total > 0) progress = (float)kept.Length / total;
					}
					bytes = kept.ToArray();
				}
				progress = 1;
			}
			catch (Exception e) { error = e.Message; }
			Interlocked.Decrement(ref Engine.pendingDownloads);
			done = true;
		}

		/// <summary>A clip as long as the mp3 (NLayer reads its frames).</summary>
		public AudioClip GetAudioClipCompressed(bool threeD, AudioType audioType)
		{
			float seconds = (float)new NLayer.MpegFile(new MemoryStream(bytes)).Duration.TotalSeconds;
			return AudioClip.Create(Path.GetFileNameWithoutExtension(url), seconds);
		}

		public void Dispose() { cancel.Cancel(); }
	}
}
