/*
 * Animates a snowman tile that needs missing parts supplied as tools. The tile's Hp is a bit mask
 * of SnowManLostPart flags: Init hides each missing part and indexes it by its tool ID,
 * CheckIsNeedTool clears a flag from CurrentHp when its tool arrives, and SetBodyPartActive shows
 * the part. When CurrentHp reaches zero, PlayDie slides the body one cell in the tile direction.
 * ResetAnimation restores the position, the mask and the hidden parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SnowManAnimation : TileAnimtion{
    
    public int m_noseID = 5400005;
    public int m_handID = 5400004;
    public int m_hatID = 5400003;

    public Transform m_psBlow;
    public Transform m_snowManBody;
    public Animator m_snowManAnimator;

    public GameObject m_snowManNose;
    public GameObject m_snowManHand;
    public GameObject m_snowManHat;

    public AudioClipData m_getToolAudioClip;
    public AudioClipData m_finishedAudioClip;

    public float m_delay;
    public float m_limitTime;

    /// <summary>
    /// Holds only the parts that were missing at Init, keyed by tool ID; parts present from the
    /// start are absent.
    /// </summary>
    private Dictionary<int, GameObject> m_snowManBodys;
    public Dictionary<int, GameObject> SnowManBodys
    {
        get { return m_snowManBodys; }
    }

    //临时使用
    private ParticleSystem m_particles;
    private Vector3 m_originPosition;
    private TileDirection m_tileDirection;

    public int CurrentHp { get; private set; }
    private int m_tileHp;

    /// <summary>
    /// Maps each missing part's tool ID to the flag it clears in CurrentHp.
    /// </summary>
    private Dictionary<int, SnowManLostPart> m_lostPart;

    /// <summary>
    /// 初始化SnowMan, 根据TileData
    /// </summary>
    public void Init(ParticleSystem particles, TileDirection tileDirection, int tileHp)
    {
        m_tileDirection = tileDirection;

        m_tileHp = tileHp;
        CurrentHp = tileHp;

        m_snowManBodys = new Dictionary<int, GameObject>();
        m_lostPart = new Dictionary<int, SnowManLostPart>();

        // Each flag set in tileHp marks that part as missing: it is recorded and hidden until its
        // tool is used.
        if (0 < (tileHp & (int)SnowManLostPart.Lost_Nose))
        {
            m_lostPart.Add(m_noseID, SnowManLostPart.Lost_Nose);
            m_snowManBodys.Add(m_noseID, m_snowManNose);
            m_snowManNose.SetActive(false);
        }
        if(0 < (tileHp & (int)SnowManLostPart.Lost_Hat))
        {
            m_lostPart.Add(m_hatID, SnowManLostPart.Lost_Hat);
            m_snowManBodys.Add(m_hatID, m_snowManHat);
            m_snowManHat.SetActive(false);
        }
        if(0 < (tileHp & (int)SnowManLostPart.Lost_Hand))
        {
            m_lostPart.Add(m_handID, SnowManLostPart.Lost_Hand);
            m_snowManBodys.Add(m_handID, m_snowManHand);
            m_snowManHand.SetActive(false);
        }

        ParticleSystem ps = Instantiate<ParticleSystem>(particles);
        if (null != ps)
        {
            ps.gameObject.SetActive(false);
            ps.transform.SetParent(m_psBlow);
            ps.transform.localPosition = Vector3.zero;
            ps.transform.localEulerAngles = Vector3.zero;
            // Local position and rotation are zeroed under m_psBlow, but the scale is copied from
            // the source particles.
            ps.transform.localScale = particles.transform.localScale;
            m_particles = ps;
        }

        // Saved so ResetAnimation can move the body back after PlayDie has slid it.
        m_originPosition = m_snowManBody.localPosition;
    }

    /// <summary>
    /// 进入静止状态
    /// </summary>
    public override void PlayRest()
    {
        m_snowManAnimator.SetTrigger("rest");

        if (null != m_particles)
        {
            m_particles.Stop(true);
            m_particles.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 进入前进状态
    /// </summary>
    public override void PlayHit()
    {
        if (null != m_getToolAudioClip.m_clip)
        {
            AudioManager.Instance.PlaySoundEffect(m_getToolAudioClip);
        }

        m_snowManAnimator.SetTrigger("getItemState");

        if (null != m_particles)
        {
            m_particles.gameObject.SetActive(true);
            m_particles.Play(true);
        }
    }

    public override void PlayDie()
    {
        if (null != m_finishedAudioClip.m_clip)
        {
            AudioManager.Instance.PlaySoundEffect(m_finishedAudioClip);
        }

        m_snowManAnimator.SetTrigger("leaveState");
        StartCoroutine(PlaySnowManMovement());

        if (null != m_particles)
        {
            m_particles.gameObject.SetActive(true);
            m_particles.Play(true);
        }
    }

    IEnumerator PlaySnowManMovement()
    {
        #region 计算目标位置
        Vector3 targetPos = m_snowManBody.localPosition;
        // Directions other than the four listed leave the target equal to the start, so the body
        // does not move.
        switch (m_tileDirection)
        {
            //右移一格
            case TileDirection.Right:
                {
                    ++targetPos.x;
                }
                break;
            //左移一格
            case TileDirection.Left:
                {
                    --targetPos.x;
                }
                break;
            //上移一格
            case TileDirection.Up:
                {
                    ++targetPos.z;
                }
                break;
            //下移一格
            case TileDirection.Down:
                {
                    --targetPos.z;
                }
                break;
        }
        #endregion

        // Length of the animator's current state on layer 0, which bounds how long the loop runs.
        float clipTimer = m_snowManAnimator.GetCurrentAnimatorStateInfo(0).length;
        float timer = 0f;

        // Speed divides the one-cell distance by m_limitTime minus (clipTimer minus m_delay).
        // Example: with a 1 s clip, a 0.5 s delay and a 1 s limit, the speed is 1/0.5 = 2 units
        // per second, which covers the cell in the 0.5 s window between delay and limit.
        float speed_X = Mathf.Abs(targetPos.x - m_snowManBody.localPosition.x) / (m_limitTime - (clipTimer - m_delay));
        float speed_Z = Mathf.Abs(targetPos.z - m_snowManBody.localPosition.z) / (m_limitTime - (clipTimer - m_delay));

        Vector3 pos = m_snowManBody.localPosition;

        Debugger.LogDebug("[ahin] PlaySnowManMovement()  clipTimer = {0}", clipTimer);
        // Each pass advances by one fixed step and waits for the next physics update; movement
        // happens only while the timer lies between m_delay and m_limitTime, and MoveTowards never
        // passes the target.
        while (timer <= clipTimer)
        {
            timer += Time.fixedDeltaTime;

            //延迟x秒才开始播放移动动画
            Debugger.LogDebug("[ahin] PlaySnowManMovement() timer = {0}", timer);

            if (timer >= m_delay && timer <= m_limitTime)
            {
                pos.x = Mathf.MoveTowards(pos.x, targetPos.x, Time.fixedDeltaTime * speed_X);
                pos.z = Mathf.MoveTowards(pos.z, targetPos.z, Time.fixedDeltaTime * speed_Z);

            }
            m_snowManBody.localPosition = pos;

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public override void ResetAnimation()
    {
        m_snowManBody.localPosition = m_originPosition;

        m_snowManAnimator.Rebind();
        m_snowManAnimator.SetTrigger("rest");

        if (null != m_particles)
        {
            m_particles.Stop(true);
            m_particles.gameObject.SetActive(false);
        }

        // Restores the full missing-part mask and hides those parts again so the snowman can be
        // completed anew.
        CurrentHp = m_tileHp;

        //关闭胡萝卜、帽子、雪球手
        foreach (GameObject go in m_snowManBodys.Values)
        {
            go.SetActive(false);
        }
    }

    public void SetBodyPartActive(int bodyPart, bool b)
    {
        // Uses the dictionary indexer, so an ID not among the missing parts throws
        // KeyNotFoundException.
        m_snowManBodys[bodyPart].gameObject.SetActive(b);
    }

    public bool CheckIsNeedTool(int toolID)
    {
        if (toolID == m_noseID || toolID == m_handID || toolID == m_hatID)
        {
            // A nose, hand or hat ID whose part was present from the start is not needed, since
            // only missing parts are in m_lostPart.
            SnowManLostPart lostPart;
            // Subtracting the flag clears its bit, because the bit is checked as set first; a
            // second use of the same tool then fails. Example: with only the nose and hat bits
            // set, both tools must arrive before CurrentHp reaches zero.
            if (m_lostPart.TryGetValue(toolID, out lostPart) && 0 < (CurrentHp & (int)lostPart))
            {
                CurrentHp -= (int)m_lostPart[toolID];
                return true;
            }
        }

        return false;
    }
}
