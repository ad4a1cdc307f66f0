// Stand-in for NGUI's layout and scrolling components: UIGrid, UIScrollView, UIWrapContent, UICenterOnChild, SpringPanel.
// They place children and keep what the game sets; no dragging of their own.
using System;
using UnityEngine;

// Lays its active children out in one row, cellWidth apart, in child order (NGUI's default arrangement).
// As in NGUI it repositions when it starts or is enabled, then disables itself; repositionNow enables it again.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	[NonSerialized] bool mReposition;

	public bool repositionNow
	{
		get { return mReposition; }
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		Reposition();
		enabled = false;
	}

	public void Reposition()
	{
		mReposition = false;
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf)
				t.localPosition = new Vector3(cellWidth * x++, 0f, t.localPosition.z);
		}
	}

	public void AddChild(Transform trans)
	{
		trans.parent = transform;
		Reposition();
	}
}

// ResetPosition scrolls back to where the view was when it started: the panel's position and clip offset move together.
public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	[NonSerialized] Vector3 mStartPosition;
	[NonSerialized] bool mStarted;

	void Start()
	{
		Remember();
	}

	void Remember()
	{
		if (!mStarted)
		{
			mStarted = true;
			mStartPosition = transform.localPosition;
		}
	}

	public void ResetPosition()
	{
		Remember();
		Vector3 delta = mStartPosition - transform.localPosition;
		transform.localPosition = mStartPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			panel.clipOffset -= new Vector2(delta.x, delta.y);
	}
}

// Places its children in one row, itemSize apart, when it starts.
public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	void Start()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * itemSize, 0f, 0f);
	}
}

public class UICenterOnChild : MonoBehaviour
{
}

public class SpringPanel : MonoBehaviour
{
}
