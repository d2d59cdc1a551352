/*
 * Describes a screen resolution and a scale that goes with it.
 */
using UnityEngine;

[System.Serializable]
public class tk2dCameraResolutionOverride {
	public int width;
	public int height;
	public float scale;
	
	public bool Match(int pixelWidth, int pixelHeight) {
		// Only an exact match on both width and height counts.
		return pixelWidth == width && pixelHeight == height;
	}
}
