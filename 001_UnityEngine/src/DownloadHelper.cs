/*
 * Downloads one named file from the configured download URL into a save folder and reports back
 * through an optional DownloadCallBack delegate. DownLoad validates the arguments, stores the
 * name, folder and callback, and posts through HttpHandler with itself as handler. Unlike the
 * MonoBehaviour classes, it queues nothing. TimeOut, Failed and HandleStream call the callback
 * directly, from wherever HttpHandler invokes them, and skip it when it is null.
 */
using System.IO;

/// <summary>
/// 资源的下载
/// </summary>
public class DownloadHelper : IRequestHandler
{
    public delegate void DownloadCallBack(bool result, string message);
    string m_fileName = string.Empty;
    string m_savePath = string.Empty;
    DownloadCallBack m_downloadCallBack;

    /// <summary>
    /// 下载的时候调用的方法，下载资源
    /// </summary>
    public void DownLoad(string fileName, string savePath, DownloadCallBack downloadCallBack = null)
    {
        // Invalid input only logs, and the callback is never called for it.
        if (string.IsNullOrEmpty(fileName))
        {
            Debugger.LogError("[dev] 文件名为空");
            return;
        }
        if (string.IsNullOrEmpty(savePath))
        {
            Debugger.LogError("[dev] 保存路径为空");
            return;
        }
        m_downloadCallBack = downloadCallBack;
        m_fileName = fileName;
        m_savePath = savePath;
        // The configured DownloadUrl is a format string whose {0} is replaced by the file name.
        string downloadUrl = string.Format(UnitySingleton<ConfigFileReader>.Instance.DownloadUrl, m_fileName);
        var httpHandler = new HttpHandler(this);
        httpHandler.RequestCallBack(TimeOut, Failed);
        httpHandler.Post(downloadUrl);
        Debugger.LogDebug("[dev] 下载中  url = {0}" , downloadUrl);
    }

    private void TimeOut()
    {
        if (m_downloadCallBack != null)
        {
            m_downloadCallBack(false, "下载超时");
        }
        Debugger.LogError("[dev] 下载超时！！！");
    }

    public void Failed()
    {
        if (m_downloadCallBack != null)
        {
            m_downloadCallBack(false, "下载失败");
        }
        Debugger.LogError("[dev] 下载失败！！！");
    }

    public void HandleStream(System.IO.Stream stream)
    {
        Debugger.LogDebug("[dev] 下载回调");
        string curSavePath = Path.Combine(m_savePath, m_fileName);
        if (!Directory.Exists(m_savePath))
        {
            Directory.CreateDirectory(m_savePath);
        }
        using (FileStream fileStream = File.Create(curSavePath))
        {
            int bufferSize = 1024;
            byte[] buffer = new byte[bufferSize];
            // The initial 1 forces a first Read. The loop stops once Read returns 0, and the last
            // Write of zero bytes adds nothing to the file.
            int length = 1;
            while (length > 0)
            {
                length = stream.Read(buffer, 0, bufferSize);
                fileStream.Write(buffer, 0, length);
            }
            fileStream.Close();
        }
        if (m_downloadCallBack != null)
        {
            // Success passes the full combined path. For example, folder "Levels" and name "a.dat"
            // are joined with the platform's separator.
            m_downloadCallBack(true, curSavePath);
        }
    }
}
