// Stand-in for NGUI 2.x UIAtlas: a material and the named sprites cut from its texture.
using System.Collections.Generic;
using UnityEngine;

[StandIn]
public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name = "";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}

	public Material spriteMaterial = new Material();
	public List<Sprite> spriteList = new List<Sprite>();

	// A sprite the atlas art would hold: looked up by name, added blank when missing.
	public Sprite GetSprite(string name)
	{
		foreach (Sprite s in spriteList) if (s.name == name) return s;
		Sprite n = new Sprite { name = name };
		spriteList.Add(n);
		return n;
	}
}
