// The example's program: builds the scene named on the command line (splash by default) and runs
// it at 0.02 s frames, taking a player's input as typed lines (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Arguments are read in order, so when several bare words are given, the last one is the
		// scene that loads.
		Host.Reset();
		Scenes.Register();
		// KEY=VALUE arguments are stored as PlayerPrefs strings before the scene is built.
		string scene = "splash";
		foreach (string arg in args) {
			int eq = arg.IndexOf('=');
			// Using eq > 0 means an argument that starts with '=' has no key and is taken as a
			// scene name; only the first '=' splits, so "a=b=c" stores "b=c" under "a".
			if (eq > 0)
				PlayerPrefs.SetString(arg.Substring(0, eq), arg.Substring(eq + 1));
			else
				scene = arg;
		}
		Host.LoadScene(scene);
		string line;
		// The loop ends at end of input, when ReadLine returns null, or once Host.QuitRequested is
		// set, as Application.Quit does.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			Run(line);
		return 0;
	}

	/// <summary>
	/// One input line: key, axis, tap, click, gui, wait, get, show or prefs.
	/// </summary>
	public static void Run(string line)
	{
		// Splits the line into words, keeping a double-quoted run as one word without its quotes:
		// gui "Play Now" gives gui and Play Now.
		string[] w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (w.Length == 0)
			return;
		try {
			switch (w[0]) {
			// key, tap and gui each step one frame, so the input is seen in that frame; KeyCode
			// names match in any case, so "key q" gives Q.
			case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Host.Step(); break;
			case "axis": Host.Axis(w[1], Number(w[2])); break;
			case "tap": Host.Tap(Number(w[1]), Number(w[2])); Host.Step(); break;
			case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); break;
			case "gui": Host.Gui(w[1], w.Length > 2 ? w[2] : null); Host.Step(); break;
			case "wait": Host.Run(Number(w[1])); break;
			case "get": Get(w[1], w[2]); break;
			// With no name, the listing starts from objects without a parent; with a name, it
			// lists only that object's descendants.
			case "show": Show(w.Length > 1 ? Find(w[1]).transform : null, ""); break;
			case "prefs": foreach (var p in Host.Prefs) Console.WriteLine(p.Key + " = " + p.Value); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) {
			// Missing words throw IndexOutOfRangeException, and bad numbers throw FormatException;
			// both print as one "!" line, so reading goes on.
			Console.WriteLine("! " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>
	/// InvariantCulture reads "0.5" the same under any locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>
	/// Sends message to the active object, as a UI button does; the argument takes the method's type.
	/// </summary>
	static void Click(string obj, string message, string arg)
	{
		GameObject go = Find(obj);
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
			// Matches on name and argument count only, so the first such overload wins, and only
			// the first component that has one is invoked.
			MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == message && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null)
				continue;
			object value = null;
			if (arg != null) {
				Type t = m.GetParameters()[0].ParameterType;
				// For example, an int parameter given "3" becomes 3 through ChangeType, and an
				// enum name is parsed in any case.
				value = t.IsEnum ? Enum.Parse(t, arg, true) : t == typeof(string) ? arg : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
			}
			try {
				m.Invoke(mb, value == null ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				// A throw inside the method is logged and the click still counts as handled,
				// unlike a missing method.
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + mb.GetType().Name + "." + message + ")");
			}
			return;
		}
		throw new ArgumentException(obj + " has no " + message);
	}

	static void Get(string obj, string path)
	{
		string[] p = path.Split('.');
		// "EnemyAI.Health" reads member Health of component EnemyAI; parts after the second dot
		// are ignored.
		Component c = Find(obj).GetComponents<Component>().First(x => x.GetType().Name == p[0]);
		BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
		FieldInfo f = c.GetType().GetField(p[1], all);
		object v = f != null ? f.GetValue(c) : c.GetType().GetProperty(p[1], all).GetValue(c);
		// Collections print their items joined by ", ", but a string prints whole.
		Console.WriteLine(path + " = " + (v is IEnumerable && !(v is string) ? string.Join(", ", ((IEnumerable)v).Cast<object>()) : v));
	}

	static void Show(Transform under, string indent)
	{
		foreach (GameObject go in Host.Objects.Where(g => g.transform.parent == under))
		{
			// Untagged objects show no brackets.
			Console.WriteLine(indent + go.name + (go.tag != "Untagged" ? " [" + go.tag + "]" : ""));
			Show(go.transform, indent + "  ");
		}
	}
}
