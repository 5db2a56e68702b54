/*
 * Displays the character's level and experience progress from the save record. InitSelf and the
 * CharAddExp event both redraw from GameSaver, and the event also plays a sound. CharLevelUp
 * spawns a pooled level-up particle effect under m_createFxParent and releases it through a timer
 * after the system's main duration. It then calls HideBusinessman whether or not the effect
 * spawned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChar : UIBase, IInitSelf
{
	public Text m_level;

	public Slider m_expSlider;

	public Transform m_createFxParent;

	public void InitSelf()
	{
		this.RefreshUI();
	}

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.CharAddExp, new GameEventHandle(this.UpdateExp)),
			new SysEventData(EEventType.CharLevelUp, new GameEventHandle(this.LevelUp))
		};
	}

	private bool LevelUp(IEvent evt)
	{
		if (this.m_createFxParent != null)
		{
			GameObject fxGo = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Level_Up, false);
			if (fxGo != null)
			{
				ParticleSystem fxParticle = fxGo.GetComponent<ParticleSystem>();
				if (fxParticle != null)
				{
					fxParticle.transform.SetParent(this.m_createFxParent);
					fxParticle.transform.localPosition = Vector3.zero;
					float fxDuration = fxParticle.main.duration;
					new CommonTimer(fxDuration, null, false, delegate
					{
						UnitySingleton<ObjectManager>.Instance.ReleaseObject(fxGo, 3, false, true);
					}, null);
				}
			}
		}
		TT2ControlCenter.Instance.HideBusinessman();
		return true;
	}

	private bool UpdateExp(IEvent args)
	{
		this.RefreshUI();
		UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.UpdateExp);
		return true;
	}

	public void RefreshUI()
	{
		TT2Helper.SetText(this.m_level, (double)Singleton<GameSaver>.Instance.Recoder.m_char.m_level);
		if (this.m_expSlider)
		{
			// m_expProgress is written straight into the slider, so it has to lie within the
			// slider's min and max range.
			this.m_expSlider.value = Singleton<GameSaver>.Instance.Recoder.m_char.m_expProgress;
		}
	}
}
