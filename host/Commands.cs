/*
 * Carries out one text command against the running game and answers with a string. Most commands
 * that change the game run one PlayerLoop frame before answering, so the reply comes after the
 * game has reacted. Taps are made through reflection: the type is looked up in the game assembly
 * or UnityEngine.UI, and a public method is invoked on an active instance with arguments converted
 * from text. Any exception becomes an "error:" reply, so a bad command never ends the read loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's commands: what a player's taps and the device would do. Tests call Run too.
public static class Commands
{
	/// <summary>
	/// Loaded once; Click and Screen both resolve type names in this assembly.
	/// </summary>
	private static readonly Assembly game = Assembly.Load("Assembly-CSharp");
	// The purchase-result handlers: the store calls them, no button does.
	private static readonly HashSet<string> storeCallbacks = new HashSet<string> { "CompleteProject.Purchaser.ProcessPurchase", "InAppPurchaseScript.purchaseSucceededEvent", "InAppPurchaseScript.UpdateCoinsAndGoldAfterAnim", "MiniStoreScript.PurchaseSuccess", "MiniStoreScript.ProcessComplete", "PersistentStarterPackSystem.PurchaseSuccess" };

	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// With no argument, arg is "", so "wait" fails to parse and answers with an error.
		string arg = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words[0])
			{
				case "wait":
					PlayerLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture));
					return "waited " + arg;
				case "click":
					// Words after the target become method arguments: "click Shop.Buy 3" gives
					// target "Shop.Buy" and args ["3"].
					return Click(arg, words[2..]);
				case "screen":
					return Screen();
				case "pause":
				case "resume":
					PlayerLoop.SendToAll("OnApplicationPause", words[0] == "pause");
					PlayerLoop.Frame();
					return words[0] + "d";
				case "focus":
					PlayerLoop.SendToAll("OnApplicationFocus", arg == "on");
					PlayerLoop.Frame();
					return "focus " + arg;
				case "back":
					// The phone's back button: the Escape key, read during the next frame.
					Input.PressKey(KeyCode.Escape);
					PlayerLoop.Frame();
					return "back pressed";
				case "quit":
					PlayerLoop.SendToAll("OnApplicationQuit");
					Application.Quit();
					return "bye";
				default:
					return "unknown command: " + words[0];
			}
		}
		catch (Exception e)
		{
			// method.Invoke wraps the game's exception in an outer one, so the inner message is
			// reported when present.
			return "error: " + (e.InnerException ?? e).Message;
		}
	}

	// Calls Type.Method on the active component of that type, then runs the frame in which the tap happened.
	private static string Click(string target, string[] args)
	{
		if (storeCallbacks.Contains(target))
		{
			return "refused " + target + ": only the store calls it";
		}
		// The last dot splits type from method, so "CompleteProject.Purchaser.ProcessPurchase"
		// gives type "CompleteProject.Purchaser".
		int dot = target.LastIndexOf('.');
		Type type = game.GetType(target.Substring(0, dot)) ?? typeof(Text).Assembly.GetType("UnityEngine.UI." + target.Substring(0, dot));
		if (type == null)
		{
			return "no type " + target.Substring(0, dot);
		}
		// Even a static method needs an active instance of its type to be found here.
		UnityEngine.Object component = UnityEngine.Object.FindObjectOfType(type);
		if (component == null)
		{
			return "no active " + type.Name;
		}
		foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
		{
			ParameterInfo[] parameters = method.GetParameters();
			// An overload is chosen by name and argument count only; the first match wins.
			if (method.Name == target.Substring(dot + 1) && parameters.Length == args.Length)
			{
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					values[i] = Convert(args[i], parameters[i].ParameterType);
				}
				method.Invoke(method.IsStatic ? null : component, values);
				PlayerLoop.Frame();
				return "clicked " + target;
			}
		}
		return "no method " + target;
	}

	private static object Convert(string value, Type type)
	{
		if (type.IsEnum)
		{
			// Enum names match case-insensitively, so "easy" parses as "Easy".
			return Enum.Parse(type, value, true);
		}
		// Invariant culture makes "1.5" parse as one and a half on any locale.
		return type == typeof(string) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	// The active scene, the menu state (when a MenuSystem is there), the text of every active Text and the audio that plays.
	private static string Screen()
	{
		// For example "scene: MainMenu (12.3 s)", with one more line per menu state, text and
		// playing sound.
		StringBuilder screen = new StringBuilder("scene: " + SceneManager.GetActiveScene().name + " (" + Time.time.ToString("0.0") + " s)");
		Type menuType = game.GetType("MenuSystem");
		UnityEngine.Object menu = menuType == null ? null : UnityEngine.Object.FindObjectOfType(menuType);
		if (menu != null)
		{
			// CurrentStateID is read by reflection because MenuSystem is only known by name here.
			screen.Append("\nmenu: " + menuType.GetProperty("CurrentStateID").GetValue(menu));
		}
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (text.isActiveAndEnabled && !string.IsNullOrEmpty(text.text))
			{
				screen.Append("\ntext " + text.name + ": " + text.text);
			}
		}
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			if (source.isPlaying)
			{
				screen.Append("\naudio " + source.name + ": " + source.clip.name + " volume " + source.volume.ToString("0.00", CultureInfo.InvariantCulture) + (source.mute ? " muted" : ""));
			}
		}
		return screen.ToString();
	}
}
