/*
 * Plays its AudioClipData through the AudioManager singleton when the chosen Trigger fires. Clicks
 * arrive through IPointerClickHandler, enable and disable through Unity's callbacks, and Play
 * serves manual (Custom) use. Click, hover and press sounds are gated by canPlay, and hover and
 * press share one flag that suppresses repeated states.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 点击声音
/// </summary>
public class AudioSourceClick : MonoBehaviour, IPointerClickHandler {

    public AudioClipData audioClip;
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        Custom,
        OnEnable,
        OnDisable,
    }
    public Trigger trigger = Trigger.OnClick;

    float volume { get { return UnitySingleton<AudioManager>.Instance.VolumeRatio; } }
    /// <summary>
    /// Tracks the hover state under OnMouseOver and the pressed state under OnPress; only one of
    /// those triggers is active at a time.
    /// </summary>
    bool mIsOver = false;


    bool canPlay
    {
        get
        {
            // Returns false while this component is disabled. When a DaldanexButton sits on the
            // same object, it also requires that button's m_button to be active and enabled.
            if (!enabled) return false;

            var button = GetComponent<DaldanexButton>();
            return button == null || button.m_button.isActiveAndEnabled;
        }
    }

    void OnEnable()
    {
        // Plays without the canPlay check; on disable that check would always fail, because
        // enabled is already false.
        if (trigger == Trigger.OnEnable)
        {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(audioClip);
        }
    }

    void OnDisable()
    {
        if (trigger == Trigger.OnDisable)
        {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(audioClip);
        }
    }

    void OnHover(bool isOver)
    {
        if (trigger == Trigger.OnMouseOver)
        {
            // Only the OnMouseOver trigger ignores a repeat of the same state; OnMouseOut plays on
            // every false call.
            if (mIsOver == isOver) return;
            mIsOver = isOver;
        }

        if (canPlay)
        {
            if (isOver && trigger == Trigger.OnMouseOver ||
                !isOver && trigger == Trigger.OnMouseOut)
            {
                UnitySingleton<AudioManager>.Instance.PlaySoundEffect(audioClip);
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (trigger == Trigger.OnPress)
        {
            // The OnPress trigger ignores a repeated pressed state; OnRelease plays on every
            // release call.
            if (mIsOver == isPressed) return;
            mIsOver = isPressed;
        }

        if (canPlay)
        {
            if (isPressed && trigger == Trigger.OnPress ||
                !isPressed && trigger == Trigger.OnRelease)
            {
                UnitySingleton<AudioManager>.Instance.PlaySoundEffect(audioClip);
            }
        }
    }

    void OnSelect(bool isSelected) { }

    public void Play()
    {
        // Plays regardless of trigger and canPlay.
        UnitySingleton<AudioManager>.Instance.PlaySoundEffect(audioClip);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (canPlay)
        {
            if (trigger == Trigger.OnClick)
            {
                UnitySingleton<AudioManager>.Instance.PlaySoundEffect(audioClip);
            }
        }
    }

}
