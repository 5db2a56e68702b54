/*
 * Downloads one named file from the configured download address into a local folder and reports
 * the outcome through a stored callback that runs from Update, not from the HTTP callbacks.
 * DownloadMapDataFile stores the folder, file name and callback, then posts the request through
 * HttpHandler with itself as handler. HandleStream writes the response to disk, while TimeOut and
 * Failed record a failure message. Every outcome sets m_result and m_message before raising
 * m_flag, and the next Update clears the flag and calls the callback once.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// 下载
/// </summary>
public class CustomLevelDownload : MonoBehaviour, IRequestHandler
{
    string m_directory;
    /// <summary>
    /// Each completion path sets this last, so Update only sees it after the result and message are
    /// in place.
    /// </summary>
    bool m_flag = false;
    bool m_result = false;
    // 下载的文件名
    string m_fileName;
    string m_message;
    System.Action<bool,string> m_doAfterFinish;
    void Update()
    {
        if (m_flag)
        {
            m_flag = false;
            m_doAfterFinish(m_result,m_message);
        }
    }

    public void DownloadMapDataFile(string fileName,string savePath,System.Action<bool,string> doAfterFinish)
    {
        // An empty name or path only logs an error and returns, so the caller's callback is never
        // called for it.
        if(string.IsNullOrEmpty(fileName))
        {
            Debugger.LogError("[dev] 文件名为空");
            return;
        }
        if (string.IsNullOrEmpty(savePath))
        {
            Debugger.LogError("[dev] 保存路径为空");
            return;
        }
        m_doAfterFinish = doAfterFinish;
        m_directory = savePath;
        m_fileName=fileName;
        Debugger.LogDebug("[dev] DownloadMapDataFile fileName = {0}" , fileName);
        string downloadUrl = string.Format(UnitySingleton<ConfigFileReader>.Instance.DownloadUrl, m_fileName);
        var downLoadHandler= new HttpHandler(this);
        downLoadHandler.RequestCallBack(TimeOut, Failed);
        downLoadHandler.Post(downloadUrl);
    }

    private void TimeOut()
    {
        Debugger.LogError("[dev] 下载超时！！！");
        m_result = false;
        m_message = "下载超时";
        m_flag = true;
    }

    public void Failed()
    {
        Debugger.LogError("[dev] 下载失败！！！");
        m_result = false;
        m_message = "下载失败";
        m_flag = true;
    }

    public void HandleStream(System.IO.Stream stream)
    {
        Debugger.LogWarning("[dev] 下载回调");
        string curSavePath = Path.Combine(m_directory, m_fileName);
        if (!Directory.Exists(m_directory))
        {
            Directory.CreateDirectory(m_directory);
        }
        using (FileStream fileStream = File.Create(curSavePath))
        {
            int bufferSize = 1024;
            byte[] buffer = new byte[bufferSize];
            // Starting at 1 makes the loop run at least once. For a 2500-byte response, Read
            // returns 1024, 1024, 452 and then 0, and the final zero-length Write adds nothing.
            int length = 1;
            while (length > 0)
            {
                length=stream.Read(buffer, 0, bufferSize);
                fileStream.Write(buffer, 0, length);
            }
            fileStream.Close();
        }

        m_result = true;
        // On success the callback gets the bare file name, not the combined save path.
        m_message = m_fileName;
        m_flag = true;
    }
}
