// Stand-in for NGUI's UIWidget: a rectangle centred on its transform, with a colour and a size in pixels.
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	protected bool mChanged = true;

	/// <summary>Tint and alpha of the widget.</summary>
	public Color color
	{
		get { return mColor; }
		set
		{
			if (mColor == value) return;
			mColor = value;
			MarkAsChanged();
		}
	}

	/// <summary>Width in pixels; NGUI keeps it at least 2.</summary>
	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value < minWidth ? minWidth : value, mHeight); }
	}

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	public void SetDimensions(int w, int h)
	{
		if (mWidth == w && mHeight == h) return;
		mWidth = w;
		mHeight = h;
		MarkAsChanged();
	}

	/// <summary>Flags the widget for a geometry rebuild (NGUI redraws it on the next panel update).</summary>
	public virtual void MarkAsChanged()
	{
		mChanged = true;
	}

	// ---- anchoring (world units stand for pixels) ----

	float Left { get { return transform.position.x - mWidth * 0.5f; } }
	float Bottom { get { return transform.position.y - mHeight * 0.5f; } }

	/// <summary>
	/// A widget target's point comes from its unscaled width and height centred on its position;
	/// NGUI reads the target's world corners, which also follow its scale and pivot.
	/// </summary>
	static float TargetPoint(AnchorPoint a, bool horizontal)
	{
		Vector3 p = a.target.position;
		UIWidget w = a.target.GetComponent<UIWidget>();
		if (w == null) return horizontal ? p.x : p.y;
		return horizontal ? w.Left + a.relative * w.mWidth : w.Bottom + a.relative * w.mHeight;
	}

	static bool Has(AnchorPoint a)
	{
		return a != null && a.target != null;
	}

	public override void ResetAnchors()
	{
		float left = Left, bottom = Bottom;
		if (Has(leftAnchor)) leftAnchor.absolute = Mathf.RoundToInt(left - TargetPoint(leftAnchor, true));
		if (Has(rightAnchor)) rightAnchor.absolute = Mathf.RoundToInt(left + mWidth - TargetPoint(rightAnchor, true));
		if (Has(bottomAnchor)) bottomAnchor.absolute = Mathf.RoundToInt(bottom - TargetPoint(bottomAnchor, false));
		if (Has(topAnchor)) topAnchor.absolute = Mathf.RoundToInt(bottom + mHeight - TargetPoint(topAnchor, false));
	}

	public override void UpdateAnchors()
	{
		float left = Left, right = Left + mWidth, bottom = Bottom, top = Bottom + mHeight;
		if (Has(leftAnchor)) left = TargetPoint(leftAnchor, true) + leftAnchor.absolute;
		if (Has(rightAnchor)) right = TargetPoint(rightAnchor, true) + rightAnchor.absolute;
		if (Has(bottomAnchor)) bottom = TargetPoint(bottomAnchor, false) + bottomAnchor.absolute;
		if (Has(topAnchor)) top = TargetPoint(topAnchor, false) + topAnchor.absolute;

		int w = Mathf.Max(minWidth, Mathf.RoundToInt(right - left));
		int h = Mathf.Max(minHeight, Mathf.RoundToInt(top - bottom));
		Vector3 p = transform.position;
		var centre = new Vector3((left + right) * 0.5f, (bottom + top) * 0.5f, p.z);
		if (centre != p) transform.position = centre;
		SetDimensions(w, h);
	}
}
