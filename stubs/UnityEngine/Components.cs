// Stand-in for the Unity engine's components and assets (not Unity itself): pictures, colliders,
// the camera, sound and on-screen labels, with only the members that the game's scripts call.
// Nothing is drawn or played: what a player would hear is printed.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();

		// Each copied renderer gets its own copy of its material.
		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public float distance;
	}

	// A box of the given size around the object's position.
	public sealed class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 center = transform.position;
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				float low = center[i] - size[i] / 2, high = center[i] + size[i] / 2;
				if (ray.direction[i] == 0)
				{
					if (ray.origin[i] < low || ray.origin[i] > high)
						return false;
					continue;
				}
				float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			hitInfo.distance = near;
			return true;
		}
	}

	// Looks straight down (-y); orthographicSize is half the height of the view in world units.
	public sealed class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + (position.x - Screen.width / 2f) * UnitsPerPixel, eye.y, eye.z + (position.y - Screen.height / 2f) * UnitsPerPixel), new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) / UnitsPerPixel + Screen.width / 2f, (position.z - eye.z) / UnitsPerPixel + Screen.height / 2f, eye.y - position.y);
		}
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			Engine.Print("[play] " + clip?.name);
			isPlaying = loop;
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Print("[stop] " + clip?.name);
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Engine.Print("[play] " + clip?.name);
	}

	// A label or picture on the screen; its position is in screen fractions (0 to 1).
	public abstract class GUIElement : Component
	{
		internal abstract Vector2 Size();

		public bool HitTest(Vector3 screenPosition)
		{
			Vector2 size = Size();
			Vector3 center = transform.position;
			return Math.Abs(screenPosition.x - center.x * Screen.width) <= size.x / 2 && Math.Abs(screenPosition.y - center.y * Screen.height) <= size.y / 2;
		}
	}

	// The rectangle is about half a font size wide a character, a font size high a line.
	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;

		internal override Vector2 Size()
		{
			string[] lines = text.Split('\n');
			return new Vector2(lines.Max(l => l.Length) * fontSize / 2f, lines.Length * fontSize);
		}
	}

	// The picture covers localScale of the screen around its position.
	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		internal override Vector2 Size() => new Vector2(transform.localScale.x * Screen.width, transform.localScale.y * Screen.height);
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}
}
