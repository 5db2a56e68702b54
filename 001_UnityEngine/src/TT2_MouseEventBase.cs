using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#if UNITY_EDITOR
#endif

public abstract class TT2_MouseEventBase : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
                                           , IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    //------------override
    protected bool m_isDrag = false;
    
    //----------base-----------
    private enum EUILongPressButtonState { None,Down,Press,PressUp }
    private EUILongPressButtonState m_mouseState;
    private float m_pressTime;       
    
    private RectTransform m_pressUIObj = null;
    private UnityEngine.UI.Slider m_slider = null;
    [HideInInspector]
    public UnityEvent m_onPress;

    //---------override start----------
    protected virtual void Awake()
    {
        Awake_Inherit();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_isDrag == true || m_mouseState == EUILongPressButtonState.PressUp)
            return;
        
#if UNITY_EDITOR
        if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
            return;
        
#else
        if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
             return;
#endif
        
        if (m_pressTime < PressMaxTime)
        {
            m_pressTime = 0;
            OnPointerClick_Inherit(eventData);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        this.m_mouseState = EUILongPressButtonState.None;
        DestroyPressUI();

#if UNITY_EDITOR
        if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
             return;

#else
         if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
             return;
#endif
        m_isDrag = true;
        OnBeginDrag_Inherit(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
         this.m_mouseState = EUILongPressButtonState.None;
   
 #if UNITY_EDITOR
        if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
        {
            if (m_isDrag)
                OnAbortDrag_Inherit(eventData);
              return;   
        }

#else
             if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
             {
                 if (m_isDrag)
                     OnAbortDrag_Inherit(eventData);
               return;
             }
             
#endif            
          m_isDrag = true;
          OnDrag_Inherit(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        this.m_mouseState = EUILongPressButtonState.None;
        
 #if UNITY_EDITOR
        if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
        {
            m_isDrag = false;
            return;
        }

#else
           if (Input.touchCount != 1 || !MouseEvent_.CanControlMouse)
           {
               m_isDrag = false;
               return;
           }
             
#endif
       if (m_isDrag)
           OnEndDrag_Inherit(eventData);

       m_isDrag = false;
    }

    //-------------override inherit----------
    protected virtual void Awake_Inherit()
    {
        
    }
    
    protected virtual void OnPointerClick_Inherit(PointerEventData eventData)
    {
        
    }

    protected virtual void OnBeginDrag_Inherit(PointerEventData eventData)
    {
        
    }

    protected virtual void OnDrag_Inherit(PointerEventData eventData)
    {
       
    }

    protected virtual void OnEndDrag_Inherit(PointerEventData eventData)
    {
       
    }
    
    protected virtual void OnAbortDrag_Inherit(PointerEventData eventData)
    {
    
    }
    
    //------------- inherit----------

    protected virtual float PressMaxTime{ get { return 1.0f;} }

    protected virtual bool ShowPressUI { get { return false; } }

    private void Update()
    {
        var state = this.m_mouseState;
        switch (state)
        {
            case EUILongPressButtonState.Down:
            {
                this.m_pressTime += Time.deltaTime;
                if (m_pressTime >= 0.1f && ShowPressUI)
                {
                    CreatePressUI();
                    if (m_pressUIObj)
                    {
                        m_pressUIObj.position = TT2ControlCenter.Instance.TransformMouseTo2D();
                    }

                    if (m_slider != null)
                    {
                       m_slider.value = m_pressTime / PressMaxTime;
                    }
                }

                if (this.m_pressTime >= PressMaxTime)
                {
                    DestroyPressUI();
                    this.m_pressTime = 0;

                    m_onPress.Invoke();
                    this.m_mouseState = EUILongPressButtonState.Press;
                }
            }
                break;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        this.m_mouseState = EUILongPressButtonState.Down;
        this.m_pressTime = 0;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        DestroyPressUI();
       
        if (this.m_mouseState == EUILongPressButtonState.Press)
        {
            this.m_mouseState = EUILongPressButtonState.PressUp;
        }
        else
        {
            this.m_mouseState = EUILongPressButtonState.None;
        }
    }

    public void CreatePressUI()
    {
        if (m_pressUIObj == null)
        {
            GameObject obj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Long_Press);
            if (obj != null)
            {
                TT2Helper.SetGameObjectActive(obj, true);
                obj.transform.SetParent(TT2ControlCenter.Instance.m_follow3DUI.m_parent);
                m_pressUIObj = obj.GetComponent<RectTransform>();
                m_slider = obj.GetComponentInChildren<Slider>();
            }
        }
    }

    public void DestroyPressUI()
    {
        if (m_pressUIObj != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_pressUIObj.gameObject);
            m_pressUIObj = null;
        }
    }
}
