/*
 * Groups up to two animations and four particle systems on one effect, so callers can start them
 * together and poll whether any of them is still running. Unassigned slots are skipped.
 */
using UnityEngine;

public class ParticleSystemInterFace : MonoBehaviour
{
    public forward m_forward;
    public Animation AnimationA;
    public Animation AnimationB;
    public ParticleSystem ParticleSystemA;
    public ParticleSystem ParticleSystemB;
    public ParticleSystem ParticleSystemC;
    public ParticleSystem ParticleSystemD;

    public void Play()
    {
        if (AnimationA != null)
        {
            // Stopping before playing restarts the animation from its beginning, even if it is
            // mid-play.
            AnimationA.Stop();
            AnimationA.Play();
        }
        if (AnimationB != null)
        {
            AnimationB.Stop();
            AnimationB.Play();
        }
        if (ParticleSystemA != null)
        {
            ParticleSystemA.Play();
        }
        if (ParticleSystemB != null)
        {
            ParticleSystemB.Play();
        }
        if (ParticleSystemC != null)
        {
            ParticleSystemC.Play();
        }
        if (ParticleSystemD != null)
        {
            ParticleSystemD.Play();
        }
    }

    /// <summary>
    /// Returns true as soon as any assigned animation or particle system is playing. Returns false
    /// when none is, including when no slot is assigned.
    /// </summary>
    public bool isPlaying()
    {
        if ((AnimationA != null) && AnimationA.isPlaying)
        {
            return true;
        }
        if ((AnimationB != null) && AnimationB.isPlaying)
        {
            return true;
        }
        if ((ParticleSystemA != null) && ParticleSystemA.isPlaying)
        {
            return true;
        }
        if ((ParticleSystemB != null) && ParticleSystemB.isPlaying)
        {
            return true;
        }
        if ((ParticleSystemC != null) && ParticleSystemC.isPlaying)
        {
            return true;
        }
        if ((ParticleSystemD != null) && ParticleSystemD.isPlaying)
        {
            return true;
        }
        return false;
    }
}
