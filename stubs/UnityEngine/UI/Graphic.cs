// Stand-in for the Unity engine (UnityEngine.UI.Graphic, Text, Image, RawImage, TextAnchor): nothing is drawn; text, sprite, colour and fill are kept.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		private string content = "";

		public string text
		{
			get { return content; }
			set { content = value ?? ""; }
		}

		public TextAnchor alignment { get; set; }
	}

	public class Image : Graphic
	{
		private float fill = 1f;

		public Sprite sprite { get; set; }

		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}
}
