// Stand-in for NGUI 2.x UIWidget: the base of labels and sprites; holds its colour.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// Size in local units before the transform's scale, centred on the widget's origin.
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}
}
