/// <summary>
/// 宠物 挂载悬浮球
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

/// <summary>
/// Places one pet model per exchange-shop entry in a row and slides m_Stages along x to follow the
/// selected pet. One-finger touches either spin the touched pet through m_rotater or swipe to the
/// next or previous pet. Game events refresh the shown pet's shader, decorations and details.
/// </summary>
public class PetsExhibition : MonoBehaviour
{
    public Camera m_petCamera;
    public Transform m_Stages;
    public Transform m_petsPosition;
    public PetRotater m_rotater;
    /// <summary>
    /// Local x spacing between pets; each later pet is placed further toward negative x.
    /// </summary>
    public float m_petInterval;
    public float m_speed;
    /// <summary>
    /// Smallest absolute horizontal delta in one moved frame that counts as a swipe to switch pets.
    /// </summary>
    public float m_touchSpeed;
    public float m_petEuler;
    public float m_nextAnimInterval;         // 切换宠物时 切换动画的间隔
    /// <summary>
    /// Added to the current pet's world x to get the stage's target x.
    /// </summary>
    public float m_stageOffset;

    /// <summary>
    /// Set when a swipe changes the index and cleared once m_Stages reaches its target; touch input
    /// is ignored while it is true.
    /// </summary>
    [HideInInspector] public bool m_isMoving;       // 宠物的平移状态
    private List<ExchangePetItem> m_petItems;       // 所有的宠物列表
    private ExchangePetItem m_curPet;               // 当前的宠物
    public ExchangePetItem CurrentPet { get { return m_curPet; } }
    private int m_curIndex;                         // 当前宠物的下标
    private int m_lastIndex;                        // 上一次宠物的下标

    /// <summary>
    /// 宠物特殊动画
    /// </summary>
    private bool m_playingSpecialAnim;              // 是否在播放特殊动画中
    private Vector3 m_targetPosition;
    private Vector3 m_originPosition;
    /// <summary>
    /// 0 moves to the next index and 1 to the previous one; it also picks the 90 or -90 facing used
    /// while moving.
    /// </summary>
    private int m_moveDirection;
    private float m_specialAnimTime;                // 特殊动画播放时长
    private float m_playingTime;                    // 播放的时长

    /// <summary>
    /// 触摸屏幕旋转宠物
    /// </summary>
    private bool m_drag;                            // 是否旋转中
    private Vector3 m_touchPosition;                // 触摸屏幕左右滑动
    private float m_dx;
    /// <summary>
    /// Read only at touch start and kept for the whole gesture, so a swipe that begins on UI never
    /// switches pets.
    /// </summary>
    private bool m_isOnUI;                          // 是否触摸UI上

    private void Awake()
    {
        m_originPosition = m_Stages.position;
        // The target stays at the origin until InitPets aligns it with the current pet.
        m_targetPosition = m_originPosition;
        AddSystemEvents();
    }

