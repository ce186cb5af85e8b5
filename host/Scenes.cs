using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builders of the scenes the code loads: each creates the objects and the game's components that the scene holds.
public static class Scenes
{
	public const string First = "Demo";

	public static void RegisterAll()
	{
		SceneManager.Register("Demo", Demo);
	}

	// The first commit's stand-alone components: a glowing sprite, a pulsing and a blinking button, the game-play timer, a sprite bundle.
	public static void Demo()
	{
		GameObject glow = new GameObject("Glow");
		glow.AddComponent<SpriteRenderer>();
		glow.AddComponent<GlowScript>().speed = 1f;

		Animated("PulseButton", AnimationType.ScaleAnimation);
		Animated("BlinkButton", AnimationType.EnableDisableAnimation);

		new GameObject("Timer").AddComponent<GamePlayTimer>();

		GameObject bundle = new GameObject("Bundle");
		bundle.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "coin_icon" };
		bundle.AddComponent<SpriteBundle>();

		new GameObject("Title").AddComponent<Text>().text = "Demo";
	}

	public static ButtonAnimator Animated(string name, AnimationType type)
	{
		GameObject button = new GameObject(name);
		Transform target = new GameObject("Target").transform;
		target.SetParent(button.transform);
		ButtonAnimator animator = button.AddComponent<ButtonAnimator>();
		animator.animationType = type;
		animator.targetObject = target;
		animator.scaleUpTo = new Vector3(1.2f, 1.2f, 1f);
		animator.scaleDownTo = new Vector3(0.8f, 0.8f, 1f);
		animator.scaleFactor = 1f;
		animator.enableDisableTime = 0.5f;
		return animator;
	}
}
