/*
 * Keeps an effect object's particle systems scaling with their transforms, so one factor resizes
 * the whole effect.
 */
using UnityEngine;

public class BuffEffect : MonoBehaviour
{
    private ParticleSystem[] particles;

    void Awake()
    {
        InitParticlySystem();
    }

    private void InitParticlySystem()
    {
        // Includes inactive children, and Hierarchy mode makes each system follow its transform
        // scale.
        particles = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].scalingMode = ParticleSystemScalingMode.Hierarchy;
        }
    }

    /// <summary>
    /// Multiplies the current local scales, so calls compound: scale 2 applied twice turns 1 into
    /// 4.
    /// </summary>
    public void ScaleParticleSystem(float scale)
    {
        Vector3[] localScale = new Vector3[particles.Length];
        for (int i = 0; i < localScale.Length; i++)
        {
            localScale[i] = particles[i].transform.localScale;
        }
        for (int i = 0; i < localScale.Length; i++)
        {
            particles[i].transform.localScale = localScale[i] * scale;
        }
    }
}
