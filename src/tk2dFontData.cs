/*
 * Serializable font data: per-character quad corners, UVs, flip flag, gradient UVs and advance,
 * plus kerning pairs.
 */
using UnityEngine;

/// <summary>
/// Character
/// </summary>
[System.Serializable]
public class tk2dFontChar {
	public Vector3 p0, p1, uv0, uv1;
	public bool flipped;
	public Vector2[] gradientUv;
	public float	advance;
}

[System.Serializable]
public class tk2dFontKerning {
	/// <summary>
	/// Kerning between characters c0 and c1 by amount.
	/// </summary>
	public int c0, c1;
	public float amount;
}
