/*
 * Turns a tile into a monster that loses one hit point per tile effect and dies at zero. Init must
 * run after the base has created the tile item, since it pulls MonsterAnimation and Health from
 * that item. It gives the animation its particles before MonsterAnimation.Init runs and hands
 * Health the tile's Hp.
 */
using UnityEngine;

public class MonsterTileBehavior : BlockTileBehavior {

    public float m_snowBallDelay = 0.1f;

    [HideInInspector]
    public int m_needTool;

    [HideInInspector]
    public Health m_hp;

    private MonsterAnimation m_anim;

    public Transform Model
    {
        get { return m_anim.m_ps_blow; }
    }

    private AudioClipData m_hitClipData;
    private AudioClipData m_dieClipData;

    private void Update()
    {
    }

    public override void Init(TileData tileData)
    {
        base.Init(tileData);

        m_hitClipData = gameObject.AddComponent<AudioClipData>();
        m_hitClipData.SetClipData(m_tileBehaviorData.SOUND_HIT, 0f);

        m_dieClipData = gameObject.AddComponent<AudioClipData>();
        m_dieClipData.SetClipData(m_tileBehaviorData.SOUND_DEAD, 0.5f);

        m_anim = m_tileItem.GetComponent<MonsterAnimation>();

        GameObject res = Resources.Load<GameObject>(m_tileBehaviorData.FX_HIT);
        if (null != res)
        {
            // Particles are assigned here so that m_anim.Init, called below, can reparent and hide
            // them.
            m_anim.m_hitParticles = Instantiate(res).GetComponent<ParticleSystem>();
        }

        res = Resources.Load<GameObject>(m_tileBehaviorData.FX_HIT);
        if (null != res)
        {
            m_anim.m_dieParticles = Instantiate(res).GetComponent<ParticleSystem>();
        }

        m_anim.Init();

        m_needTool = m_anim.m_needTool;

        m_hp = m_tileItem.GetComponent<Health>();
        m_hp.Init(tileData.Hp);
    }

    public override void PlayTileEffect()
    {
        // Example: with Hp 2, the first call leaves 1 and plays the hit, resetting to rest after
        // 0.7 s; the second leaves 0, plays death, whitens the tile and sets its status to Rest
        // through the base.
        m_hp.UpdateHealth(1);
        UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_hitClipData);
        if (0 == m_hp.m_currentHealth)
        {
            m_anim.PlayDie();
            SetTileColor(Color.white);
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_dieClipData);
            base.PlayTileEffect();
        }
        else
        {
            m_anim.PlayHit();
            Invoke("AutoResetToRest", 0.7f);
        }
    }

    /// <summary>
    /// 处理雪球动画播放
    /// </summary>
    public void PlayRangedAttackTileEffect()
    {
        // Runs PlayTileEffect after m_snowBallDelay seconds instead of at once.
        Invoke("PlayTileEffect", m_snowBallDelay);
    }

    protected override void AutoResetToRest()
    {
        m_anim.PlayRest();
    }

    public override void ResetTile()
    {
        base.ResetTile();

        SetTileColor(m_originColor);

        m_anim.ResetAnimation();

        m_hp.ResetHealth();
    }

    public override bool CheckIsConditionFinish()
    {
        // Finished only when the health count is exactly zero.
        return (0 == m_hp.m_currentHealth) && base.CheckIsConditionFinish();
    }

    public override bool CheckIsNeedTool(int needTool)
    {
        if (m_needTool == needTool)
        {
            return true;
        }

        return false;
    }
}
