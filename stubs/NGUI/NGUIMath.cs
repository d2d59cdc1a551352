// Stand-in for NGUI 2.x NGUIMath: bounds of the widgets under a transform, in its local space.
using UnityEngine;

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform root)
	{
		Vector3 min = Vector3.zero, max = Vector3.zero;
		bool any = false;
		Add(root, root, ref min, ref max, ref any);
		return new Bounds((min + max) * 0.5f, max - min);
	}

	static void Add(Transform root, Transform t, ref Vector3 min, ref Vector3 max, ref bool any)
	{
		foreach (UIWidget w in t.gameObject.GetComponents<UIWidget>())
		{
			Vector2 s = w.relativeSize;
			Vector3 a = ToRoot(root, t, new Vector3(-s.x * 0.5f, -s.y * 0.5f, 0f));
			Vector3 b = ToRoot(root, t, new Vector3(s.x * 0.5f, s.y * 0.5f, 0f));
			Vector3 lo = Vector3.Min(a, b), hi = Vector3.Max(a, b);
			min = any ? Vector3.Min(min, lo) : lo;
			max = any ? Vector3.Max(max, hi) : hi;
			any = true;
		}
		for (int i = 0; i < t.childCount; i++) Add(root, t.GetChild(i), ref min, ref max, ref any);
	}

	// Moves a point from t's local space up to root's, by each level's scale and position.
	static Vector3 ToRoot(Transform root, Transform t, Vector3 p)
	{
		for (; t != root && t != null; t = t.parent)
			p = Vector3.Scale(p, t.localScale) + t.localPosition;
		return p;
	}
}
