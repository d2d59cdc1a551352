/*
 * Shows one skill name cut from a sprite sheet on two renderers, then plays its particle effect.
 */
using UnityEngine;

public class SkillName : MonoBehaviour
{
    public MeshRenderer m1;
    public Renderer m2;
    public ParticleSystemInterFace m_Particle;
    /// <summary>
    /// A cell is 100 by 20 units of a 400 by 256 texture, which gives four columns.
    /// </summary>
    private float mw = 100.0f / 400.0f;
    private float mh = 20.0f / 256.0f;

    private Vector2 mv = new Vector2();
    private Vector2 mvs = new Vector2(100.0f / 400.0f, 20.0f / 256.0f);

    public void set_picture(int a)
    {
        // Index a counts across rows of four. For example, a = 6 gives column 2 and row 1, which
        // is an offset of (0.5, 0.078125).
        int m = a % 4;
        int n = a / 4;
        m1.material.mainTextureScale = mvs;
        m2.material.mainTextureScale = mvs;

        mv.x = m * mw;
        mv.y = n * mh;
        m1.material.mainTextureOffset = mv;
        m2.material.mainTextureOffset = mv;
        m_Particle.Play();
    }
}
