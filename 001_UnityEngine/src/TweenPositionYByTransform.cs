/*
 * NGUI tweener that moves the local Y between the positions of two reference transforms. Both are
 * re-read each update, so the tween follows targets that move during it.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Position Y By Transform")]
public class TweenPositionYByTransform : UITweener
{
	public Transform from;
	public Transform to;

	private Transform mTrans;
	private UIRect mRect;

    private float fromY;
    private float toY;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	public float value
	{
		get
		{
			return cachedTransform.localPosition.y;
		}
		set
		{
			if (mRect == null || !mRect.isAnchored)
			{
				Vector3 v = cachedTransform.localPosition;
				v.y = value;
				cachedTransform.localPosition = v;
			}
			else
			{
				value -= cachedTransform.localPosition.y;
				NGUIMath.MoveRect(mRect, 0f, value);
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
        // to the parent, so the object needs a parent. Example: targets at Y 10 and 50 with factor
        // 0.25 give 20.
        fromY = transform.parent.InverseTransformPoint(from.position).y;
        toY = transform.parent.InverseTransformPoint(to.position).y;

        value = fromY * (1f - factor) + toY * factor; 
    }
}
