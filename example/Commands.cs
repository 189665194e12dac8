/*
 * Run takes one text line, splits it into words and treats the first word as a command and the
 * rest as its arguments. Objects are looked up in two ways: Named searches only
 * Engine.ActiveObjects by exact name for a component type, and Target tries GameObject.Find by
 * name and then the tag. Number parses every numeric argument. The hold and wait commands advance
 * time by running Engine frames, and hold keeps a button name in the shared CF2Input.held set only
 * for those frames. Show walks the active objects and uses Depth and Describe to print one
 * indented line per object.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

/// <summary>
/// The player's part, one command a line: taps, slides, held touch buttons, walking onto
/// triggers, deaths that the first-person package reports, waiting, and a look at the screen.
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		// RemoveEmptyEntries means repeated spaces never produce empty words, so a blank line or a
		// line of only spaces yields zero words and returns at once.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// The arguments are rejoined with single spaces so that names containing spaces still
		// work; for example "click  Play   Game" becomes the name "Play Game".
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
		case "click":
			Click(rest);
			break;
		case "slide":
			// slide reads the slider name as a single word and the value as the third word, so
			// "slide Volume 0.5" sets Volume to 0.5; a line with fewer words throws
			// IndexOutOfRangeException.
			Slider slider = Named<Slider>(words[1]);
			if (slider != null)
			{
				slider.value = Number(words[2]);
			}
			break;
		case "hold":
			// The last word is the number of seconds and every word between the command and that
			// number forms the button name. For example, "hold Melee Attack 2" holds "Melee
			// Attack" for Math.Round(2 / (1/30)) = 60 frames and then releases it.
			string button = string.Join(" ", words.Skip(1).Take(words.Length - 2));
			CF2Input.held.Add(button);
			Engine.Run(Number(words[words.Length - 1]));
			CF2Input.held.Remove(button);
			break;
		case "enter":
			GameObject trigger = Target(rest);
			if (trigger != null)
			{
				// The player is moved onto the trigger before the message is delivered, so scripts
				// handling OnTriggerEnter already see it there; the collider passed in is the one
				// on the Player-tagged object.
				GameObject.FindGameObjectWithTag("PlayerMain").transform.position = trigger.transform.position;
				Engine.Enter(trigger, GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
			}
			break;
		case "exit":
			GameObject left = Target(rest);
			if (left != null)
			{
				// exit delivers OnTriggerExit without moving the player.
				Engine.Exit(left, GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
			}
			break;
		case "move":
			// move needs exactly three numbers, x y z, in world coordinates.
			GameObject.FindGameObjectWithTag("PlayerMain").transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
			break;
		case "kill":
			GameObject killed = Target(rest);
			if (killed != null)
			{
				// The tag is read and reported while the object still exists, and only then is the
				// object destroyed.
				GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().GameCompleteData(killed.tag);
				UnityEngine.Object.Destroy(killed);
			}
			break;
		case "wait":
			// Everything after wait must be a single number; "wait 1.5" runs 45 frames.
			Engine.Run(Number(rest));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("Unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>
	/// Taps the active button or toggle of that name; a button that is not interactable ignores it.
	/// </summary>
	static void Click(string name)
	{
		// A missing or non-interactable selectable does nothing. A toggle is only ever switched
		// on, never off, and its onClick still fires even when it was already on.
		Selectable selectable = Named<Selectable>(name);
		if (selectable == null || !selectable.interactable)
		{
			return;
		}
		if (selectable is Toggle)
		{
			((Toggle)selectable).isOn = true;
		}
		selectable.onClick();
	}

	static T Named<T>(string name) where T : class
	{
		// Only active objects are searched, in scene order. An earlier object with the same name
		// but without a T component is skipped in favour of a later one that has it.
		T found = Engine.ActiveObjects().Where(go => go.name == name).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
		if (found == null)
		{
			Console.WriteLine("No active " + typeof(T).Name + " named " + name);
		}
		return found;
	}

	/// <summary>
	/// The active object of that name, or else of that tag.
	/// </summary>
	static GameObject Target(string nameOrTag)
	{
		// The name is tried first and the tag second; for example, "kill Flesh" reaches an object
		// tagged Flesh when no object is named Flesh.
		GameObject found = GameObject.Find(nameOrTag) ?? GameObject.FindGameObjectWithTag(nameOrTag);
		if (found == null)
		{
			Console.WriteLine("No active object named or tagged " + nameOrTag);
		}
		return found;
	}

	static float Number(string word)
	{
		// Invariant culture makes "0.5" parse with a dot on any machine; text that is not a number
		// throws FormatException.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Prints the scene's build index, each active object with what a player sees of it, and the
	/// saved values.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + ", time scale " + Time.timeScale + ", quality " + QualitySettings.GetQualityLevel() + ", volume " + AudioListener.volume);
		foreach (GameObject go in Engine.ActiveObjects())
		{
			// Each parent level adds two spaces, so a direct child of Canvas is indented by two.
			string line = new string(' ', 2 * Depth(go.transform)) + go.name;
			foreach (Component part in go.GetComponents<Component>())
			{
				line += Describe(part);
			}
			Console.WriteLine(line);
		}
		// Each saved pair is printed as key=value, and the pairs are joined by commas.
		Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}

	static int Depth(Transform transform)
	{
		// A root object has depth 0 and each parent adds 1 through the recursion.
		return transform.parent == null ? 0 : 1 + Depth(transform.parent);
	}

	/// <summary>
	/// Only the first matching component kind produces text. A disabled Text or Image adds nothing.
	/// Alpha and fill appear only below 1, with two decimals, and a Transform appears only when its
	/// y rotation is nonzero, rounded to whole degrees, so 30.4 prints as "[turned 30°]".
	/// </summary>
	static string Describe(Component part)
	{
		if (part is Text && ((Text)part).enabled)
		{
			Text text = (Text)part;
			return " \"" + text.text + "\"" + (text.color.a < 1 ? " (alpha " + text.color.a.ToString("0.00", CultureInfo.InvariantCulture) + ")" : "");
		}
		if (part is Image && ((Image)part).enabled)
		{
			Image image = (Image)part;
			return " [image " + (image.sprite == null ? "none" : image.sprite.name) + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") + "]";
		}
		if (part is Button)
		{
			// A button that is not interactable prints as locked.
			return ((Button)part).interactable ? " [button]" : " [button, locked]";
		}
		if (part is Toggle)
		{
			return ((Toggle)part).isOn ? " [on]" : " [off]";
		}
		if (part is Slider)
		{
			return " [slider " + ((Slider)part).value.ToString(CultureInfo.InvariantCulture) + "]";
		}
		if (part is Transform && part.transform.eulerAngles.y != 0)
		{
			return " [turned " + part.transform.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture) + "°]";
		}
		return "";
	}
}
