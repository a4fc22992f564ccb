// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), not Unity itself: plain
// components and assets that keep what the scripts set. Missing art is a named blank placeholder.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		internal string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void Stop() { playing = null; }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Collider : Component { }

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour { }
}

// Only named in the scripts' usings.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}
