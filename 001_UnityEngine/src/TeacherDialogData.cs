/*
 * Requests the teach-dialog popout with one TEACHER_DATA record.
 */
using UnityEngine;

public class TeacherDialogData : ShowPopout_HandlerEventArgs
{ 
    public TEACHER_DATA m_DATA;
    public TeacherDialogData(TEACHER_DATA DATA):base(EPopoutType.Teach_Dialog)
    {
        m_DATA =DATA;
    }
}
