/*
 * Displays the combo counter. UpdateCombo shows the "xN" label with show and flash tweens, or
 * hides the widget when the count is below one. From the second combo on, it also adds shake and
 * label-scale tweens. UpdateComboLeftTime fills a slider with the fraction of combo time left. The
 * shake sprite replaces the normal sprite during a shake and is swapped back when the first shake
 * tween finishes or the combo hides.
 */
using UnityEngine;

public class UICombo : UIBase 
{
    public AudioClip m_combo_audio;//音效
    public DaldanexLabel m_comboCount;//combo数量
    public UISlider m_slider;//有效计时
    public UISprite m_flashEffect;
    public UISprite m_combo_normal;
    public UISprite m_combo_shake;
    public TweenPosition m_showTween; //显示动画
    private UITweener[] m_countLabelTweens;//label动画
    private UITweener[] m_shakeTween;//震动效果
    private UITweener[] m_flashTween;//闪光效果
    private Vector3 m_greenColor;
    private Vector3 m_redColor;

    /// <summary>
    /// Each effect's tween components are cached once here, and ShowCombo and its helpers replay
    /// these arrays.
    /// </summary>
    protected override void OnAwaked()
    {
        m_greenColor = new Vector3(Color.green.r, Color.green.b, Color.green.g);
        m_redColor = new Vector3(Color.red.r, Color.red.b, Color.red.g);
        m_showTween.ResetToBeginning();
        m_flashTween = m_flashEffect.GetComponents<UITweener>();
        m_countLabelTweens = m_comboCount.GetComponents<UITweener>();
        m_shakeTween = m_combo_shake.GetComponents<UITweener>();

        // EventDelegate.Set replaces any delegates already on that tween's onFinished, and only
        // this first shake tween restores the normal sprite.
        if (m_shakeTween != null)
         EventDelegate.Set( m_shakeTween[0].onFinished, OnShakeComboFinished);
    }

	public void UpdateCombo(int Combo)
    {
        // A count of 1 shows the combo without shaking, 2 and above also shakes, and 0 or less
        // hides it.
        if (Combo >= 1)
            ShowCombo(Combo);
        else HideCombo();
    }

    public void UpdateComboLeftTime(float totalTime, float m_curTime)
    {
        // The slider shows the fraction of time left: a total of 5 with a current time of 2 gives
        // 0.6. totalTime must be nonzero for this to be a finite value.
        float temp = (totalTime - m_curTime) / totalTime;
        m_slider.value = temp;
        Vector3.MoveTowards(m_greenColor, m_redColor, temp);
    }

    void ShowCombo(int combo)
    {
        // The show tween plays forward on every update, while the flash tweens restart from the
        // beginning each time.
        m_comboCount.Text = string.Format("x{0}",combo);
        m_showTween.PlayForward();
        foreach (var tw in m_flashTween)
        {
            tw.ResetToBeginning();
            tw.PlayForward();
        }
        if (combo > 1)
        {
            ShakeCombo();
            ScaleComboLabel();
        }
        // A sound plays only when a clip is assigned.
        if (m_combo_audio != null)
        {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_combo_audio);
        }
    }

    void ScaleComboLabel()
    {
        foreach (var tw in m_countLabelTweens)
        {
            tw.ResetToBeginning();
            tw.PlayForward();
        }
    }

    void ShakeCombo()
    {
        m_combo_shake.gameObject.SetActive(true);
        m_combo_normal.gameObject.SetActive(false);

        foreach(var tw in m_shakeTween)
        {
            tw.ResetToBeginning();
            tw.PlayForward();
        }
    }

    void HideCombo()//退出到主页才执行的 不用考虑下一次
    {
        // The show tween is reversed, and the normal sprite is forced back at once instead of
        // waiting for the shake to finish.
        m_showTween.PlayReverse();
        OnShakeComboFinished();
    }

    void OnShakeComboFinished()
    {
        m_combo_normal.gameObject.SetActive(true);
        m_combo_shake.gameObject.SetActive(false);
    }
}
