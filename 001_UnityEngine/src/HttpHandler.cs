using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Receives the body of an HTTP reply that succeeded.
/// </summary>
public interface IRequestHandler
{
    void HandleStream(Stream stream);
}

/// <summary>
/// One HTTP POST to the file server, sent in the background: the reply's body goes to the handler; a refused
/// request calls the failed callback, one that takes longer than the time limit the time-out callback. The
/// callbacks run on the background thread.
/// </summary>
public class HttpHandler
{
    const int m_timeOutSeconds = 30;
    static readonly HttpClient m_client = new HttpClient();

    IRequestHandler m_handler;
    Action m_timeOut;
    Action m_failed;

    public HttpHandler(IRequestHandler handler)
    {
        m_handler = handler;
    }

    public void RequestCallBack(Action timeOut, Action failed)
    {
        m_timeOut = timeOut;
        m_failed = failed;
    }

    public void Post(string url)
    {
        Send(url, new ByteArrayContent(new byte[0]));
    }

    /// <summary>
    /// Posts the files as a multipart form, each under the field "file" with its own name.
    /// </summary>
    public void Post(string url, string[] filesPath)
    {
        MultipartFormDataContent form = new MultipartFormDataContent();
        foreach (string path in filesPath)
        {
            form.Add(new ByteArrayContent(File.ReadAllBytes(path)), "file", Path.GetFileName(path));
        }
        Send(url, form);
    }

    void Send(string url, HttpContent content)
    {
        Task.Run(async () =>
        {
            using (CancellationTokenSource timeOut = new CancellationTokenSource(TimeSpan.FromSeconds(m_timeOutSeconds)))
            {
                try
                {
                    using (HttpResponseMessage response = await m_client.PostAsync(url, content, timeOut.Token))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            Call(m_failed);
                            return;
                        }
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            m_handler.HandleStream(stream);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    Call(m_timeOut);
                }
                catch (Exception e)
                {
                    Debugger.LogError("[dev] http post {0} failed: {1}", url, e.Message);
                    Call(m_failed);
                }
            }
        });
    }

    static void Call(Action callback)
    {
        if (callback != null)
        {
            callback();
        }
    }
}
