/*
 * NGUI tweener that moves only the local X position, from the from value to the to value.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Position X")]
public class TweenPositionX : UITweener
{
	public float from;
	public float to;

	private Transform mTrans;
	private UIRect mRect;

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
				// For an anchored UIRect, the value becomes a delta from the current X and the
				// rect is moved by that delta.
				value -= cachedTransform.localPosition.x;
				NGUIMath.MoveRect(mRect, value, 0f);
			}
		}
	}

	void Awake ()
	{
		mRect = GetComponent<UIRect>();
	}

	/// <summary>
	/// Linear blend, for example factor 0.25 with from 0 and to 100 gives 25.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}
