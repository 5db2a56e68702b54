/*
 * Stores the cutscene group in static state first, then shows the cutscene screen.
 */
using IxneNo;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public static partial class CutsceneManager {

    public static void PlayCutscene(int cutsceneGroup) {

        m_cutsceneGroup = cutsceneGroup;
        UIManager.Show(UIPrefabConfig.UICutscene);
    }
}
