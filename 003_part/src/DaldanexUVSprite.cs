/*
 * Thin wrapper over the UISpriteAnimation required on the same object. It is fetched in OnStart,
 * so the play controls can be used only after OnStart has run.
 */
using UnityEngine;

[RequireComponent(typeof(UISpriteAnimation))]
public class DaldanexUVSprite : VeldaDexBase
{
	private UISpriteAnimation m_spriteAnimation;
	
	void Awake()
	{
		m_name = "DaldanexLogic - UVSprite";
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		
		m_spriteAnimation = (UISpriteAnimation)GetNGUIComponent(NGUIType.UISpriteAnimation);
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
	
	public bool IsPlaying()
	{
		return m_spriteAnimation.isPlaying;
	}
	
	public void Play()
	{
		m_spriteAnimation.Play();
	}
	
	public void Pause()
	{
		m_spriteAnimation.Pause();
	}
	
	/// <summary>
	/// Rewinds and then pauses, so the animation stays stopped on its first frame.
	/// </summary>
	public void Reset()
	{
		m_spriteAnimation.ResetToBeginning();
		m_spriteAnimation.Pause();
	}
}
