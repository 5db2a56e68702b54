/*
 * Shows a text tip with a fade. Show activates the object and plays m_tweenAlpha forward; Hide
 * rewinds the tween before deactivating, so the next Show starts the fade from its first frame.
 */
using UnityEngine;

[RequireComponent(typeof(TweenAlpha))]
public class DaldanexTitleTips : VeldaDexBase
{
	public DaldanexLabel m_label;
	public TweenAlpha m_tweenAlpha;
	
	public string TipsText
	{
		get
		{
			return m_label.Text;
		}
		set
		{
			m_label.Text = value;
		}
	}
	
	void Awake()
	{
		m_name = "DaldanexLogic - TitleTips";
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		
		// These checks only end OnStart early; no later code here depends on their result.
		if (!isComponentValid(m_label))
		{
			return;
		}
		
		if (!isComponentValid(m_tweenAlpha))
		{
			return;
		}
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
	
	public void Show()
	{
		this.gameObject.SetActive(true);
		m_tweenAlpha.PlayForward();
	}
	
	public void Hide()
	{
		m_tweenAlpha.ResetToBeginning();
		this.gameObject.SetActive(false);
	}
}
