//... The example host: does the engine's part for the game. It registers the two scenes, starts with
//... "Menu" and plays them from typed commands, one a line (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's host from console commands. Main and the tests pass lines to Do, which finds
/// objects by name in Engine.objects and then either calls scripts through reflection or calls
/// Engine's frame and contact methods.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		// Stops at the end of input or on a line that trims to quit; PlayerPrefs are saved in both
		// cases.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
			Do(line);
		//... as the engine does when a game quits
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		// Registration has to come first, because Engine.LoadLevel throws for a scene name it does
		// not know.
		Scenes.Register();
		Application.LoadLevel("Menu");
	}

	public static void Do(string line)
	{
		// Only spaces separate words, and repeated spaces are dropped, so a blank line does
		// nothing. A missing word makes words[1] or words[2] throw IndexOutOfRangeException, which
		// the catch below prints.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			switch (words[0])
			{
				case "click":
					// Each extra word that parses as an int is passed as an int and the rest as
					// strings, so click LiftManager GoToFLoor 4 passes the int 4.
					Click(Find(words[1]), words[2], words.Skip(3).Select(w => int.TryParse(w, out int n) ? n : (object)w).ToArray());
					break;
				case "type":
					InputField field = Find(words[1]).GetComponent<InputField>() ?? throw new ArgumentException(words[1] + " has no InputField");
					field.text = string.Join(" ", words.Skip(2));
					break;
				case "enter":
				case "exit":
					Engine.Contact(Find(words[1]), Find(words[2]), words[0] == "enter");
					break;
				case "touch":
					int fingers = int.Parse(words[1]);
					float dx = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0;
					// Makes one touch per finger at the screen's centre, (640, 360), and only the
					// last finger moves, by dx along x. The array stays set for every later frame
					// until the next touch command, and touch 0 clears it.
					Input.touches = Enumerable.Range(0, fingers).Select(i => new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2), deltaPosition = new Vector2(i == fingers - 1 ? dx : 0, 0) }).ToArray();
					break;
				case "wait":
					// Seconds become 0.02 s frames, rounded: wait 0.9 runs 45 frames, and wait
					// 0.01 runs none because 0.5 rounds to even. At unit time scale each frame
					// then runs one physics step.
					for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 50); frames > 0; frames--)
						Engine.Frame(0.02f);
					break;
				case "show":
					if (words.Length > 1)
						Show(Find(words[1]));
					else
						Show();
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			// Only the three caught exception types become this message; any other exception
			// passes on to the caller.
			Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
		}
	}

	//... the scene's object of that name
	public static GameObject Find(string name)
	{
		// When several objects share a name, the first one made is returned.
		return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	//... a button: the public method of the object's component that has it
	static void Click(GameObject target, string method, object[] args)
	{
		// The first component with a public instance method of that name takes the click, whatever
		// that method's parameters are.
		MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance) != null);
		if (script == null)
			throw new ArgumentException(target.name + " has no method " + method);
		//... the store's callbacks are no buttons
		if (script is TorlaRa.IinAppPurchaseEvents && typeof(TorlaRa.IinAppPurchaseEvents).GetMethod(method) != null)
			throw new ArgumentException("only the store calls " + method);
		try
		{
			object result = script.GetType().GetMethod(method).Invoke(script, args);
			if (result != null)
				Console.WriteLine(method + ": " + result);
		}
		catch (TargetInvocationException e)
		{
			// Reflection wraps an exception thrown inside the script, so the inner message is
			// printed and the command list goes on.
			Console.WriteLine(method + " failed: " + e.InnerException.Message);
		}
		catch (TargetParameterCountException)
		{
			// Too many or too few words for the method's parameters become a cannot message that
			// names the count it takes.
			throw new ArgumentException(method + " takes " + script.GetType().GetMethod(method).GetParameters().Length + " arguments");
		}
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
		Console.WriteLine("texts: " + string.Join(", ", Engine.objects.SelectMany(o => o.GetComponents<Text>()).Select(t => t.name + "=\"" + t.text + "\"")));
		Console.WriteLine("sounds: " + string.Join(", ", Engine.objects.SelectMany(o => o.GetComponents<AudioSource>()).Where(s => s.isPlaying).Select(s => s.name)));
		Console.WriteLine("clips: " + string.Join(", ", Engine.objects.SelectMany(o => o.GetComponents<Animation>()).Where(a => a.playing).Select(a => a.name + "=" + a.playing.name)));
		Console.WriteLine("prefs: " + PlayerPrefs.Describe());
	}

	//... where one object stands, and how full its image is
	static void Show(GameObject target)
	{
		Vector3 p = target.transform.position, a = target.transform.localEulerAngles;
		Image image = target.GetComponent<Image>();
		// Image's bool conversion leaves out the fill for an object that has no Image.
		Console.WriteLine(target.name + ": position (" + Numbers(p) + "), angles (" + Numbers(a) + ")" + (image ? ", fill " + Number(image.fillAmount) : ""));
	}

	static string Numbers(Vector3 v)
	{
		return Number(v.x) + ", " + Number(v.y) + ", " + Number(v.z);
	}

	//... at most two decimals, and 0 for -0
	static string Number(float value)
	{
		double rounded = Math.Round(value, 2);
		// Math.Round(-0.001, 2) gives -0, which equals 0 and so prints as 0; 1.5 prints as 1.5,
		// and 2 prints as 2.
		return (rounded == 0 ? 0 : rounded).ToString("0.##", CultureInfo.InvariantCulture);
	}
}
