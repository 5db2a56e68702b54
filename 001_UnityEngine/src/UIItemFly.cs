/*
 * Moves one item icon from a start point to a target along a quadratic Bezier curve, with
 * particles, a trail and a count label tinted by item kind. Init fixes the end points, derives the
 * bend point, picks a random timing curve and recolours the effects. Update then moves the icon
 * each frame by passing the elapsed seconds through that curve into the Bezier. When the curve's
 * last key time is reached, the icon snaps to the end and runs the finish callback once. It then
 * shuts down its visuals and destroys itself after m_destroyTime seconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIItemFly : MonoBehaviour
{
    /// <summary>
    /// Colours as HTML strings, parsed with ColorUtility; the plain colour group tints the
    /// particles and the trail, and the txt group tints the count text and its outline.
    /// </summary>
    public string m_goldColorStr = "#FFFC6D";
    public string m_expColorStr = "#FFFC6D";
    public string m_whiteColorStr = "#FFFFFF";
    public string m_blueColorStr = "#66A6FF";
    public string m_txtGoldColor = "#FEDE61";
    public string m_txtGoldOutlineColor = "#DD6614";
    public string m_txtExpColor = "#FEDE61";
    public string m_txtExpOutlineColor = "#DD6614";
    public string m_txtCrystalColor = "#00B4FF";
    public string m_txtCrystalOutlineColor = "#FFFFFF";
    public string m_txtBagColor = "#FFFFFF";
    public string m_txtBagOutlineColor = "#673E15";

    /// <summary>
    /// Preset gradients for the expanding particle system, one for each colour type.
    /// </summary>
    public ParticleSystem.MinMaxGradient m_gradient_gold;
    public ParticleSystem.MinMaxGradient m_gradient_exp;
    public ParticleSystem.MinMaxGradient m_gradient_cry;
    public ParticleSystem.MinMaxGradient m_gradient_bag;
    /// <summary>
    /// Timing curves that map elapsed seconds to Bezier progress; one is picked at random for each
    /// flight, so the list must hold at least one curve, and that curve's last key time sets how
    /// long the flight lasts.
    /// </summary>
    public List<AnimationCurve> m_posCurves = new List<AnimationCurve>();
    /// <summary>
    /// The fraction of the start-to-end distance at which the bend point sits before it is pushed
    /// sideways.
    /// </summary>
    [Range(0,1)]
    public float m_posCenterOffset = 0.1f;
    /// <summary>
    /// How far the bend point is pushed sideways from the straight line.
    /// </summary>
    public float m_posOffsetLength = 100;

    public Image m_icon;
    public Text m_count;
    public Outline m_countOutline;
    public ParticleSystem m_ps1;
    public ParticleSystem m_ps2;
    public ParticleSystem m_ps_expaned;
    public TrailRenderer m_tr;
    public float m_destroyTime = 1;

    private Vector3 m_startPos;
    private Vector3 m_offsetPosition;
    private Vector3 m_endPos;
    private AnimationCurve m_curve;
    private RectTransform m_rectTf;
    private ParticleSystem m_ps;

    public float m_curSeconds;
    public System.Action m_finish;
	/// <summary>
	/// Makes the finish steps run once, even though Update keeps running until the object is
	/// destroyed.
	/// </summary>
	private bool m_isFinish = false;

	private void Awake()
	{
		m_rectTf = GetComponent<RectTransform>();
		m_ps = GetComponentInChildren<ParticleSystem>();
	}

	private void Update()
	{
		// The curve's output is clamped to 0..1 by the Bezier, so curve values outside that range
		// hold the icon at one end.
		m_curSeconds += Time.deltaTime;
		m_rectTf.position = GetPosition(m_curve.Evaluate(m_curSeconds));

        // The time of the last key marks the end of the flight.
        if (m_curSeconds >= m_curve.keys[m_curve.keys.Length - 1].time)
		{
			// Snapping to the end point closes any gap left by the curve's final value.
			m_rectTf.position = m_endPos;
			if (!m_isFinish)
			{
				m_isFinish = true;
				if (m_finish != null)
				{
					m_finish();
				}

                // Each visual is checked before use, so any of them may be left unassigned.
                if (m_count)
                {
                    TT2Helper.SetGameObjectActive(m_count.gameObject, false);
                }
                if (m_ps1)
                {
                    TT2Helper.SetGameObjectActive(m_ps1.gameObject, false);
                }
                if (m_ps2)
                {
                    m_ps2.Stop();
                }
                if (m_ps_expaned)
                {
                    m_ps_expaned.Stop();
                }
                if (m_tr)
                {
                    m_tr.emitting = false;
                }
                if (m_icon)
                {
                    m_icon.enabled = false;
                }
                // The object stays for m_destroyTime seconds while the stopped particles and the
                // trail wind down; the check skips destruction if the object is already gone.
                new CommonTimer(m_destroyTime, finish: () => 
                {
                    if (this != null && gameObject)
                    {
                        Destroy(gameObject);
                    }
                }); 
            }
        }
    }

    /// <summary>
    /// Must run after Awake, which caches the RectTransform used here. The bend point sits
    /// m_posCenterOffset of the way from start to end and is then pushed m_posOffsetLength units
    /// along the perpendicular in the x-y plane. With the defaults, start (0,0,0) and end (200,0,0)
    /// give a centre of (20,0,0), a perpendicular of (0,1,0) and a bend point of (20,100,0).
    /// </summary>
    public void Init(ItemData itemId, Vector2 startPos, Vector3 endPos, EItemFlyColor colorType, System.Action finish)
    {
        m_startPos = startPos;
        m_endPos = endPos;
        m_finish = finish;

        Vector3 normal = (m_endPos - m_startPos).normalized;
        Vector3 center = normal * Vector3.Distance(m_startPos, m_endPos) * m_posCenterOffset + m_startPos;
        Vector3 ver = m_endPos - m_startPos;
        // (-y, x) is the direction turned a quarter turn counter-clockwise, so the bend always
        // lies to the left of the direction of travel.
        m_offsetPosition = new Vector3(-ver.y, ver.x, 0).normalized * m_posOffsetLength + center;

        var iconData = TT2Helper.GetPrefabIcon(itemId.m_id);
        TT2Helper.LoadSprite(m_icon, iconData.m_iconName, iconData.m_iconAtlas);
        TT2Helper.SetText(m_count, itemId.m_count);
        
        // 初始化移动曲线
        m_rectTf.anchoredPosition = startPos;
        m_curSeconds = 0;
        // Random.Range with int bounds excludes the upper bound, so every index in the list can be
        // picked.
        m_curve = m_posCurves[UnityEngine.Random.Range(0, m_posCurves.Count)];
        // Places the icon at the curve's time-zero value before the first Update.
        m_rectTf.position = GetPosition(m_curve.Evaluate(m_curSeconds));

        // 设置颜色
        var particleFXColor = m_goldColorStr;
        var txtColor = m_txtGoldColor;
        var txtOutlineColor = m_txtGoldOutlineColor;
        switch (colorType)
        {
            case EItemFlyColor.gold:
                particleFXColor = m_goldColorStr;
                txtColor = m_txtGoldColor;
                txtOutlineColor = m_txtGoldOutlineColor;
                break;
            case EItemFlyColor.exp:
                particleFXColor = m_expColorStr;
                txtColor = m_txtExpColor;
                txtOutlineColor = m_txtExpOutlineColor;
                break;
            case EItemFlyColor.blue:
                particleFXColor = m_blueColorStr;
                txtColor = m_txtCrystalColor;
                txtOutlineColor = m_txtCrystalOutlineColor;
                break;
            case EItemFlyColor.white:
                particleFXColor = m_whiteColorStr;
                txtColor = m_txtBagColor;
                txtOutlineColor = m_txtBagOutlineColor;
                break;
            default:
                break;
        }

        Color color = Color.white;
        // If the particle colour string does not parse, none of the particle or trail colours
        // change.
        if (ColorUtility.TryParseHtmlString(particleFXColor, out color))
        {
            var main = m_ps1.main;
            main.startColor = color;
            main = m_ps2.main;
            main.startColor = color;
            var colorOverLifetime = m_ps2.colorOverLifetime;
            // The key arrays are rebuilt so that only the first colour key takes the parsed
            // colour; every other colour key and every alpha key is copied unchanged, and the new
            // gradient is assigned back to the module.
            GradientColorKey[] colorKey = new GradientColorKey[colorOverLifetime.color.gradient.colorKeys.Length];
            for (int i = 0; i < colorKey.Length; i++)
            {
                if (i == 0)
                {
                    colorKey[i].color = color;
                }
                else
                {
                    colorKey[i].color = colorOverLifetime.color.gradient.colorKeys[i].color;
                }
                colorKey[i].time = colorOverLifetime.color.gradient.colorKeys[i].time;
            }
            GradientAlphaKey[] alphaKeys = new GradientAlphaKey[colorOverLifetime.color.gradient.alphaKeys.Length];
            for (int i = 0; i < alphaKeys.Length; i++)
            {
                alphaKeys[i].alpha = colorOverLifetime.color.gradient.alphaKeys[i].alpha;
                alphaKeys[i].time = colorOverLifetime.color.gradient.alphaKeys[i].time;
            }
            Gradient gradient = new Gradient();
            gradient.SetKeys(colorKey, alphaKeys);
            colorOverLifetime.color = gradient;

            colorOverLifetime = m_ps_expaned.colorOverLifetime;
            // The expanding system takes a preset gradient instead; gold and any other type use
            // the gold one.
            switch (colorType)
            {
                case EItemFlyColor.blue:
                    colorOverLifetime.color = m_gradient_cry;
                    break;
                case EItemFlyColor.white:
                    colorOverLifetime.color = m_gradient_bag;
                    break;
                case EItemFlyColor.exp:
                    colorOverLifetime.color = m_gradient_exp;
                    break;
                case EItemFlyColor.gold:
                default:
                    colorOverLifetime.color = m_gradient_gold;
                    break;
            }
            
            // The trail gets the same first-key recolouring as the second particle system.
            colorKey = new GradientColorKey[m_tr.colorGradient.colorKeys.Length];
            for (int i = 0; i < colorKey.Length; i++)
            {
                if (i == 0)
                {
                    colorKey[i].color = color;
                }
                else
                {
                    colorKey[i].color = m_tr.colorGradient.colorKeys[i].color;
                }
                colorKey[i].time = m_tr.colorGradient.colorKeys[i].time;
            }
            alphaKeys = new GradientAlphaKey[m_tr.colorGradient.alphaKeys.Length];
            for (int i = 0; i < alphaKeys.Length; i++)
            {
                alphaKeys[i].alpha = m_tr.colorGradient.alphaKeys[i].alpha;
                alphaKeys[i].time = m_tr.colorGradient.alphaKeys[i].time;
            }
            Gradient gradient2 = new Gradient();
            gradient2.SetKeys(colorKey, alphaKeys);
            m_tr.colorGradient = gradient2;
        }

        // The text colours are applied separately, each only when its target exists and its string
        // parses.
        if (m_count && ColorUtility.TryParseHtmlString(txtColor, out color))
        {
            m_count.color = color;
        }
        if (m_countOutline && ColorUtility.TryParseHtmlString(txtOutlineColor, out color))
        {
            m_countOutline.effectColor = color;
        }
    }

    private Vector3 GetPosition(float time)
	{
		return BezierGetPoint(m_startPos, m_offsetPosition, m_endPos, time);
	}

	/// <summary>
	/// Quadratic Bezier (1-t)^2 p0 + 2t(1-t) p1 + t^2 p2, with t clamped to 0..1; with the points
	/// from the Init example, t = 0.5 gives 0.25(0,0,0) + 0.5(20,100,0) + 0.25(200,0,0) =
	/// (60,50,0).
	/// </summary>
	private Vector3 BezierGetPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		Vector3 point = p0 * Mathf.Pow(oneMinusT, 2) + 2f * p1 * t * oneMinusT + p2 * Mathf.Pow(t, 2);
		return point;
	}
}
