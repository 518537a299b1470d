// Stand-in for NGUI's UILabel: a widget showing a text, its [rrggbb] colour tags kept as written.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] protected string mText = "";
	[SerializeField] protected bool mMultiLine = true;

	/// <summary>The text as set, NGUI colour markup ([rrggbb] ... [-]) included; null becomes "".</summary>
	public string text
	{
		get { return mText; }
		set
		{
			string v = value ?? "";
			if (mText == v) return;
			mText = v;
			MarkAsChanged();
		}
	}

	/// <summary>Whether the text may wrap onto several lines (an input's Return inserts a line break only then).</summary>
	public bool multiLine
	{
		get { return mMultiLine; }
		set
		{
			if (mMultiLine == value) return;
			mMultiLine = value;
			MarkAsChanged();
		}
	}
}
