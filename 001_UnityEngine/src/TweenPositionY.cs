using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Position Y")]
public class TweenPositionY : UITweener
{
	public float from;
	/// <summary>
	/// Used directly as local Y, or as the goal from which a delta is taken for anchored rects.
	/// </summary>
	public float to;

	private Transform mTrans;
	private UIRect mRect;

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
				// For an anchored UIRect, the value becomes a delta from the current Y and the
				// rect is moved by that delta.
				value -= cachedTransform.localPosition.y;
				NGUIMath.MoveRect(mRect, 0f, value);
			}
		}
	}

	void Awake ()
	{
		mRect = GetComponent<UIRect>();
	}

	/// <summary>
	/// Linear blend, for example factor 0.5 with from -40 and to 60 gives 10.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}
