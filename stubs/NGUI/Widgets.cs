// Stand-in for NGUI's widgets and panels (UIRect with UIRect.AnchorPoint, UIWidget, UILabel, UISprite, UITexture, UIPanel):
// components that keep what the game sets and reads (text, alpha, colour, sizes, anchors, sprite names, clipping). No drawing.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	public abstract float alpha { get; set; }
}

// A widget's alpha is its colour's alpha.
public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

// A panel's alpha (kept within 0..1) fades everything under it; clipOffset and baseClipRegion describe its clipping window.
public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public int depth;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
