using UnityEngine;

public class TotemEffectController : MonoBehaviour {
	public GameObject target;
	// Update is called once per frame
	void Update () {
		// When the animation stops, shows target and hides this object, which ends these checks.
		if(gameObject.animation != null){
			if(!gameObject.animation.isPlaying){
				target.SetActiveRecursively(true);
				gameObject.SetActiveRecursively(false);
			}
		}
	}
}
