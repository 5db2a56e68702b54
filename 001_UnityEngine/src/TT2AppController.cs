/*
 * Runs the root initialization once: it initializes the control center and starts a repeating
 * CommonTimer that saves the game to file every m_saveFileInteval units. On a pause the game is
 * saved to memory, the recorder is told, and the game is saved to file; on resuming, the recorder
 * is told to continue. On quit the game is saved to memory and then to file. The pause and quit
 * handlers do nothing before initialization.
 */
using UnityEngine;

public class TT2AppController : UIBase, IInitRoot {
    public TT2ControlCenter m_centorCenter;
    public int m_saveFileInteval = 45;

    private bool m_isInit;

    public void InitRoot()
    {
        // Guards against a second call, which would start another save timer.
        if (m_isInit == true)
        {
            return;
        }
        m_isInit = true;

        m_centorCenter.InitSelf();
        Debugger.Log("[dev]初始化结束");
        CommonTimer saveToFileTimer = new CommonTimer(x =>
        {
            Singleton<GameSaver>.Instance.SaveToFile();
        },false);
        // The interval is set after construction, from the inspector field whose default is 45.
        saveToFileTimer.m_interval = m_saveFileInteval;
    }

    void OnApplicationPause(bool focus)
    {
        if (!m_isInit)
        {
            return;
        }
        // Unity passes true here when the application is being paused, so this branch saves and
        // the other branch resumes.
        if (focus)
        {
            Debugger.Log("[dev]暂停游戏");
            Singleton<GameSaver>.Instance.SaveToMemory();
            Singleton<GameSaver>.Instance.Recoder.OnApplicationPause();
            Singleton<GameSaver>.Instance.SaveToFile();
        }
        else
        {
            Debugger.Log("[dev]继续游戏");
            Singleton<GameSaver>.Instance.Recoder.OnApplicationContinue(); 
        }
    }

    void OnApplicationQuit()
    {
        if (!m_isInit)
        {
            return;
        }

        // Uses the same order as the pause path: memory first, then file.
        Singleton<GameSaver>.Instance.SaveToMemory();
        Singleton<GameSaver>.Instance.SaveToFile();
    }

}
