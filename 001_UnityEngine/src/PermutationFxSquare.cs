/*
 * Recolors a particle effect. SetColor changes the start color for particles spawned later and
 * rewrites the start color of every particle already alive, so the new tint shows at once.
 */
using UnityEngine;

public class PermutationFxSquare : MonoBehaviour
{
    public ParticleSystem m_ps;

    ParticleSystem.Particle[] m_particles;

    public void SetColor(Color color) {
        if (m_ps) {
            ParticleSystem.MainModule main = m_ps.main;
            // Assigns only when the color differs from the current start color.
            if (main.startColor.color != color) {
                main.startColor = color;
            }

            if (m_particles == null) {
                // Sized once to maxParticles; GetParticles fills only the live ones, and
                // SetParticles writes back only that many.
                m_particles = new ParticleSystem.Particle[m_ps.main.maxParticles];
            }
            int count = m_ps.GetParticles(m_particles);
            if (m_particles != null) {
                for (int i = 0; i < count; i++) {
                    m_particles[i].startColor = color;
                }
                m_ps.SetParticles(m_particles, count);
            }
        }
    }
}
