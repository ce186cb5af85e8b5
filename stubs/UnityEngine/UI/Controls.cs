// Stand-in for the Unity engine (UnityEngine.UI.Selectable, Button, Slider, Dropdown, ScrollRect, CanvasScaler): no input or layout; a tap is onClick.Invoke().
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
	}

	public class Dropdown : Selectable
	{
	}

	public class ScrollRect : MonoBehaviour
	{
	}

	public class CanvasScaler : MonoBehaviour
	{
		public float matchWidthOrHeight { get; set; }
	}
}
