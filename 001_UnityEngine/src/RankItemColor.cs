using System;
using UnityEngine;

/// <summary>
/// The label colours of a ranking line (set in the inspector per place): gradient, effect and font
/// colour, applied by UIRankItem to every label of the line.
/// </summary>
[Serializable]
public class RankItemColor
{
    public bool m_applyGradient;
    public Color m_gradientTop;
    public Color m_gradientButtom;
    public Color m_effect;
    public Color m_fontColor;
}
