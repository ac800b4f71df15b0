// Stand-in for Unity's rendering, animation and audio components. Not the engine: nothing is
// drawn or heard; each keeps the state the scripts set so that a run can show it. Sprites,
// clips and materials are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class Canvas : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public float startRotation;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		/// <summary>Every trigger set, in order.</summary>
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
}
