/*
 * Runs a collectable tool tile: PrePlayTileEffect enables the item's animator after a short delay,
 * PlayTileEffect hides the item while playing particles and a sound, and ResetTile puts it all
 * back.
 */
using UnityEngine;

public class ToolCollectTileBehavior : SpecialTileBehavior
{
    private ParticleSystem m_collectParticles;
    private AudioClipData m_collectedClipData;
	/// <summary>
	/// Static, so one delay is shared by every tool tile.
	/// </summary>
	public static float m_delayPlayMoveUpTime = 0.2f;

    private Animator m_moveUpAnim;
    private Vector3 m_toolPosition;

    public override void Init(TileData tileData)
    {
        base.Init(tileData);

        m_moveUpAnim = m_tileItem.GetComponentInChildren<Animator>();
        // Stored so ResetTile can undo the move-up animation's displacement.
        m_toolPosition = m_moveUpAnim.transform.localPosition;

        GameObject prefabRes = Resources.Load<GameObject>(m_tileBehaviorData.FX_HIT);
        m_collectParticles = Instantiate(prefabRes).GetComponentInChildren<ParticleSystem>();
        // The particles sit under this tile rather than the item, so they stay visible after the
        // item is hidden.
        m_collectParticles.transform.parent = transform;
        m_collectParticles.transform.localPosition = new Vector3(0, 1.75f, 0);
        m_collectParticles.gameObject.SetActive(false);

        m_collectedClipData = gameObject.AddComponent<AudioClipData>();
        m_collectedClipData.SetClipData(m_tileBehaviorData.SOUND_HIT, 0f);
    }

    public override void PlayTileEffect()
    {
        base.PlayTileEffect();

        m_collectParticles.gameObject.SetActive(true);
        m_collectParticles.Play(true);

        m_tileItem.gameObject.SetActive(false);

        AudioManager.Instance.PlaySoundEffect(m_collectedClipData);
    }

	public void PrePlayTileEffect()
	{
		Invoke ("DelayPreTileEffect", m_delayPlayMoveUpTime);
	}

	private void DelayPreTileEffect()
	{
		m_moveUpAnim.enabled = true;
	}


    public override void ResetTile()
    {
        base.ResetTile();

        m_tileItem.gameObject.SetActive(true);

        m_collectParticles.Stop(true);
        m_collectParticles.gameObject.SetActive(false);

        //重置Anim
        m_moveUpAnim.Rebind();
        // Rebind returns the animator to its start, and disabling it holds the item still until
        // PrePlayTileEffect enables it again.
        m_moveUpAnim.enabled = false;
        m_moveUpAnim.transform.localPosition = m_toolPosition;
    }
}
