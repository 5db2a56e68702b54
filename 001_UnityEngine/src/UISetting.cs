/*
 * Binds the settings screen's widgets directly to live state. Volume sliders and switches write to
 * the AudioManager singleton, language toggles set DaldanexLabelLocalization.LANGUAGE, and
 * dropdowns and text fields change Unity's QualitySettings and Application.targetFrameRate.
 * OnStarted wires everything once, first loading current values into the widgets; the saved
 * quality choice is reapplied there. Show and hide events only open and close the pop frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class UISetting : UIBase
{
    public Toggle m_simpleChineseBtn;
    public Toggle m_traditionalChineseBtn;
    public Toggle m_englishBtn;

    public DaldanexPopFrameSimple m_pf;
    public Slider m_musicVolume;
    public Slider m_BgmVolume;
    public DaldanexSwitch m_BgmSwitch;
    public Slider m_soundEffectVolume;
    public DaldanexSwitch m_soundEffectSwitch;

    public Dropdown m_shadowSettings;
    public InputField m_shadowDistanceInput;
    public Button m_confirmshadowDistanceBtn;
    public Dropdown m_qualitySettings;
    public InputField m_targetFrameRateInput;
    public Button m_confirmFrameRateBtn;
    public Text m_fpsTx;

    /// <summary>
    /// Shared by all instances and filled once. Maps the three dropdown labels to QualityLevel
    /// values whose integers 0, 1 and 2 are passed to SetQualityLevel as quality indices.
    /// </summary>
    static Dictionary<string, QualityLevel> s_qualityNames;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EventID.UI_SETTING_SHOW, Show),
            new SysEventData(EventID.UI_SETTING_HIDE, Hide)
        };
    }

    protected override void OnAwaked()
    {
        if (s_qualityNames == null)
        {
            s_qualityNames = new Dictionary<string, QualityLevel>();
            s_qualityNames.Add("低画质", QualityLevel.VeryLow);
            s_qualityNames.Add("中画质", QualityLevel.Medium);
            s_qualityNames.Add("高画质", QualityLevel.Ultra);
        }
    }

    protected override void OnStarted()
    {
        VoiceEvents();
        UIEvents();
        QualityUIEvents();
    }

    private void QualityUIEvents()
    {
        m_confirmFrameRateBtn.onClick.AddListener(() =>
        {
            // Vertical sync is turned off first, because Unity ignores targetFrameRate while
            // vSyncCount is nonzero.
            if (QualitySettings.vSyncCount != 0)
            {
                QualitySettings.vSyncCount = 0;
            }

            // Non-numeric text makes int.Parse throw, ending the handler after vSync is already
            // off but before the rate changes.
            int targetFrameRate = int.Parse(m_targetFrameRateInput.text);
            ChangeTargetFrameRate(targetFrameRate);
        });
        m_confirmshadowDistanceBtn.onClick.AddListener(() =>
        {
            float shadowDistance = float.Parse(m_shadowDistanceInput.text);
            QualitySettings.shadowDistance = shadowDistance;
            // Rewrites the field from QualitySettings, so it shows the distance actually in
            // effect.
            m_shadowDistanceInput.text = QualitySettings.shadowDistance.ToString();
        });

        InitShadowSettingsDropDown();
        InitQualitySettingsDropdown();

        m_targetFrameRateInput.text = Application.targetFrameRate.ToString();
        m_shadowDistanceInput.text = QualitySettings.shadowDistance.ToString();
    }

    private void InitShadowSettingsDropDown()
    {
        // The options are the ShadowQuality names themselves, so the listener can parse a label
        // back. For example, index 1 gives "HardOnly" and then ShadowQuality.HardOnly.
        m_shadowSettings.options = new System.Collections.Generic.List<Dropdown.OptionData>();
        m_shadowSettings.options.Add(new Dropdown.OptionData(ShadowQuality.Disable.ToString()));
        m_shadowSettings.options.Add(new Dropdown.OptionData(ShadowQuality.HardOnly.ToString()));
        m_shadowSettings.options.Add(new Dropdown.OptionData(ShadowQuality.All.ToString()));

        // Registered before the current value is selected below, so selecting it fires this
        // handler and reapplies the same shadow mode.
        m_shadowSettings.onValueChanged.AddListener((int x) =>
        {
            ShadowQuality shadowQuality = (ShadowQuality)Enum.Parse(typeof(ShadowQuality), m_shadowSettings.options[x].text);
            ChangeShadowSetting(shadowQuality);
        });

        foreach (Dropdown.OptionData opt in m_shadowSettings.options)
        {
            if (opt.text.Equals(QualitySettings.shadows.ToString()))
            {
                m_shadowSettings.value = m_shadowSettings.options.IndexOf(opt);
                break;
            }
        }
    }

    private void InitQualitySettingsDropdown()
    {
        // Option order follows the order in which s_qualityNames enumerates its labels.
        m_qualitySettings.options = new System.Collections.Generic.List<Dropdown.OptionData>();

        foreach (var kv in s_qualityNames)
        {
            m_qualitySettings.options.Add(new Dropdown.OptionData(kv.Key));
        }

        m_qualitySettings.onValueChanged.AddListener((int x) =>
        {
            QualityLevel qualityLevel = QualityLevel.Medium;
            // On a missing label, TryGetValue sets the out value to its default, VeryLow,
            // replacing the Medium initializer.
            s_qualityNames.TryGetValue(m_qualitySettings.options[x].text, out qualityLevel);

            ChangeQualitySetting(qualityLevel);
            // Changing the quality level can change the shadow distance, so the field is
            // refreshed.
            m_shadowDistanceInput.text = QualitySettings.shadowDistance.ToString();

            // Saved as the enum name, which the startup code below compares against.
            PlayerPrefs.SetString("QualityLevel", qualityLevel.ToString());
        });

        // With nothing saved, Ultra is chosen.
        var level = PlayerPrefs.GetString("QualityLevel", QualityLevel.Ultra.ToString());

        foreach (Dropdown.OptionData opt in m_qualitySettings.options)
        {
            QualityLevel qualityLevel = QualityLevel.Ultra;
            if (s_qualityNames.TryGetValue(opt.text, out qualityLevel) && qualityLevel.ToString().Equals(level))
            {
                int index = m_qualitySettings.options.IndexOf(opt);
                // Setting value to the index it already holds fires no change event, so the
                // handler is invoked directly and the saved level is still applied. For example, a
                // saved "VeryLow" is index 0, which matches the initial value.
                if (m_qualitySettings.value == index)
                    m_qualitySettings.onValueChanged.Invoke(index);
                else
                    m_qualitySettings.value = index;
                break;
            }
        }
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        m_pf.Show();
    }

    protected override void OnHided(IEvent evt)
    {
        m_pf.Hide();
    }

    #region section_语音设置
    void VoiceEvents()
    {
        // The sliders are optional. Each value is set before its listener is added, so the initial
        // sync does not write back to AudioManager.
        if (m_musicVolume)
        {
            m_musicVolume.value = UnitySingleton<AudioManager>.Instance.VolumeRatio;
            m_musicVolume.onValueChanged.AddListener((float Volume) =>
            {
                UnitySingleton<AudioManager>.Instance.VolumeRatio = Volume;
            });
        }

        if (m_BgmVolume)
        {
            m_BgmVolume.value = UnitySingleton<AudioManager>.Instance.BGMVolumeRatio;
            m_BgmVolume.onValueChanged.AddListener((float Volume) =>
            {
                UnitySingleton<AudioManager>.Instance.BGMVolumeRatio = Volume;
            });
        }

        if (m_soundEffectVolume)
        {
            m_soundEffectVolume.value = UnitySingleton<AudioManager>.Instance.SoundEffectVolumeRatio;
            m_soundEffectVolume.onValueChanged.AddListener((float Volume) =>
            {
                UnitySingleton<AudioManager>.Instance.SoundEffectVolumeRatio = Volume;
            });
        }

        // Unlike the sliders, both switches must be assigned. Their handlers are assigned with
        // "=", replacing any earlier handler.
        m_BgmSwitch.Value = UnitySingleton<AudioManager>.Instance.BGMSwitch;

        m_BgmSwitch.onValueChange = (switchState) =>
        {
            UnitySingleton<AudioManager>.Instance.BGMSwitch = switchState;
        };

        m_soundEffectSwitch.Value = UnitySingleton<AudioManager>.Instance.SoundEffectSwitch;

        m_soundEffectSwitch.onValueChange = (switchState) =>
        {
            UnitySingleton<AudioManager>.Instance.SoundEffectSwitch = switchState;
        };
    }
    #endregion

    #region section_语言设置
    void UIEvents()
    {
        // Listeners are added before isOn is set below, so switching on the toggle for the current
        // language reassigns that same language.
        m_simpleChineseBtn.onValueChanged.AddListener((bool isSelected) =>
        {
            if (isSelected == true)
                OnChangeLanguage(LANGUAGE.SIMPLIFIED_CHINESE);
        });

        m_traditionalChineseBtn.onValueChanged.AddListener((bool isSelected) =>
        {
            if (isSelected == true)
                OnChangeLanguage(LANGUAGE.TRADITIONAL_CHINESE);
        });

        m_englishBtn.onValueChanged.AddListener((bool isSelected) =>
        {
            if (isSelected == true)
                OnChangeLanguage(LANGUAGE.ENGLISH);
        });

        m_simpleChineseBtn.isOn = DaldanexLabelLocalization.LANGUAGE == LANGUAGE.SIMPLIFIED_CHINESE;
        m_traditionalChineseBtn.isOn = DaldanexLabelLocalization.LANGUAGE == LANGUAGE.TRADITIONAL_CHINESE;
        m_englishBtn.isOn = DaldanexLabelLocalization.LANGUAGE == LANGUAGE.ENGLISH;
    }

    void OnChangeLanguage(LANGUAGE language)
    {
        DaldanexLabelLocalization.LANGUAGE = language;
    }

    private void ChangeQualitySetting(QualityLevel qualityLevel)
    {
        // Passing false leaves out the quality changes that Unity treats as expensive, such as
        // anti-aliasing.
        QualitySettings.SetQualityLevel((int)qualityLevel, false);
    }

    private void ChangeShadowSetting(ShadowQuality shadowQuality)
    {
        QualitySettings.shadows = shadowQuality;
    }

    private void ChangeTargetFrameRate(int targetFrameRate)
    {
        Application.targetFrameRate = targetFrameRate;
        m_targetFrameRateInput.text = Application.targetFrameRate.ToString();
    }
    #endregion

    /// <summary>
    /// Only three levels are offered; their integer values are used directly as quality settings
    /// indices.
    /// </summary>
    private enum QualityLevel
    {
        VeryLow,
        Medium,
        Ultra
    }
}
