// Stand-in for NGUI's UIInput: a text field that takes typed text (Input.inputString) while selected and shows it in its label.
using UnityEngine;

/// <summary>
/// As in NGUI, the label's text when the input first initialises is its default text; the label shows the value,
/// or, while the value is empty, "" when selected and the default text when not. One input is selected at a time
/// (<see cref="selection"/>): OnSelectEvent selects this one and deselects any other.
/// </summary>
public class UIInput : MonoBehaviour
{
	public enum InputType
	{
		Standard,
		Password,
	}

	/// <summary>The input that is selected now, if any.</summary>
	public static UIInput selection;

	/// <summary>The label that shows the text.</summary>
	public UILabel label;

	/// <summary>Password shows one '*' per character in the label.</summary>
	public InputType inputType = InputType.Standard;

	[SerializeField] protected string mValue = "";
	protected string mDefaultText = "";
	protected bool mDoInit = true;

	/// <summary>The typed (or assigned) text; null becomes "".</summary>
	public string value
	{
		get
		{
			if (mDoInit) Init();
			return mValue;
		}
		set
		{
			if (mDoInit) Init();
			string v = value ?? "";
			if (mValue == v) return;
			mValue = v;
			UpdateLabel();
		}
	}

	public bool isSelected
	{
		get { return selection != null && ReferenceEquals(selection, this); }
	}

	/// <summary>Takes the label's current text as the default text (once, when there is a label).</summary>
	protected void Init()
	{
		if (mDoInit && label != null)
		{
			mDoInit = false;
			mDefaultText = label.text;
		}
	}

	protected virtual void Start()
	{
		if (mDoInit) Init();
		if (!string.IsNullOrEmpty(mValue)) UpdateLabel();
	}

	/// <summary>Message receiver: selects this input (the one that takes typing).</summary>
	protected virtual void OnSelectEvent()
	{
		if (mDoInit) Init();
		UIInput previous = selection;
		selection = this;
		if (previous != null && !ReferenceEquals(previous, this)) previous.UpdateLabel();
		UpdateLabel();
	}

	/// <summary>Message receiver: deselects this input; an empty value shows the default text again.</summary>
	protected virtual void OnDeselectEvent()
	{
		if (mDoInit) Init();
		if (ReferenceEquals(selection, this)) selection = null;
		UpdateLabel();
	}

	protected virtual void Update()
	{
		if (!isSelected) return;
		string typed = Input.inputString;
		if (string.IsNullOrEmpty(typed)) return;

		if (mDoInit) Init();
		string v = mValue;
		foreach (char c in typed)
		{
			if (c == '\b')
			{
				if (v.Length > 0) v = v.Substring(0, v.Length - 1);
			}
			else if (c == '\n' || c == '\r')
			{
				if (label != null && label.multiLine) v += "\n";
			}
			else if (c >= ' ')
			{
				v += c;
			}
		}
		if (v == mValue) return;
		mValue = v;
		UpdateLabel();
	}

	/// <summary>Puts what the input shows into its label.</summary>
	public void UpdateLabel()
	{
		if (label == null) return;
		if (mDoInit) Init();
		string shown;
		if (string.IsNullOrEmpty(mValue)) shown = isSelected ? "" : mDefaultText;
		else if (inputType == InputType.Password) shown = new string('*', mValue.Length);
		else shown = mValue;
		label.text = shown;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(selection, this)) selection = null;
	}
}
