/*
 * Holds the state of one pending asynchronous resource load (path, CRC, priority, sprite flag) and
 * the callbacks to run when it completes, each with up to three user parameters; both classes'
 * Reset methods return every field to its default.
 */
using System.Collections.Generic;

public class AsyncLoadResParam
{
    public List<AsyncCallBack> m_CallBackList = new List<AsyncCallBack>();
    public uint m_Crc;
    public string m_Path;
    public LoadResPriority m_Priority = LoadResPriority.RES_SLOW;
    public bool m_Sprite;

    public void Reset()
    {
        m_CallBackList.Clear();
        m_Crc = 0;
        m_Path = "";
        m_Sprite = false;
        m_Priority = LoadResPriority.RES_SLOW;
    }
}

public class AsyncCallBack
{
    public OnAsyncFinsih m_DealFinish;
    public OnAsyncObjFinish m_DealObjFinish;
    public object m_Param1;
    public object m_Param2;
    public object m_Param3;
    public ObjectItem m_ResObj;

    public void Reset()
    {
        m_DealObjFinish = null;
        m_DealFinish = null;
        m_Param1 = null;
        m_Param2 = null;
        m_Param3 = null;
        m_ResObj = null;
    }
}
