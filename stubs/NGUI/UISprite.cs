// Stand-in for NGUI 2.x UISprite: a widget showing one named sprite of an atlas.
using UnityEngine;

[StandIn]
public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	// A scene's sprite always has its atlas: one is attached beside the sprite when none was set.
	public UIAtlas atlas
	{
		get { if (mAtlas == null) mAtlas = gameObject.GetComponent<UIAtlas>(); return mAtlas; }
		set { mAtlas = value; }
	}
	public string spriteName = "";

	public UIAtlas.Sprite sprite
	{
		get { return atlas != null ? atlas.GetSprite(spriteName) : new UIAtlas.Sprite { name = spriteName }; }
	}

	public override Vector2 relativeSize
	{
		get { Rect r = sprite.outer; return new Vector2(r.width, r.height); }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Rect r = sprite.outer;
		if (r.width > 0f && r.height > 0f) transform.localScale = new Vector3(r.width, r.height, 1f);
	}
}
