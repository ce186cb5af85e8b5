// Stand-in for the Unity engine (UnityEngine.Sprite, Texture, Renderer, SpriteRenderer, Camera, Canvas, RectTransform, ParticleSystem, Collider): nothing is drawn; the values are kept.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		// The enabled camera tagged MainCamera, as in Unity; null when the scene has none.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
				{
					if (c.enabled && c.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }

		public Vector2 sizeDelta { get; set; }
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public struct RaycastHit
	{
	}
}
