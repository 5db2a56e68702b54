/*
 * Tip button whose sprite fill eases toward a target value every frame, with a light flashed
 * briefly when the target changes. A tweener played forward or in reverse hides and shows the
 * button.
 */
using UnityEngine;

public class UITipButton : MonoBehaviour {

    public UISprite m_fullSpirte;
    public float m_lightShineTime = 0.9f;
    public GameObject m_light;
    public UITweener m_tweener;

    private float m_targetFill;

    void Update()
    {
        float fillDistance = Mathf.Abs(m_fullSpirte.fillAmount - m_targetFill);
        if (fillDistance > 0.001f)
        {
            // The step fraction is deltaTime divided by the remaining distance, capped at 0.2. For
            // example, a distance of 0.5 at 60 fps gives about 0.033.
            m_fullSpirte.fillAmount = Mathf.Lerp(m_fullSpirte.fillAmount, m_targetFill, Mathf.Min(0.2f, Time.deltaTime / fillDistance));
        }
    }

    public void ChangeSpriteFill(float fillAmount)
    {
        m_targetFill = fillAmount;
        m_light.SetActive(true);
        // Only one pending light-off call is scheduled, so further changes during the shine time
        // do not extend it.
        if(!IsInvoking())
        {
            Invoke("SetLightActiveFalse", m_lightShineTime);
        }
    }

    void SetLightActiveFalse()
    {
        m_light.SetActive(false);
    }

    public void Hide()
    {
        m_tweener.PlayForward();
    }
    public void Show()
    {
        m_tweener.PlayReverse();
    }
}
