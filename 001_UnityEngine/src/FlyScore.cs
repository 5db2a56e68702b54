/*
 * Moves a score marker between two world positions with a position tween, then ends its own life.
 * Callers set the delay and an optional callback before Play, and OnFinished hides the object,
 * runs the callback once, clears it and destroys the object.
 */
using UnityEngine;

public class FlyScore : MonoBehaviour
{
    public GameObject m_addScore;
    public TweenPosition m_tween;

    private System.Action m_onFinished;

    public void OnLabelFinished()
    {
    }

    public void OnFinished()
    {
        gameObject.SetActive(false);
        if (m_onFinished != null)
        {
            m_onFinished();
        }
        m_onFinished = null;
        GameObject.Destroy(gameObject);
    }

    public void Play(Vector3 fromWorldPos, Vector3 toWorldPos)
    {
        m_addScore.gameObject.SetActive(true);

        // The tween's from and to are applied as local positions, so both world points are
        // converted into the parent's space first.
        Vector3 fromLocalPos = transform.parent.InverseTransformPoint(fromWorldPos);
        Vector3 toLocalPos = transform.parent.InverseTransformPoint(toWorldPos);
        m_tween.from = fromLocalPos;
        m_tween.to = toLocalPos;

        m_tween.ResetToBeginning();
        m_tween.PlayForward();

        gameObject.SetActive(true);
    }

    public void SetDelay(float delay)
    {
        m_tween.delay = delay;
    }

    public void SetOnFinished(System.Action onFinished)
    {
        m_onFinished = onFinished;
    }
}
