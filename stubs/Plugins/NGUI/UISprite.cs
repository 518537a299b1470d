// Stand-in for NGUI's UISprite: a widget showing one named sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] protected string mSpriteName = "";
	// Not serialized, so scene filling leaves a missing atlas null rather than hanging a placeholder under every sprite.
	UIAtlas mAtlas;

	/// <summary>The atlas the sprite is taken from (may be null: nothing is drawn).</summary>
	public UIAtlas atlas
	{
		get { return mAtlas; }
		set
		{
			if (mAtlas == value) return;
			mAtlas = value;
			MarkAsChanged();
		}
	}

	/// <summary>Name of the sprite within the atlas; null becomes "".</summary>
	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			string v = value ?? "";
			if (mSpriteName == v) return;
			mSpriteName = v;
			MarkAsChanged();
		}
	}
}
