// Stand-in for NGUI's EventDelegate (with EventDelegate.Parameter), UIButton, UIEventTrigger and UIInput: handlers bound
// by method name and run in the order added. Click(), Press(), Release() and Submit() are the user's input, called by the host or a test.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	[Serializable]
	public class Parameter
	{
		public object value;

		public Parameter()
		{
		}

		public Parameter(object value)
		{
			this.value = value;
		}
	}

	// Serialized as in NGUI, so an Instantiate copies a button's handlers.
	MonoBehaviour mTarget;
	string mMethodName;
	MethodInfo mMethod;

	// One per parameter of the bound method, filled by the caller; an unset one passes null.
	public Parameter[] parameters;

	public MonoBehaviour target => mTarget;
	public string methodName => mMethodName;

	// Binds the first instance method of that name (public or not) on the target's class or its bases.
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		for (Type t = (object)target == null ? null : target.GetType(); t != null && mMethod == null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == methodName)
				{
					mMethod = m;
					break;
				}
			}
		}
		parameters = new Parameter[mMethod == null ? 0 : mMethod.GetParameters().Length];
		for (int i = 0; i < parameters.Length; i++)
			parameters[i] = new Parameter();
	}

	// Calls the method; false when the target is gone or has no such method.
	public bool Execute()
	{
		if (mTarget == null)
			return false;
		if (mMethod == null)
		{
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return false;
		}
		object[] args = new object[parameters.Length];
		for (int i = 0; i < args.Length; i++)
			args[i] = parameters[i] == null ? null : parameters[i].value;
		mMethod.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, args, null);
		return true;
	}

	// Runs the list in order; one handler's exception is logged and the next ones still run.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		for (int i = 0; i < list.Count; i++)
		{
			try
			{
				list[i]?.Execute();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}
	}
}

public class UIButton : MonoBehaviour
{
	// The button whose onClick list is running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	string mNormalSprite;
	bool mEnabled = true;

	// Shown at once on the button's own sprite.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}

	// Off when the component is disabled or its collider is; setting it switches the collider too.
	public bool isEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return enabled && mEnabled && (c == null || c.enabled);
		}
		set
		{
			mEnabled = value;
			Collider c = GetComponent<Collider>();
			if (c != null)
				c.enabled = value;
		}
	}

	// A user's click: runs onClick with current set to this button, if the button is enabled and shown.
	public void Click()
	{
		if (!isEnabled || !gameObject.activeInHierarchy)
			return;
		UIButton previous = current;
		current = this;
		EventDelegate.Execute(onClick);
		current = previous;
	}
}

public class UIEventTrigger : MonoBehaviour
{
	// The trigger whose list is running.
	public static UIEventTrigger current;

	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	// A user's press and release on the trigger, if it is shown.
	public void Press()
	{
		Fire(onPress);
	}

	public void Release()
	{
		Fire(onRelease);
	}

	void Fire(List<EventDelegate> list)
	{
		if (!gameObject.activeInHierarchy)
			return;
		UIEventTrigger previous = current;
		current = this;
		EventDelegate.Execute(list);
		current = previous;
	}
}

// An input field: the scene binds its submit list, which runs when the user confirms what was typed into its label.
public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	// A user's typing then Enter: the text goes into the field's label, then the submit list runs, if the field is shown.
	public void Submit(string text)
	{
		if (!gameObject.activeInHierarchy)
			return;
		GetComponent<UILabel>().text = text;
		EventDelegate.Execute(onSubmit);
	}
}