    void Update()
    {
        m_dx = 0;
        if (m_isMoving)
        {
            PlayPetMovingAnimation();
        }
        else
        {
            if(m_playingSpecialAnim)
            {
                m_playingTime += Time.deltaTime;
                // Once the special clip's returned duration has elapsed, the pet goes back to its
                // rest animation.
                if (m_playingTime >= m_specialAnimTime)
                {
                    PlayerController pc = m_curPet.PetController;
                    Debugger.LogWarning("[jdoe] PlayRestAnin");

                    pc.PlayRestAnim();
                    m_specialAnimTime = 0;
                    m_playingTime = 0;
                    m_playingSpecialAnim = false;
                }
            }

            // 点击 拖拽旋转宠物
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);

                // touch.phase 表示从屏幕“颤动”、“滚动”和“触摸”事件中得到的对象，我们用它来判断用户操作
                if (touch.phase == TouchPhase.Began)    // 在屏幕的任意位置进行触摸（点击）  开始的时候 判断是否点在人物身上
                {
                    Debugger.LogDebug("[jdoe] TouchPhase.Began   点击瞬间");
                    m_isOnUI = UICamera.isOverUI;
                    m_touchPosition = touch.position;

                    // A drag only starts when the raycast hits the current pet itself; otherwise
                    // the gesture becomes a possible swipe.
                    if (IsTouchingPet(m_touchPosition))     // 点在宠物 才能转
                    {
                        m_rotater.OnPetModelRotateStart();
                        m_drag = true;
                    }
                }
                if (touch.phase == TouchPhase.Moved)  //在屏幕的任意位置进行拖动
                {
                    m_dx = Input.GetAxis("Mouse X");

                    if (m_drag)                 // 转宠物
                    {
                        m_rotater.OnPetModelRotate(m_dx);
                    }
                    else if (!m_isOnUI)          // 列表切换宠物
                    {
                        if (Mathf.Abs(m_dx) >= m_touchSpeed)
                        {
                            // Example: m_dx = -0.8 with m_touchSpeed 0.5 gives direction 0, so the
                            // index goes, say, from 2 to 3, toward the pet placed further at
                            // negative x.
                            int direction = m_dx <= 0 ? 0 : 1;
                            // After a real switch m_isMoving is true, so later moved frames of the
                            // same swipe are skipped until the stage arrives.
                            SwitchCurrentPet(direction);
                        }
                    }
                }

                if (touch.phase == TouchPhase.Ended)     // 抬起时
                {
                    // Only a drag that started on the pet is ended here; whether it keeps spinning
                    // is decided by the rotater.
                    if (m_drag)
                    {
                        m_drag = false;
                        m_rotater.OnPetModelRotateEnd();
                    }
                }
            }
        }

        // Runs every frame, so the stage follows the current pet both while moving and at rest.
        MoveCameraToTargetPet();
    }

    void OnDestroy()
    {
        DetachSystemEvents();
    }

    private void AddSystemEvents()
    {
        // The same handlers are detached in OnDestroy.
        GameSystem.EventMgr.AddListener(SysEvent.PET_INFO_CHANGE, ShowPetInfo);
        GameSystem.EventMgr.AddListener(SysEvent.PET_CHANGE_DECORATION, CurPetChangeDecoration);
        GameSystem.EventMgr.AddListener(SysEvent.DECORATION_BUY, BuyDecoration);
        GameSystem.EventMgr.AddListener(SysEvent.PET_BUY_NEW, BuyNewPet);
    }

    private void DetachSystemEvents()
    {
        GameSystem.EventMgr.DetachListener(SysEvent.PET_INFO_CHANGE, ShowPetInfo);
        GameSystem.EventMgr.DetachListener(SysEvent.PET_CHANGE_DECORATION, CurPetChangeDecoration);
        GameSystem.EventMgr.DetachListener(SysEvent.DECORATION_BUY, BuyDecoration);
        GameSystem.EventMgr.DetachListener(SysEvent.PET_BUY_NEW, BuyNewPet);
    }

    // 购买挂件成功
    private bool BuyDecoration(IEvent evt = null)
    {
        m_curPet.BuyNewDecoration();
        return false;
    }

    // 当前宠物使用了新挂件
    private bool CurPetChangeDecoration(IEvent evt)
    {
        // The first event parameter is the decoration ID, as sent by a clicked decoration icon.
        int newDecoration = (int)evt.GetParam1();
        m_curPet.ChangeDecoration(newDecoration);
        return false;
    }

    // 点击确认兑换宠物之后
    private bool ShowPetInfo(IEvent evt)
    {
        // Re-showing fires PET_EXCHANGE_CHANGE again, so the details are refreshed before the pet
        // turns to face front and plays its special clip.
        ShowPet(m_curIndex);
        m_curPet.PetController.PlayerDirection(m_petEuler);
        PlayPetSpecialAnimation();
        return false;
    }
    
    /// <summary>
    /// 展示宠物数据
    /// </summary>
    /// <param name="shopData"></param>
    public void InitPets(List<EXCHANGE_SHOP_DATA> shopData)
    {
        m_petItems = new List<ExchangePetItem>();
        Vector3 pos = Vector3.zero;
        for (int i = 0; i < shopData.Count; i++)
        {
            // XPets 宠物数据
            var item = DICT_PETS.Para[shopData[i].REWARD];

            GameObject prefab = ResLoader.Load<GameObject>(item.PREFAB);// 加载
            GameObject obj = Instantiate(prefab);
            obj.layer = 11;
            obj.transform.parent = m_petsPosition;
            obj.transform.localPosition = pos;
            obj.transform.localEulerAngles = Vector3.zero;
            // Reparenting through transform.parent keeps the world scale, so the prefab's own
            // local scale is restored afterwards.
            obj.transform.localScale = prefab.transform.localScale;

            var pet = obj.AddComponent<ExchangePetItem>();
            pet.InitExchangePetItem(shopData[i], item, prefab);               // EXCHANGE_SHOP
            pet.PetController.PlayerDirection(m_petEuler);
            m_petItems.Add(pet);

            // Example: with an interval of 3 the pets sit at local x 0, -3, -6 and so on.
            pos.x -= m_petInterval;

            // If several entries match, the last one wins; if none matches, the index keeps its
            // earlier value.
            if (Singleton<GameSaver>.Instance.Recoder.CurrentPetID == shopData[i].REWARD)
                m_curIndex = i;

            // 将已经拥有的宠物资源重新加载
            if (Singleton<GameSaver>.Instance.Recoder.FindPet(pet.PetData.ID) != null)// 这个宠物也在宠物背包里
                pet.ResetPrefabShader();
            else
                pet.SetPetNotOwnedShader();
        }

        // The stage snaps straight to the current pet without moving; shopData must not be empty,
        // since ShowPet indexes the list.
        ShowPet(m_curIndex);
        m_targetPosition.x = m_curPet.transform.position.x + m_stageOffset;
        m_Stages.position = m_targetPosition;
    }

    /// <summary>
    /// 左右滑动展示宠物
    /// </summary>
    /// <param name="direction"></param>
    public void SwitchCurrentPet(int direction)
    {
        if (m_isMoving) return;

        m_lastIndex = m_curIndex;
        m_moveDirection = direction;
        switch (m_moveDirection)
        {
            case 0:         // 左滑
                m_curIndex++;
                // The index is clamped at either end. Then the index is unchanged, so no move
                // starts, but ShowPet still runs and fires its event.
                if (m_curIndex > m_petItems.Count - 1)
                    m_curIndex = m_petItems.Count - 1;
                break;
            case 1:         // 右滑
                m_curIndex--;
                if (m_curIndex < 0)
                    m_curIndex = 0;
                break;
        }

        if (m_lastIndex != m_curIndex && !m_isMoving)  m_isMoving = true;
        ShowPet(m_curIndex);
    }

    /// <summary>
    /// 展示宠物
    /// </summary>
    /// <param name="index"></param>
    private void ShowPet(int index)
    {
        m_curPet = m_petItems[index];
        m_rotater.SetCurrentPet(m_curPet);                  // 传入当前宠物给旋转器
        m_curPet.ResetDecorationInRecord();                 // 更新挂件(记录中的)
        m_curPet.PetController.PlayerDirection(m_petEuler);

        // State 0 is the first pet, 1 a middle one and 2 the last. Example with 5 pets: index 0
        // gives 0, 1 to 3 give 1, and 4 gives 2; a single pet gives 2.
        int state = 0;
        if (index < m_petItems.Count - 1 && index > 0 )
            state = 1;
        else if (index == m_petItems.Count - 1)
            state = 2;

        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.PET_EXCHANGE_CHANGE, m_curPet.ExchangeShopData, state)); // 宠物展示之后 填写宠物详情
    }

    /// <summary>
    /// 滑动位移
    /// </summary>
    bool MoveCameraToTargetPet()
    {
        // Recomputed each frame from the pet's current world position.
        m_targetPosition.x = m_curPet.transform.position.x + m_stageOffset;

        if (m_Stages.position != m_targetPosition)
        {
            // MoveTowards advances m_speed units per second and lands exactly on the target, so
            // the equality test can end the move.
            m_Stages.position = Vector3.MoveTowards(m_Stages.position, m_targetPosition, Time.deltaTime * m_speed);
            return false;
        }
        // Only on arriving after a switch does the pet turn front and play its special clip; the
        // flag is cleared below.
        if(m_isMoving)
        {
            // 到了目标位置之后
            var pc = m_curPet.PetController;// 由于是脚本中Instantiate出来的pet  它本身的脚本得不到执行  所以可以在此调用
            pc.PlayerDirection(m_petEuler);
            PlayPetSpecialAnimation();  // play special animation when player change
        }
        m_isMoving = false;

        return true;
    }

    /// <summary>
    /// 左右滑切换宠物时 播放移动动画
    /// </summary>
    private void PlayPetMovingAnimation()
    {
        // While moving, every pet faces sideways in the move direction and plays its move
        // animation, each frame.
        for (int i = 0; i < m_petItems.Count;i++)
        {
            PlayerController pet = m_petItems[i].PetController;
            
            if (pet == null) continue;
            switch (m_moveDirection)
            {
                case 0:  pet.PlayerDirection(90); break;
                case 1:  pet.PlayerDirection(-90);   break;
            }
            pet.PlayMoveAnim();
        }
    }

    /// <summary>
    /// 播放宠物的自定义动画
    /// </summary>
    private void PlayPetSpecialAnimation()
    {
        for (int i = 0; i < m_petItems.Count; i++)
        {
            PlayerController pet = m_petItems[i].PetController;
            if (pet == null) continue;
            if (i == m_curIndex)
            {
                m_playingSpecialAnim = true;
                // The clip call's return value is used as the duration that Update waits before
                // returning to rest.
                m_specialAnimTime = pet.PlayAnimationWithName(m_petItems[i].PetData.SPECIAL_ANIMATION);
                m_playingTime = 0.0f;
            }
            else
                pet.PlayRestAnim();
        }
    }

    // 在宠物商店中购买了宠物之后 通知展示的宠物模型也要改变shader
    private bool BuyNewPet(IEvent evt)
    {
        // Matched by pet ID; the shader is only reset if the bag now holds that pet.
        var exShopData = (EXCHANGE_SHOP_DATA)evt.GetParam1();
        var newPetData = DICT_PETS.Para[exShopData.REWARD];
        foreach (var pet in m_petItems)
        {
            if (pet.PetData.ID == newPetData.ID)
            {
                if (Singleton<GameSaver>.Instance.Recoder.FindPet(pet.PetData.ID) != null)// 这个宠物也在宠物背包里
                    pet.ResetPrefabShader();
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// 射线检测  判断是否点击了宠物  以此判断其能否被旋转
    /// </summary>
    /// <param name="m_touchingPosition"></param>
    /// <returns></returns>
    private bool IsTouchingPet(Vector3 m_touchingPosition)
    {
        Ray ray = m_petCamera.ScreenPointToRay(m_touchingPosition);
        RaycastHit hitInfo;
        LayerMask layermask = 1 << LayerMask.NameToLayer("Pet");
        // Rays go up to 600 units, on the Pet layer only.
        if (Physics.Raycast(ray, out hitInfo, 600, layermask))
        {
            // The collider's own transform must be the pet's root transform; a collider on a child
            // object would not match.
            if (hitInfo.collider.transform == m_curPet.transform)
            {
                return true;
            }
        }

        return false;
    }
}
