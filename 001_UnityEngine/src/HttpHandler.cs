using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

/// <summary>
/// The receiver of an HTTP request made through HttpHandler: the reply body on success, Failed otherwise.
/// </summary>
public interface IRequestHandler
{
    void HandleStream(Stream stream);

    void Failed();
}

/// <summary>
/// One HTTP POST to the custom-map file server, on a worker thread: the reply body goes to the handler's
/// HandleStream; a timeout calls the time-out callback, any other failure the failed one (the handler's
/// Failed when none was given). The callers hand results to the main thread themselves.
/// </summary>
public class HttpHandler
{
    static readonly HttpClient s_client = new HttpClient();

    const int TimeOutSeconds = 30;

    IRequestHandler m_handler;
    Action m_timeOut;
    Action m_failed;

    public HttpHandler(IRequestHandler handler)
    {
        m_handler = handler;
        m_failed = handler.Failed;
    }

    public void RequestCallBack(Action timeOut, Action failed)
    {
        m_timeOut = timeOut;
        m_failed = failed;
    }

    /// <summary>
    /// POST with an empty body (a download: the file comes back as the reply).
    /// </summary>
    public void Post(string url)
    {
        Send(url, () => new ByteArrayContent(new byte[0]));
    }

    /// <summary>
    /// POST of the files as a multipart form, one part "file" each, named after the file.
    /// </summary>
    public void Post(string url, string[] filesPath)
    {
        if (filesPath == null || filesPath.Length == 0)
        {
            throw new ArgumentException("no file to upload");
        }
        Send(url, () =>
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (string path in filesPath)
            {
                form.Add(new ByteArrayContent(File.ReadAllBytes(path)), "file", Path.GetFileName(path));
            }
            return form;
        });
    }

    void Send(string url, Func<HttpContent> content)
    {
        Uri uri = new Uri(url);
        Task.Run(async () =>
        {
            try
            {
                using (var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(TimeOutSeconds)))
                using (HttpResponseMessage response = await s_client.PostAsync(uri, content(), cts.Token))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        Debugger.LogWarning("[HttpHandler] {0} answered {1}", url, (int)response.StatusCode);
                        m_failed?.Invoke();
                        return;
                    }
                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    {
                        m_handler.HandleStream(stream);
                    }
                }
            }
            catch (TaskCanceledException)
            {
                if (m_timeOut != null) m_timeOut(); else m_failed?.Invoke();
            }
            catch (Exception e)
            {
                Debugger.LogWarning("[HttpHandler] {0}: {1}", url, e.Message);
                m_failed?.Invoke();
            }
        });
    }
}
