// Small helpers the scene builders share.
using UnityEngine;

public static class Builders
{
	public static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>An NGUI input with its label as a child.</summary>
	public static UIInput Input(GameObject parent, string name)
	{
		var input = Child(parent, name + "Input").AddComponent<UIInput>();
		input.label = Child(input.gameObject, name + "Label").AddComponent<UILabel>();
		return input;
	}
}
