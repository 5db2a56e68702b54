/*
 * Runs a treasure box tile whose opening animator stays off until PlayTileEffect enables it
 * alongside particles and a sound. ResetTile rebinds and disables the animator and hides the
 * particles to close the box again.
 */
using UnityEngine;

public class TreasureBoxTileBehavior : SpecialTileBehavior {

    private ParticleSystem m_openParticles;
    private AudioClipData m_openClipData;

    private Animator m_openAnim;

    public override void Init(TileData tileData)
    {
        base.Init(tileData);

        m_openAnim = m_tileItem.GetComponentInChildren<Animator>();

        GameObject prefabRes = Resources.Load<GameObject>(m_tileBehaviorData.FX_HIT);
        m_openParticles = Instantiate(prefabRes).GetComponentInChildren<ParticleSystem>();
        // Parented to the box item and offset from it, so the burst is placed relative to the box.
        m_openParticles.transform.parent = m_tileItem;
        m_openParticles.transform.localPosition = new Vector3(0, 0.65f, -0.3f);
        m_openParticles.gameObject.SetActive(false);

        m_openClipData = gameObject.AddComponent<AudioClipData>();
        m_openClipData.SetClipData(m_tileBehaviorData.SOUND_HIT, 0f);
    }

    public override void PlayTileEffect()
    {
        base.PlayTileEffect();

        m_openParticles.gameObject.SetActive(true);
        m_openParticles.Play(true);

        m_openAnim.enabled = true;

        AudioManager.Instance.PlaySoundEffect(m_openClipData);
    }

    public override void ResetTile()
    {
        base.ResetTile();

        m_tileItem.gameObject.SetActive(true);

        m_openParticles.Stop(true);
        m_openParticles.gameObject.SetActive(false);

        // Rebind restores the animator's default pose before it is disabled, leaving the box
        // closed.
        m_openAnim.Rebind();
        m_openAnim.enabled = false;
    }
}
