/*
 * NGUI tweener that moves the local X between the positions of two reference transforms. Both are
 * re-read each update, so the tween follows targets that move during it.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Position X By Transform")]
public class TweenPositionXByTransform : UITweener
{
    public Transform from;
	public Transform to;

	private Transform mTrans;
	private UIRect mRect;

    private float fromX;
    private float toX;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	public float value
	{
		get
		{
			return cachedTransform.localPosition.x;
		}
		set
		{
			if (mRect == null || !mRect.isAnchored)
			{
                Vector3 v = cachedTransform.localPosition;
                v.x = value;
                cachedTransform.localPosition = v;

			}
			else
			{
				value -= cachedTransform.localPosition.x;
				NGUIMath.MoveRect(mRect, value, 0f);
			}
		}
	}

	void Awake ()
	{
		mRect = GetComponent<UIRect>();
	}

	protected override void OnUpdate (float factor, bool isFinished)
    {
        // World positions are converted into the parent's space because localPosition is relative
        // to the parent. This requires the object to have a parent. Example: targets at
        // parent-space X 0 and 200 with factor 0.5 give 100.
        fromX = transform.parent.InverseTransformPoint(from.position).x;
        toX = transform.parent.InverseTransformPoint(to.position).x;

        value = fromX * (1f - factor) + toX * factor; 
    }
}
