/*
 * Holds at most one active lesson in m_teacherData and a list of lesson ids already finished.
 * Start builds a mission lesson or a plain lesson, depending on the table row's type.
 * UpdateTeacherMissiondata forwards player operations to a mission lesson and reports whether it
 * can now be finished. Complete marks the lesson finished and records its id once. The enter-game
 * hooks pass straight to the current lesson.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Result of UpdateTeacherMissiondata: None when no mission lesson took the operation, Update when
/// progress was passed on but is not enough, CanComplete when the lesson can now be finished.
/// </summary>
public enum EUpdateTeacherMissionDataRes
{
    None,
    Update,
    CanComplete,
}

[Serializable]
public class ObjTeacher : ISaveData
{
    /// <summary>
    /// 完成过的老师
    /// </summary>
    public List<ObjTeacherCompleteData> m_completeDatas = new List<ObjTeacherCompleteData>();

    public ObjTeacherData m_teacherData;

    public bool IsTeaching
    {
        get
        {
            return m_teacherData != null && m_teacherData.m_state == ETeacherDataState.Working;
        }
    }

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
        if (m_teacherData != null)
        {
            m_teacherData.OnMorrowEnterGame();
        }
    }

    public void OnEnterGame(int offlineSeconds)
    {
        if (m_teacherData != null)
        {
            m_teacherData.OnEnterGame(offlineSeconds);
        }
    }

    public void Start(int id)
    {
        // A lesson still in the Working state blocks a new one; a finished or absent lesson lets
        // Start replace it.
        if (Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData != null && Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_state == ETeacherDataState.Working)
        {
            return;
        }

        TEACHER_DATA temp = null;
        // An id missing from the table leaves m_teacherData unchanged.
        if (DICT_TEACHER.Para.TryGetValue(id, out temp))
        {
            ETeacherType type = (ETeacherType)temp.TYPE;
            if (type == ETeacherType.TeacherMission)
            {
                m_teacherData = new ObjTeacherDataMission(id);
            }
            else
            {
                m_teacherData = new ObjTeacherData(id);
            }
        }
    }

    public void Complete(int currentId)
    {
        // The save snapshot is taken before the guard, so it happens even when the call then
        // returns early.
        Singleton<GameSaver>.Instance.SaveToMemory();

        if (m_teacherData == null || m_teacherData.m_state == ETeacherDataState.Complete)
        {
            return;
        }

        if (m_teacherData != null)
        {
            m_teacherData.Complete();
        }

        // Find keeps the completion list free of duplicate ids when the same lesson is completed
        // again.
        ObjTeacherCompleteData temp = m_completeDatas.Find(x => x.m_teacherId == currentId);
        if (temp == null)
        {
            temp = new ObjTeacherCompleteData(currentId);
            m_completeDatas.Add(temp);
        }
    }

    public EUpdateTeacherMissionDataRes UpdateTeacherMissiondata(EPlayerOperationType type, int id, double count)
    {
        if (m_teacherData == null || m_teacherData.m_type != ETeacherType.TeacherMission)
        {
            return EUpdateTeacherMissionDataRes.None;
        }

        // Relies on Start having built an ObjTeacherDataMission whenever the table type is
        // TeacherMission.
        ObjTeacherDataMission dataMission = m_teacherData as ObjTeacherDataMission;
        dataMission.AddProgress(type, id, count);

        // CanComplete also requires the Working state, so a finished lesson reports Update even
        // with full progress.
        if (!dataMission.CanComplete)
        {
            return EUpdateTeacherMissionDataRes.Update;
        }

        return EUpdateTeacherMissionDataRes.CanComplete;
    }

    public bool CanMissionComplete()
    {
        if (m_teacherData == null || m_teacherData.m_type != ETeacherType.TeacherMission)
        {
            return false;
        }

        ObjTeacherDataMission dataMission = m_teacherData as ObjTeacherDataMission;
        return dataMission.CanComplete;
    }
}
