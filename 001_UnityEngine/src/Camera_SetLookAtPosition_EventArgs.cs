/*
 * Game event asking the camera to move to a world position, with an optional callback for when
 * that move ends.
 */
using System;
using UnityEngine;

    /// <summary>
    /// 镜头看向指定坐标点
    /// </summary>
    public class Camera_SetLookAtPosition_EventArgs : GameEvent
    {
        public Vector3 m_targetPosition;
        public Action m_cameraMoveEndFinish;

        public Camera_SetLookAtPosition_EventArgs(Vector3 targetPosition,Action cameraMoveEndFinish=null) : base(EEventType.Camera_SetLookAtPosition)
        {
            m_targetPosition = targetPosition;
            // Stays null when no callback was given.
            m_cameraMoveEndFinish = cameraMoveEndFinish;
        }
    }
