/*
 * Base save data for the active lesson. Only id and state are stored. The table row and type are
 * ignored by serialization and rebuilt by UpdateTeacherData, which runs in the constructor for new
 * lessons and in OnEnterGame after loading. XmlInclude lets the XML serializer store the mission
 * subclass through a field of this base type.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(ObjTeacherDataMission))]
public class ObjTeacherData : ISaveData
{
    public int m_id;
    [NonSerialized, XmlIgnore] public TEACHER_DATA m_TEACHER;
    [NonSerialized, XmlIgnore] public ETeacherType m_type;

    public ETeacherDataState m_state;

    public ObjTeacherData()
    {
    }

    public ObjTeacherData(int id)
    {
        m_id = id;
        m_state = ETeacherDataState.Working;

        UpdateTeacherData();
    }

    public void Complete()
    {
        m_state = ETeacherDataState.Complete;
    }

    public virtual void OnFirstEnterGame()
    {
    }

    public virtual void OnMorrowEnterGame()
    {
    }

    public virtual void OnEnterGame(int offlineSeconds)
    {
        UpdateTeacherData();
    }

    protected virtual void UpdateTeacherData()
    {
        if (DICT_TEACHER.Para.TryGetValue(m_id, out m_TEACHER))
        {
            m_type = (ETeacherType)m_TEACHER.TYPE;
        }
    }
}
