using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one line of the player's input through the engine, as Unity passes on keys, the mouse and
/// UI clicks, and tells what a player would see. Names with spaces go in double quotes.
/// </summary>
public static class Player_Input
{
	// Plays a line and returns what it prints
	public static string run (string line)
	{
		List<string> Words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
		if (Words.Count == 0 || Words[0].StartsWith("#"))
		{
			return "";
		}
		switch (Words[0])
		{
			case "hold":
				// hold KEY[+KEY...] FRAMES: held for the frames, then let go for one more
				List<KeyCode> Keys = Words[1].Split('+').Select(Enum.Parse<KeyCode>).ToList();
				Input.Held.UnionWith(Keys);
				frames(int.Parse(Words[2]));
				Input.Held.ExceptWith(Keys);
				frames(1);
				return "";
			case "mouse":
				Input.mousePosition = new Vector3(number(Words[1]), number(Words[2]), 0);
				return "";
			case "wait":
				frames((int)Math.Round(number(Words[1]) / Time.deltaTime));
				return "";
			case "click":
				return click(find(Words[1]), Words[2], Words.Skip(3).ToList());
			case "load":
				Application.LoadLevel(int.Parse(Words[1]));
				return "";
			case "show":
				return Words.Count == 1 ? string.Join("\n", Engine.Objects.Select(g => g.name + " " + g.transform.position + (g.activeInHierarchy ? "" : " hidden"))) : describe(find(Words[1]));
		}
		return "unknown command: " + line;
	}

	private static void frames (int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	private static float number (string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Finds an object by name, hidden ones too, as a UI button holds its target
	private static GameObject find (string name)
	{
		return Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	// Calls a public handler of a component on the object; its argument is named as the scene names it
	private static string click (GameObject target, string handler, List<string> argument)
	{
		foreach (MonoBehaviour Script in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo Handler = Script.GetType().GetMethod(handler);
			if (Handler == null)
			{
				continue;
			}
			object[] Arguments = Handler.GetParameters().Select(p => value(p.ParameterType, argument)).ToArray();
			Handler.Invoke(Script, Arguments);
			return "";
		}
		return "no handler " + handler + " on " + target.name;
	}

	// A GameObject by name; a clip by name; a Text or Slider on the named object, the slider's value set first
	private static object value (Type kind, List<string> argument)
	{
		if (kind == typeof(AudioClip))
		{
			return Scene_Builder.Clips[argument[0]];
		}
		GameObject Holder = find(argument[0]);
		if (kind == typeof(GameObject))
		{
			return Holder;
		}
		Component Part = Holder.GetComponentsInChildren<Component>(true).First(kind.IsInstanceOfType);
		if (Part is Slider Bar && argument.Count > 1)
		{
			Bar.value = number(argument[1]);
		}
		return Part;
	}

	// What a player would see of one object
	private static string describe (GameObject target)
	{
		Rigidbody2D Body = target.GetComponent<Rigidbody2D>();
		SpriteRenderer Rend = target.GetComponent<SpriteRenderer>();
		List<string> Lines = new List<string> { target.name + (target.activeInHierarchy ? " active" : " hidden") + " layer " + target.layer,
			"position " + target.transform.position + " rotation " + target.transform.rotation.eulerAngles.z.ToString(CultureInfo.InvariantCulture)
			+ (Body != null ? " velocity " + Body.velocity : "") + (Rend != null ? " colour " + Rend.color + " sprite " + Rend.sprite?.name : "") };
		foreach (MonoBehaviour Script in target.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(User_Data).Assembly))
		{
			foreach (FieldInfo Field in Script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				object Value = Field.GetValue(Script);
				Lines.Add(Script.GetType().Name + "." + Field.Name + " = " + (Value is UnityEngine.Object Thing ? Thing.name : Convert.ToString(Value, CultureInfo.InvariantCulture)));
			}
		}
		Lines.AddRange(target.GetComponentsInChildren<Text>(true).Select(t => "text \"" + t.text + "\""));
		Lines.AddRange(target.GetComponentsInChildren<TextMesh>(true).Select(t => "text \"" + t.text + "\""));
		return string.Join("\n", Lines);
	}
}
