// A user's input as the host delivers it on a device: a finger on the play area, a click on a button, and what the
// screen shows. The start reads them as commands from standard input; the tests call the same methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class User
{
	// One command: "wait <seconds>", "tap", "click <path>" or "show <path>".
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait":
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "tap":
				Tap();
				break;
			case "click":
				UIButton button = GameObject.Find(arg)?.GetComponent<UIButton>();
				if (button == null)
				{
					Console.WriteLine("no active button at " + arg);
					return;
				}
				Click(button);
				break;
			case "show":
				foreach (string shown in Show(arg))
				{
					Console.WriteLine(shown);
				}
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: wait <seconds>, tap, click <path>, show <path>");
				break;
		}
	}

	// A finger pressed on the play area and lifted a frame later: the in-game trigger's press and release lists, and
	// the touch the scripts read through the mouse button.
	public static void Tap()
	{
		UIEventTrigger trigger = UIData.actionEventTrigger;
		Input.SimulateMouseDown(0);
		trigger.Press();
		Engine.Step();
		trigger.Release();
		Engine.Step();
	}

	// A click as NGUI delivers it: the button's onClick list, with UIButton.current set; then a frame.
	public static void Click(UIButton button)
	{
		button.Click();
		Engine.Step();
	}

	// Each active label under the object at that path, with its text.
	public static List<string> Show(string path)
	{
		List<string> shown = new List<string>();
		GameObject g = GameObject.Find(path);
		if (g == null)
		{
			shown.Add("nothing active at " + path);
			return shown;
		}
		foreach (UILabel label in g.GetComponentsInChildren<UILabel>())
		{
			shown.Add(label.name + ": " + label.text);
		}
		return shown;
	}
}
