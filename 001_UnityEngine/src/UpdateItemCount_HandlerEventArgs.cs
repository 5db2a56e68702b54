/*
 * Game event of the UpdateItemCount type carrying an item id and a count stored as a double.
 */
using System.Runtime.CompilerServices;

public class UpdateItemCount_HandlerEventArgs : GameEvent
{
    public int m_id;
  
    public double m_count;

    public UpdateItemCount_HandlerEventArgs(int id, double count) : base(EEventType.UpdateItemCount)
    {
        m_id = id;
        m_count = count;
    }
}
