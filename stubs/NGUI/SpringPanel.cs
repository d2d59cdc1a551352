// Stand-in for NGUI 2.x SpringPanel: while enabled, pulls its panel back to the target position.
using UnityEngine;

[StandIn]
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Awake()
	{
		target = transform.localPosition;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Min(1f, strength * Time.deltaTime));
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel p = GetComponent<UIPanel>();
		Vector4 c = p.clipRange;
		c.x -= after.x - before.x;
		c.y -= after.y - before.y;
		p.clipRange = c;
	}
}
