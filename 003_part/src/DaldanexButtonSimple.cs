using UnityEngine;

[RequireComponent(typeof(UIPlayAnimation))]
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(UIButton))]
[RequireComponent(typeof(UISprite))]
public class DaldanexButtonSimple : VeldaDexBase
{

    public UIButton m_button;

    public UIButton Button {
        get { return m_button; }
        set { m_button = value; }
    }

    protected virtual void Awake()
    {
        m_name = "DaldanexBase - ButtonSimple";
    }

    /// <summary>
    /// Overrides the button's tint colours at start, so colours set in the inspector are replaced.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();

        // Get Components
        m_button = (UIButton)GetNGUIComponent(NGUIType.UIButton);

        m_button.defaultColor = Color.white;
        // Integer channels divided by 255, for example 225/255 is about 0.88, because Color takes
        // 0..1 floats.
        m_button.hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 255f / 255f);
        m_button.pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 255f / 255f);
        m_button.disabledColor = Color.grey;
    }

    /// <summary>
    /// Tints the button in its normal state from now on.
    /// </summary>
    public void SetDefaultColor(Color color)
    {
        m_button.defaultColor = color;
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Update()
    {
    }


    /// <summary>Disable the specified object on the click event.</summary>
    public void OnClicked_Hide(GameObject go)
    {
        go.SetActive(false);
    }

    /// <summary>Enable the specified object on the click event.</summary>
    public void OnClicked_Show(GameObject go)
    {
        go.SetActive(true);
    }

    /// <summary>Toggle the state of the object on the click event.</summary>
    public void OnClicked_Toggle(GameObject go)
    {
        go.SetActive(!go.activeSelf);
    }
}
