/*
 * Reads a JSON config file from the streaming assets folder on Start and builds UploadUrl and
 * DownloadUrl from it. GetUrlFromConfigFile passes the whole file text to DecodeConfig.
 * DecodeConfig reads the server IP, port, URL format and two path values through JsonHelper. Both
 * URL properties stay null until Start has run, and also stay null if the opened stream comes back
 * null.
 */
using System.IO;

public class ConfigFileReader : UnitySingleton<ConfigFileReader>
{
    private const string m_configFileName = "FileConfig.txt";

    private string m_fileServerIP = string.Empty;
    private int m_fileServerPort;

    public string UploadUrl { get; private set; }
    public string DownloadUrl { get; private set; }

    void Start()
    {
        GetUrlFromConfigFile();
    }

    private void GetUrlFromConfigFile()
    {
        string configPath = UnityEngine.Application.streamingAssetsPath + "/" + m_configFileName;
        using (Stream file = FileEx.OpenRead(configPath))
        {
            if (file == null)
            {
                Debugger.LogError("File not exist:" + configPath);                
                return;
            }
            Debugger.Log("Loading {0}", configPath);

            StreamReader file_reader = new StreamReader(file);
            string element_str = file_reader.ReadToEnd();
            DecodeConfig(element_str);
        }
    }

    private void DecodeConfig(string config)
    {
        JsonHelper jsonHelper = new JsonHelper(config);
        m_fileServerIP = jsonHelper.DecodeElement("file_server_ip");
        string strPort = jsonHelper.DecodeElement("file_server_port");
        // A missing or non-numeric port leaves m_fileServerPort at 0, because TryParse writes 0
        // when it fails.
        int.TryParse(strPort, out m_fileServerPort);
        string urlFormat =  jsonHelper.DecodeElement("file_url");
        string uploadUrl = jsonHelper.DecodeElement("upload");
        string downloadUrl = jsonHelper.DecodeElement("download");

        // The format string receives the IP as {0}, the port as {1} and the upload or download
        // path as {2}.
        UploadUrl = string.Format(urlFormat, m_fileServerIP, m_fileServerPort, uploadUrl);
        DownloadUrl = string.Format(urlFormat, m_fileServerIP, m_fileServerPort, downloadUrl);
    }
} 
