/*
 * Clears every active research red point before the base button click runs.
 */
using UnityEngine;

public class UIPopoutButton_Research : UIPopoutButton
{
    protected override void BtnOnClickListener()
    {
        Singleton<GameSaver>.Instance.Recoder.m_researchSys.HideAllActiveRedPoint();
        base.BtnOnClickListener();
    }
}
