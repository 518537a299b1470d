// Stand-in for NGUI's UIRect: the four anchor points (target, relative, absolute) that lay a widget out against another object.
using System;
using UnityEngine;

/// <summary>
/// An anchor side with no target is plain data. A side with a target follows it each Update: the side sits at the
/// target's point plus <c>absolute</c> (for a widget target, the point <c>relative</c> of the way across it; for any
/// other object, its position). World units stand for NGUI's pixels, since there is no camera projection.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint()
		{
		}

		public AnchorPoint(float relative)
		{
			this.relative = relative;
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	/// <summary>Whether any side follows a target.</summary>
	public bool isAnchored
	{
		get
		{
			return (leftAnchor != null && leftAnchor.target != null) || (rightAnchor != null && rightAnchor.target != null)
				|| (bottomAnchor != null && bottomAnchor.target != null) || (topAnchor != null && topAnchor.target != null);
		}
	}

	/// <summary>Anchors all four sides to the object, keeping the rectangle where it is now.</summary>
	public void SetAnchor(GameObject go)
	{
		SetAnchor(go != null ? go.transform : null);
	}

	/// <summary>Anchors all four sides to the transform, keeping the rectangle where it is now.</summary>
	public void SetAnchor(Transform t)
	{
		leftAnchor.target = t;
		rightAnchor.target = t;
		bottomAnchor.target = t;
		topAnchor.target = t;
		ResetAnchors();
		UpdateAnchors();
	}

	/// <summary>Sets each anchored side's absolute offset so that the rectangle stays where it is.</summary>
	public abstract void ResetAnchors();

	/// <summary>Moves the anchored sides to their targets.</summary>
	public abstract void UpdateAnchors();

	protected virtual void Update()
	{
		if (isAnchored) UpdateAnchors();
	}
}
