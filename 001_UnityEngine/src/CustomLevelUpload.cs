/*
 * Uploads files to an address built from the configured upload URL and the saved player ID, then
 * hands the outcome to a callback. UpLoadMapDataFile posts through HttpHandler with itself as
 * handler. HandleStream, TimeOut and Failed fill m_result and m_message and set m_isUploadFinshed.
 * Update polls that flag, invokes the callback once and clears it. An exception raised while
 * starting the request skips this polling, and the catch calls the callback directly.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;

/// <summary>
/// 上传
/// </summary>
public class CustomLevelUpload : MonoBehaviour, IRequestHandler
{
    bool m_isUploadFinshed = false;
    bool m_result = false;
    System.Action<bool,string> m_doAfterUpload;
    string m_message = "";
    void Start()
    {
    }
    
    void Update()
    {
        if (m_isUploadFinshed)
        {
            m_isUploadFinshed = false;
            //如果不为空，上传完成后进行某些操作
            if (m_doAfterUpload != null)
            {
                m_doAfterUpload(m_result, m_message);
            }
        }
    }

    //filspath 包含文件夹和文件路径
    public void UpLoadMapDataFile(string[] filesPath,System.Action<bool,string> doAfterUpload)
    {
        m_doAfterUpload = doAfterUpload;
        // Clearing the flag here keeps a completion left over from an earlier upload from firing
        // the new callback.
        m_isUploadFinshed = false;
        try
        {
            // An empty filesPath array throws here and ends in the catch, which passes the
            // exception message to the callback.
            Debugger.LogDebug("-><color = #FFFF00 [dev] 上传文件 {0}  </color>", filesPath[0]);
            // HandleStream appends to m_message, so it must start empty, or text from a previous
            // upload would be placed in front of the new response.
            m_message = "";
            string uploadUrl = string.Format(UnitySingleton<ConfigFileReader>.Instance.UploadUrl, Singleton<GameSaver>.Instance.Recoder.PlayerID);
            var uploadHandler= new HttpHandler(this);
            uploadHandler.RequestCallBack(TimeOut, Failed);
            uploadHandler.Post(uploadUrl,filesPath);
        }
        catch (Exception e)
        {
            m_result = false;
            if (m_doAfterUpload != null)
            {
                m_doAfterUpload(m_result, e.Message);
            }
        }
    }

    public void HandleStream(System.IO.Stream stream)
    {
        Debugger.LogDebug("[dev] 上传成功！！！");
        byte[] buffer = new byte[1024];
        int readLength;

        while ((readLength = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            m_message += Encoding.GetEncoding("utf-8").GetString(buffer, 0, readLength);
        }
        Debugger.LogDebug("[dev] 上传返回message = {0}" , m_message);
        // The response text is parsed as JSON, and only its error_msg entry is kept as the
        // message.
        Dictionary<string, object> resultDict=Singleton<JsonSerialize>.Instance.DecodeJsonToDict(m_message);
        object msgOd="";
        // If "error_msg" is missing, msgOd becomes null and the message is left empty.
        resultDict.TryGetValue("error_msg",out msgOd);
        m_message = msgOd == null ? "" : msgOd.ToString();
        
        // Any response that is read and parsed counts as success. The caller must inspect the
        // message, which holds the error_msg value or is empty.
        m_result = true;
        m_isUploadFinshed = true;
    }

    private void TimeOut()
    {
        Debugger.LogError("[dev] 上传超时！！！");
        m_message = "上传超时";
        m_result = false;
        m_isUploadFinshed = true;
    }

    public void Failed()
    {
        Debugger.LogError("[dev] 上传失败！！！");
        m_message = "上传失败";
        m_result = false;
        m_isUploadFinshed = true;
    }

}
