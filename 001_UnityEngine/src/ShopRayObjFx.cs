/*
 * Recolours a set of particle systems green or red. When the requested colour differs from the
 * stored one, it sets each system's start colour, rebuilds its colour-over-lifetime gradient with
 * the new colour, and restarts it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopRayObjFx : MonoBehaviour {
    [HideInInspector]
    public EShopRayObjColor m_color;
    public List<ParticleSystem> m_ps = new List<ParticleSystem>();

    public string greenColorStr = "#42FF4C";
    public string redColorStr = "#FF0000";

    public void ChangeColor(EShopRayObjColor color) {
        // Asking for the current colour does nothing. Because m_color starts at the enum default,
        // a first request for that value also does nothing.
        if(this.m_color != color) {
            this.m_color = color;
            // Any enum value other than green or red falls back to the green string.
            string colorStr = greenColorStr;
            switch(m_color) {
                case EShopRayObjColor.green:
                    colorStr = greenColorStr;
                    break;
                case EShopRayObjColor.red:
                    colorStr = redColorStr;
                    break;
            }
            Color current;
            // If the hex string fails to parse, the particle systems are left unchanged.
            if(ColorUtility.TryParseHtmlString(colorStr, out current)) {
                for(int i = 0; i < m_ps.Count; i++) {
                    ParticleSystem.MainModule main = m_ps[i].main;
                    main.startColor = current;

                    ParticleSystem.ColorOverLifetimeModule col = m_ps[i].colorOverLifetime;
                    // A new gradient is built with the same number of keys. Every colour key takes
                    // the new colour at its original time, and the alpha keys are copied
                    // unchanged, so only the hue of the fade changes.
                    GradientColorKey[] colorKeys = new GradientColorKey[col.color.gradient.colorKeys.Length];
                    for(int j = 0; j < colorKeys.Length; j++) {
                        colorKeys[j].color = current;
                        colorKeys[j].time = col.color.gradient.colorKeys[j].time;
                    }
                    GradientAlphaKey[] alphaKeys = new GradientAlphaKey[col.color.gradient.alphaKeys.Length];
                    for(int j = 0; j < alphaKeys.Length; j++) {
                        alphaKeys[j].alpha = col.color.gradient.alphaKeys[j].alpha;
                        alphaKeys[j].time = col.color.gradient.alphaKeys[j].time;
                    }

                    Gradient newGradient = new Gradient();
                    newGradient.SetKeys(colorKeys, alphaKeys);
                    // The module is a struct view, so the rebuilt gradient must be assigned back
                    // to its color property to apply.
                    col.color = newGradient;

                    m_ps[i].Play();
                }
            }
        }
    }
}
