// The start: does the host's part. Builds the scenes, loads the one named on the command line
// (splash when none), runs frames at a fixed step and reads the player's commands from standard input.
// --ads-fail makes the ad SDK fail, so that the error paths run.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Observer;
using UnityEngine;

const float step = 0.02f;
Scenes.Register();
a.a.B.Fail = args.Contains("--ads-fail");
Host.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "splash");
Host.Frame(step);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	Console.WriteLine("> " + line.Trim());
	float Seconds(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
	switch (words[0]) {
		case "wait":
			Host.Run(Seconds(1), step);
			break;
		case "click":
			Click(words[1], words.ElementAtOrDefault(2));
			Host.Frame(step);
			break;
		case "hold":
			for (float t = 0; t < Seconds(2) - 0.0001f; t += step) {
				Click(words[1], null);
				Host.Frame(step);
			}
			break;
		case "key":
			Host.Press(Enum.Parse<KeyCode>(words[1]), step);
			break;
		case "post":
			EventDispatcher.Instance.PostEvent(Enum.Parse<EventID>(words[1]), null);
			Host.Frame(step);
			break;
		case "show":
			Show(words.ElementAtOrDefault(1));
			break;
		default:
			Console.WriteLine("Commands: wait SECONDS, click OBJECT.METHOD [ARG], hold OBJECT.METHOD SECONDS, key Escape, post EVENTID, show [OBJECT], quit");
			break;
	}
}

// What a button or an animation event does: calls the method of a component on the named object.
static void Click(string target, string arg)
{
	var dot = target.LastIndexOf('.');
	var gameObject = Scenes.Find(target[..dot]);
	var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	var (component, method) = (gameObject?.Components ?? new Component[0])
		.Select(c => (c, c.GetType().GetMethod(target[(dot + 1)..], flags))).FirstOrDefault(p => p.Item2 != null);
	if (method == null) {
		Console.WriteLine("No object with that method: " + target);
		return;
	}
	var args = method.GetParameters().Select(p =>
		p.ParameterType == typeof(string) ? arg :
		p.ParameterType == typeof(GameObject) ? Scenes.Find(arg) :
		p.ParameterType.IsPrimitive ? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture) : (object)null).ToArray();
	try {
		method.Invoke(component, args);
	} catch (TargetInvocationException e) {
		Console.WriteLine("Exception: " + e.InnerException);
	}
}

// What a player would see: each object, whether it is active, where it is, and its components' state.
static void Show(string name)
{
	Console.WriteLine("Scene " + Application.loadedLevelName);
	foreach (var o in Host.Objects.Where(o => name == null || o.name == name)) {
		Console.WriteLine($"  {o.name}{(o.activeInHierarchy ? "" : " (inactive)")} at {o.transform.position}" + (o.transform is RectTransform r ? $" size {r.sizeDelta}" : ""));
		foreach (var c in o.Components) {
			var state = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.Select(f => (f.Name, Value: f.GetValue(c)))
				.Where(f => f.Value is string || f.Value is ValueType || f.Value is UnityEngine.Object)
				.Select(f => $"{f.Name}={f.Value}")
				.Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(p => $"{p.Name}={p.GetValue(c)}"));
			if (c is Animator animator) state = state.Concat(animator.bools.Select(b => $"{b.Key}={b.Value}"));
			if (c is Behaviour b) state = state.Prepend("enabled=" + b.enabled);
			Console.WriteLine($"    {c.GetType().Name} {string.Join(", ", state)}");
		}
	}
}
