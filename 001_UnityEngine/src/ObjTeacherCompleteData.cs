/*
 * Serializable record of one finished lesson id; the empty constructor lets the serializer create
 * instances.
 */
using UnityEngine;
using System;

/// <summary>
/// 已完成老师
/// </summary>
[Serializable]
public class ObjTeacherCompleteData
{
    public int m_teacherId;

    public ObjTeacherCompleteData()
    {
    }

    public ObjTeacherCompleteData(int id)
    {
        m_teacherId = id;
    }
}
