/*
 * Drives the pet's on-screen body for the action classes: walking, jumping, attacking, footprints,
 * sounds, and the win, fail and idle animations. Walking is state-based: EnableMove lets
 * FixedUpdate push the pet forward each fixed step until DisableMove is called, while the actions
 * check for arrival. Jumps and the win and fail follow-ups run as coroutines, and the thrown
 * projectile and the random idle use Invoke by method name. Animation-playing methods return clip
 * lengths that callers use as wait times, and the win and fail coroutines share m_animDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PlayerController.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// 创建一个脚印的时间间隔.
    /// </summary>
    [Tooltip("创建一个脚印的时间间隔")] public const float m_footTimeSpan = 0.35f;

    /// <summary>
    /// 播放移动声音的时间间隔.
    /// </summary>
    [Tooltip("播放移动声音的时间间隔")] public float m_moveSoundTimeSpan = 0.06f;

    /// <summary>
    /// 宠物移动速度.
    /// </summary>
    public float m_petSpeed = 1.1f;

    /// <summary>
    /// 宠物的动画
    /// </summary>
    public Animation m_petAnim;

    /// <summary>
    /// 动画播放的特效
    /// </summary>
    public System.Action m_specialEffectAction;

    /// <summary>
    /// 眩晕时间身上播放的特效.
    /// </summary>
    public GameObject m_stun;

    /// <summary>
    /// 脚印预制体
    /// </summary>
    public GameObject m_footPrefab;
    
    /// <summary>
    /// 胜利时播放的声音.
    /// </summary>
    [Tooltip("胜利时播放的声音")] public AudioClipData m_winSoundClipData;

    /// <summary>
    /// 失败时播放的声音.
    /// </summary>
    [Tooltip("失败时播放的声音")] public AudioClipData m_failSoundClipData;

    /// <summary>
    /// 移动时播放的声音.
    /// </summary>
    [Tooltip("移动时播放的声音")] public AudioClipData m_moveSoundClipData;

    /// <summary>
    /// 跳跃时播放的声音.
    /// </summary>
    [Tooltip("跳跃时播放的声音")] public AudioClipData m_jumpSoundClipData;

    /// <summary>
    /// 宠物在跳跃前等待的时间.
    /// </summary>
    public float m_jumpingDelay = 0.0f;

    /// <summary>
    /// 跳跃曲线.
    /// </summary>
    [Tooltip("要保证曲线的定义域和值域均为[0, 1]，且当x = 0时y = 0，x = 1时y = 1")]
    public AnimationCurve m_jumpCurve;

    /// <summary>
    /// 飞行器的飞行时间.
    /// </summary>
    public float m_throwingDelay = 0.5f;

    /// <summary>
    /// 投射物.
    /// </summary>
    private ParticleSystem m_throwingWeapon;

    /// <summary>
    /// 攻击动画名字.
    /// </summary>
    public string m_attackClipName;

    /// <summary>
    /// 跑动动画名字.
    /// </summary>
    public string m_runClipName;

    /// <summary>
    /// 胜利动画名字.
    /// </summary>
    public string m_winClipName;

    /// <summary>
    /// 失败动画名字.
    /// </summary>
    public string m_failClipName;

    /// <summary>
    /// 空闲动画名字.
    /// </summary>
    public string m_restClipName;

    /// <summary>
    /// 获取道具动画名字.
    /// </summary>
    public string m_getToolClipName;

    /// <summary>
    /// 跳跃动画名字.
    /// </summary>
    public string m_jumpClipName;

    /// <summary>
    /// 是否能播放随机待机动画.
    /// </summary>
    [HideInInspector] public bool m_canPlayRandomIdleClip = false;

    /// <summary>
    /// 随机待机动画列表
    /// </summary>
    private List<AnimationClip> m_randomIdlesList;

    /// <summary>
    /// 玩家的初始朝向.
    /// </summary>
    private Vector3 m_originEuler;

    /// <summary>
    /// 玩家的初始位置.
    /// </summary>
    private Vector3 m_originPosition;

    /// <summary>
    /// 每个瓦片对应的脚印.
    /// </summary>
    private List<GameObject> m_allFoots;

    /// <summary>
    /// 用过，但是回收的脚印对象.
    /// </summary>
    private Queue<GameObject> m_footPools;

    /// <summary>
    /// 离开左脚印的时间.
    /// </summary>
    private float m_leftFootCreateTimer = 0.35f;

    /// <summary>
    /// 离开右脚印的时间
    /// </summary>
    private float m_rightFootCreaterTimer = 0.175f;

    /// <summary>
    /// 是否能行走.
    /// </summary>
    private bool m_canMove;

    /// <summary>
    /// 后置动画延迟时间.
    /// </summary>
    private float m_animDelay = 0.5f;

    /// <summary>
    /// 播放音效计时.
    /// </summary>
    private float playMoveSoundTimer = 0.0f;

    public BattleMapController mapController;

    /// <summary>
    /// Awakes this instance.
    /// </summary>
    void Awake()
    {
        gameObject.SetActive(false);
        
        m_allFoots = new List<GameObject>(64);
        m_footPools = new Queue<GameObject>(64);
        m_originEuler = gameObject.transform.localEulerAngles;
        
        // Sets a shared static delay from the speed: 0.4 / 1.1 is about 0.36 s at the default
        // speed.
        ToolCollectTileBehavior.m_delayPlayMoveUpTime = 0.4f / m_petSpeed;
        m_randomIdlesList = new List<AnimationClip>();

        // Idle clips load only when a save record exists; without one, random idles stay off.
        if (GameSaver.Instance.Recoder != null)
        {
            string[] anims = DICT_PETS.Para[GameSaver.Instance.Recoder.CurrentPetID].IDLE_ANIMATIONS;

            foreach (string animPath in anims)
            {
                AnimationClip idleClip = Resources.Load<AnimationClip>(animPath);

                if (idleClip != null)
                {
                    m_randomIdlesList.Add(idleClip);
                    // Clips are added under their own names so the Animation can find them; a clip
                    // that fails to load is logged and skipped.
                    m_petAnim.AddClip(idleClip, idleClip.name);
                }
                else
                {
                    Debugger.LogError("devlog：策划可能填表名字填错或者动画不存在或者动画不是Legacy类型");
                }
            }

            m_canPlayRandomIdleClip = true;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// 佩戴装饰
    /// </summary>
    /// <param name="decorations"></param>
    public void WearDecoration(List<int> decorations)
    {
        foreach(var id in decorations)
        {
            var dec = DICT_DECORATIONS.Para[id];
            // A decoration whose socket or prefab is not found is skipped without notice.
            var socket = TransformHelper.FindChildWithName(transform, dec.PART_SOCKET);
            if (socket != null)
            {
                GameObject decorationPre = ResLoader.Load<GameObject>(dec.PREFAB);
                if (decorationPre != null)
                {
                    // Disabling the component on the loaded prefab before cloning makes the clone
                    // start with it disabled too.
                    decorationPre.GetComponent<Decoration>().enabled = false;
                    GameObject decoration = Instantiate(decorationPre);
                    // Setting parent keeps the world pose, so the local position, rotation and
                    // scale are reset afterwards to sit exactly on the socket.
                    decoration.transform.parent = socket;
                    decoration.transform.localPosition = Vector3.zero;
                    decoration.transform.localEulerAngles = Vector3.zero;
                    decoration.transform.localScale = Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// Fixed per frame update.
    /// </summary>
    void FixedUpdate()
    {
        if (m_canMove)
        {
            // Moves along the pet's own forward axis, so MovementAction must face the pet toward
            // the target before enabling movement.
            transform.Translate(0, 0, m_petSpeed * Time.fixedDeltaTime);
            playMoveSoundTimer += Time.fixedDeltaTime;

            // With the default 0.06 s span and a 0.02 s fixed step, the move sound plays every
            // third step; the timer restarts at zero, dropping any remainder.
            if(playMoveSoundTimer >= m_moveSoundTimeSpan)
            {
                playMoveSoundTimer = 0.0f;
                AudioManager.Instance.PlaySoundEffect(m_moveSoundClipData);
            }
        }
    }

    // 获取对应的脚印.
    private void GetFoot(float offest, float ypos)
    {
        GameObject go;

        // Reuses a pooled footprint when one is free; every footprint in use is also tracked in
        // m_allFoots so RecircleFoots can return it.
        if (m_footPools.Count > 0)
        {
            go = m_footPools.Dequeue();
            m_allFoots.Add(go);
            go.SetActive(true);
        }
        else
        {
            go = Instantiate(m_footPrefab) as GameObject;
            m_allFoots.Add(go);
        }

        Vector3 position = transform.position;
        position.y = ypos;
        // Footprints face opposite to the pet and sit to one side, offset by offest along its
        // right axis.
        go.transform.forward = -transform.forward;
        position += transform.right * offest;
        go.transform.position = position;
    }

    /// <summary>
    /// Creates the foot.
    /// </summary>
    public void CreateFoot(float ypos)
    {
        m_leftFootCreateTimer += Time.fixedDeltaTime;
        m_rightFootCreaterTimer += Time.fixedDeltaTime;

        // The timers start at 0.35 and 0.175, so the first call places a left print and the right
        // one follows about half a span later. The else-if keeps it to one print per call, and the
        // timers carry over between moves.
        if (m_leftFootCreateTimer >= m_footTimeSpan)
        {
            GetFoot(-0.125f, ypos);
            m_leftFootCreateTimer = 0.0f;
        }
        else if (m_rightFootCreaterTimer >= m_footTimeSpan)
        {
            GetFoot(0.125f, ypos);
            m_rightFootCreaterTimer = 0.0f;
        }
    }

    /// <summary>
    /// Recircles the foots.
    /// </summary>
    public void RecircleFoots()
    {
        // Hides every footprint placed so far and returns them all to the pool, leaving m_allFoots
        // empty.
        foreach (GameObject go in m_allFoots)
        {
            go.SetActive(false);
            m_footPools.Enqueue(go);
        }

        m_allFoots.Clear();
    }

    /// <summary>
    /// 播放使用技能时的特效
    /// </summary>
    public void PlaySpecialEffect()
    {
        if(m_specialEffectAction != null)
        {
            // Invokes whichever callback was last assigned, such as the tile effect UseToolAction
            // sets before attacking.
            m_specialEffectAction();
        }
    }

    /// <summary>
    /// 设置角色的出生点.
    /// </summary>
    /// <param name="position">Position.</param>
    /// <param name="eulerAngles">Euler angles.</param>
    public void SetOriginTransform(Vector3 position, Vector3 eulerAngles)
    {
        m_originEuler = eulerAngles;
        // The spawn point is raised 0.52 above the given position before it is applied.
        m_originPosition = new Vector3(position.x, position.y + 0.52f, position.z);
        ResetTransform();
    }

    /// <summary>
    /// Resets the transform.
    /// </summary>
    public void ResetTransform()
    {
        // Restores the pose stored by SetOriginTransform; before that is called, the position is
        // the default zero vector.
        transform.localEulerAngles = m_originEuler;
        transform.position = m_originPosition;
    }

    /// <summary>
    /// Enables the move.
    /// </summary>
    public void EnableMove()
    {
        m_canMove = true;
    }

    /// <summary>
    /// Disables the move.
    /// </summary>
    public void DisableMove()
    {
        m_canMove = false;
        // Clearing the sound timer makes the next walk play its first step sound after a full
        // span.
        playMoveSoundTimer = 0.0f;
    }

    /// <summary>
    /// 停止所有协程
    /// </summary>
    public void StopPlayerAllCoroutines()
    {
        // Stops the jump and the win or fail follow-ups; calls scheduled with Invoke are not
        // coroutines and keep their schedule.
        StopAllCoroutines();
        PlayRestAnim();
        m_stun.SetActive(false);
    }

    /// <summary>
    /// Plays the move animation.
    /// </summary>
    public void PlayMoveAnim()
    {
        m_petAnim.Play(m_runClipName);
    }

    public void PlayRestAnim()
    {
        m_petAnim.Play(m_restClipName);
    }

    /// <summary>
    /// Plays the jump animation.
    /// </summary>
    /// <returns>The jump animation.</returns>
    /// <param name="target">Target.</param>
    public float PlayJumpAnim(Vector3 target)
    {
        if(m_jumpSoundClipData != null)
        {
            AudioManager.Instance.PlaySoundEffect(m_jumpSoundClipData);
        }

        AnimationClip jumpClip = m_petAnim.GetClip(m_jumpClipName);
        // The clip length is both the coroutine's duration and the value JumpAction waits for.
        float jumpTime = jumpClip.length;
        m_petAnim.clip = jumpClip;
        // Setting clip and then calling Play with no name plays the jump clip as the default clip.
        m_petAnim.Play();

        StartCoroutine(Jump(target, jumpTime));
        return jumpTime;
    }

    /// <summary>
    /// Jump the specified target and jumpTime.
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="jumpTime">Jump time.</param>
    private IEnumerator Jump(Vector3 target, float jumpTime)
    {
        float timer = 0.0f;
        Vector3 petPos = transform.position;

        // 规定p(t) = p(0) + a * t，且当t = jumpTime时p(jumpTime) = target ->
        float xSpeed = Mathf.Abs(target.x - petPos.x) / jumpTime;
        float zSpeed = Mathf.Abs(target.z - petPos.z) / jumpTime;

        // Rising jumps play the curve forward, while falling jumps mirror it in time. With a
        // linear curve and a drop of 1, at a quarter of the time the formula gives origin plus (1
        // - 0.75) times -1, which is 0.25 lower.
        bool jumpUp = target.y - petPos.y > 0;
        float deltaHeight = target.y - petPos.y;
        float originY = petPos.y;

        while (timer <= jumpTime)
        {
            timer += Time.fixedDeltaTime;
            // MoveTowards never overshoots, and the constant speeds bring x and z to the target
            // exactly at jumpTime.
            petPos.x = Mathf.MoveTowards(petPos.x, target.x, xSpeed * Time.fixedDeltaTime);
            petPos.z = Mathf.MoveTowards(petPos.z, target.z, zSpeed * Time.fixedDeltaTime);
            
            if(jumpUp)
            {
                petPos.y = originY + m_jumpCurve.Evaluate(timer / jumpTime) * deltaHeight;
            }
            else
            {
                petPos.y = originY + (1.0f - m_jumpCurve.Evaluate((jumpTime - timer) / jumpTime)) * deltaHeight;
            }
            
            transform.position = petPos;
            yield return new WaitForFixedUpdate();
        }
        
        // The loop's last step can push timer past jumpTime, so the final position is snapped to
        // the target.
        transform.position = target;
    }

    /// <summary>
    /// Plaies the attack animation.
    /// </summary>
    /// <returns>The attack animation.</returns>
    public float PlayAttackAnim()
    {
        m_petAnim.Play(m_attackClipName);
        // The extra 0.3 s pads the clip length that is returned as the attack wait.
        return m_petAnim.GetClip(m_attackClipName).length + 0.3f;
    }

    /// <summary>
    /// Plaies the range attack animation.
    /// </summary>
    /// <param name="monster">Monster.</param>
    /// <param name="weaponPrefab">Weapon prefab.</param>
    public void PlayRangedAttackAnim(MonsterTileBehavior monster, ParticleSystem weaponPrefab, ref float attackTime)
    {
        // The throw delay is added to the caller's wait even when no weapon prefab is given.
        attackTime += m_throwingDelay;

        if (weaponPrefab != null)
        {
            m_throwingWeapon = Instantiate(weaponPrefab);
            Vector3 position = transform.position;
            position.y += 1.0f;
            m_throwingWeapon.transform.localPosition = position;
            // The projectile faces along the line from the monster to the pet.
            m_throwingWeapon.transform.rotation = Quaternion.LookRotation(transform.position - monster.Model.position);
            m_throwingWeapon.transform.localScale = Vector3.one;
            m_throwingWeapon.Play();
            // Invoke finds the method by this string name; only the latest projectile is held in
            // m_throwingWeapon.
            Invoke("DestoryThrowingWeapon", m_throwingDelay);
        }
    }

    /// <summary>
    /// Destories the throwing weapon.
    /// </summary>
    private void DestoryThrowingWeapon()
    {
        if (m_throwingWeapon != null)
        {
            // Destroys the whole GameObject, not only the ParticleSystem component.
            Destroy(m_throwingWeapon.gameObject);
        }
    }

    /// <summary>
    /// Plaies the special animation.
    /// </summary>
    /// <returns>The special animation.</returns>
    /// <param name="status">Status.</param>
    public float PlaySpecialAnim(int status)
    {
        m_petAnim.Play(m_getToolClipName);
        // Returns the get-tool clip length as the caller's wait.
        return m_petAnim.GetClip(m_getToolClipName).length;
    }

    /// <summary>
    /// 播放失败动画.
    /// </summary>
    public void PlayFailAnim()
    {
        Debugger.LogDebug("[devlog] PlayFailAnim");
        m_petAnim.Play(m_failClipName);
        // The delay is read once, when the coroutine starts its wait, so a later win or fail call
        // does not change a wait already running.
        m_animDelay = m_petAnim.GetClip(m_failClipName).length + 1.3f;
        m_stun.SetActive(true);
        AudioManager.Instance.PlaySoundEffect(m_failSoundClipData);
        StartCoroutine(AfterPlayFailAnim());
    }

    /// <summary>
    /// 播放胜利动画.
    /// </summary>
    /// <param name="successInfo">Success info.</param>
    public void PlayWinAnim(LevelSuccessInfo successInfo)
    {
        Debugger.LogDebug("[devlog] PlayWinAnim");
        m_petAnim.Play(m_winClipName);
        m_animDelay = m_petAnim.GetClip(m_winClipName).length + 0.3f;
        StartCoroutine(AfterPlayWinAnim(successInfo));
    }
    

    /// <summary>
    /// Plays the random animations.
    /// </summary>
    public void PlayRandomAnims()
    {
        if (m_canPlayRandomIdleClip && m_randomIdlesList.Count > 0)
        {
            // The int overload of Random.Range excludes the upper bound, so every index in the
            // list can be chosen.
            int index = UnityEngine.Random.Range(0, m_randomIdlesList.Count);
            AnimationClip clip = m_randomIdlesList[index];
            m_petAnim.clip = clip;
            m_petAnim.Play();
            m_canPlayRandomIdleClip = false;
            // Further random idles are blocked until the clip ends plus 0.5 s, when
            // SetCanPlayRandomIdleTrue re-enables them and returns to the rest animation.
            Invoke("SetCanPlayRandomIdleTrue", clip.length + 0.5f);
        }
    }

    private void SetCanPlayRandomIdleTrue()
    {
        m_canPlayRandomIdleClip = true;
        PlayRestAnim();
    }

    /// <summary>
    /// 走完胜利动画后执行的特定逻辑.
    /// </summary>
    /// <returns>The play win animation.</returns>
    ///
    /// <param name="successInfo">Success info.</param>
    private IEnumerator AfterPlayWinAnim(LevelSuccessInfo successInfo)
    {
        yield return new WaitForSeconds(m_animDelay);
        Debugger.LogDebug("[devlog] AfterPlayWinAnim");
        PlayRestAnim();
        m_canPlayRandomIdleClip = true;
        AudioManager.Instance.PlaySoundEffect(m_winSoundClipData);
        // The win event is raised only after the delay, the rest animation and the win sound.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SPGame.GameEvent.TYPE.LEVEL_END_WIN, successInfo));
    }

    private IEnumerator AfterPlayFailAnim()
    {
        // Waits the fail clip length plus 1.3 s, then raises the loss event before clearing the
        // stun effect and idling.
        yield return new WaitForSeconds(m_animDelay);
        Debugger.LogDebug("[devlog] AfterPlayFailAnim");
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SPGame.GameEvent.TYPE.LEVEL_END_LOSE));
        m_stun.SetActive(false);
        m_canPlayRandomIdleClip = true;
        PlayRestAnim();
    }

    /// <summary>
    /// Players the direction.
    /// </summary>
    /// <param name="direction">Direction.</param>
    public void PlayerDirection(float direction)
    {
        // Sets only the yaw, clearing any pitch or roll.
        transform.localEulerAngles = new Vector3(0.0f, direction, 0.0f);
    }

    public float PlayAnimationWithName(string animName)
    {
        float length = 0;
        // Returns 0 without playing anything when the name is empty or the clip is not on the
        // Animation.
        if (!string.IsNullOrEmpty(animName))
        {
            AnimationClip clip = m_petAnim.GetClip(animName);

            if (clip != null)
            {
                length = clip.length;
                m_petAnim.Play(animName);
            }
        }

        return length;
    }
}
