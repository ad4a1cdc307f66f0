// A user's input as the host delivers it on a device: a finger on the play area, held or drawn across the screen, text
// typed into a field, a key, the app losing focus, a click on a button, and what the screen shows. NGUI delivers a touch
// only to what shows: nothing under a panel at alpha 0. The start reads them as commands from standard input; the tests
// call the same methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class User
{
	const string Commands = "commands: wait <seconds>, tap, hold <seconds>, drag <path> <dx> <dy>, type <path> <text>, key <name>, away, click <path>, show <path>";

	// Commands, one a line, until the input ends; then PlayerPrefs are written, as the engine does when the app quits.
	public static void Session(TextReader input)
	{
		for (string line = input.ReadLine(); line != null; line = input.ReadLine())
		{
			Do(line);
		}
		PlayerPrefs.Save();
	}

	// One command (see Commands). A path names an object as GameObject.Find does.
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait":
				Engine.Run(Number(arg));
				break;
			case "tap":
				Tap();
				break;
			case "hold":
				Hold(Number(arg));
				break;
			case "drag":
				string[] drag = arg.Split(' ');
				GameObject dragged = Shown<Transform>(string.Join(" ", drag, 0, drag.Length - 2))?.gameObject;
				if (dragged != null)
				{
					Drag(dragged, Number(drag[drag.Length - 2]), Number(drag[drag.Length - 1]));
				}
				break;
			case "type":
				int space = arg.IndexOf(' ');
				UIInput input = Shown<UIInput>(space < 0 ? arg : arg.Substring(0, space));
				if (input != null)
				{
					Type(input, space < 0 ? "" : arg.Substring(space + 1));
				}
				break;
			case "key":
				if (!Enum.TryParse(arg, true, out KeyCode key))
				{
					Console.WriteLine("no key " + arg);
					return;
				}
				Input.SimulateKeyDown(key);
				Engine.Step();
				break;
			case "away":
				Engine.Focus(false);
				Engine.Focus(true);
				Engine.Step();
				break;
			case "click":
				UIButton button = Shown<UIButton>(arg);
				if (button != null)
				{
					Click(button);
				}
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
				Console.WriteLine(Commands);
				break;
		}
	}

	// A finger pressed on the play area and lifted a frame later.
	public static void Tap()
	{
		Hold(Engine.FrameTime);
	}

	// A finger pressed on the play area and lifted after that many seconds: the in-game trigger's press and release
	// lists, and the touch the scripts read through the mouse button.
	public static void Hold(float seconds)
	{
		UIEventTrigger trigger = UIData.actionEventTrigger;
		Input.SimulateMouseDown(0);
		trigger.Press();
		Engine.Run(Math.Max(seconds, Engine.FrameTime));
		trigger.Release();
		Engine.Step();
	}

	// A finger drawn across the object by (dx, dy), a frame for each touch the scripts read (began, moved, ended). Where
	// the object has or sits in a scroll view, NGUI drags that list: the view moves by the distance and its clip the
	// other way, between its drag-started and drag-finished notifications.
	public static void Drag(GameObject g, float dx, float dy)
	{
		UIScrollView view = null;
		for (Transform t = g.transform; t != null && view == null; t = t.parent)
		{
			view = t.GetComponent<UIScrollView>();
		}
		Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f), to = from + new Vector2(dx, dy);
		Input.SimulateTouch(from, TouchPhase.Began);
		view?.onDragStarted?.Invoke();
		Engine.Step();
		if (view != null)
		{
			view.transform.localPosition += new Vector3(dx, dy, 0f);
			UIPanel panel = view.GetComponent<UIPanel>();
			if (panel != null)
			{
				panel.clipOffset -= new Vector2(dx, dy);
			}
		}
		Input.SimulateTouch(to, TouchPhase.Moved);
		Engine.Step();
		Input.SimulateTouch(to, TouchPhase.Ended);
		view?.onDragFinished?.Invoke();
		Engine.Step();
	}

	// Text typed into the field and confirmed with Enter; then a frame.
	public static void Type(UIInput input, string text)
	{
		input.Submit(text);
		Engine.Step();
	}

	// A click as NGUI delivers it, to a button that shows: the button's onClick list, with UIButton.current set; then a
	// frame.
	public static void Click(UIButton button)
	{
		if (Shows(button.transform))
		{
			button.Click();
		}
		Engine.Step();
	}

	// Each label that shows under the object at that path, with its text.
	public static List<string> Show(string path)
	{
		List<string> shown = new List<string>();
		Transform t = Shown<Transform>(path);
		foreach (UILabel label in t == null ? new UILabel[0] : t.GetComponentsInChildren<UILabel>())
		{
			if (Shows(label.transform))
			{
				shown.Add(label.name + ": " + label.text);
			}
		}
		return shown;
	}

	// An object shows while it is active and no panel over it (its own included) is at alpha 0.
	public static bool Shows(Transform t)
	{
		if (!t.gameObject.activeInHierarchy)
		{
			return false;
		}
		for (; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null && panel.alpha == 0f)
			{
				return false;
			}
		}
		return true;
	}

	// The component on the object at that path, if it shows; else says so.
	static T Shown<T>(string path) where T : Component
	{
		T c = GameObject.Find(path)?.GetComponent<T>();
		if (c == null || !Shows(c.transform))
		{
			Console.WriteLine("no " + typeof(T).Name + " shown at " + path);
			return null;
		}
		return c;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
