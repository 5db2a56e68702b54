// Stand-in for ShareSDK's Unity plugin (cn.sharesdk.unity3d): there is no share sheet or social platform here.
// ShowPlatformList reports the share through shareHandler at once, as the plugin does when the user has
// shared: Success, with the request id it returns and an empty result table.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum ContentType { Auto = 0, Text = 1, Image = 2, Webpage = 4 }

    public enum ResponseState { Begin = 0, Success = 1, Fail = 2, Cancel = 3 }

    public enum PlatformType { Unknown = 0 }

    public class ShareContent
    {
        readonly Hashtable m_content = new Hashtable();

        public void SetTitle(string title) { m_content["title"] = title; }
        public void SetText(string text) { m_content["text"] = text; }
        public void SetImagePath(string imagePath) { m_content["imagePath"] = imagePath; }
        public void SetUrl(string url) { m_content["url"] = url; }
        public void SetShareType(int type) { m_content["type"] = type; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public string appKey;
        public string appSecret;
        public EventHandler shareHandler;
        public EventHandler authHandler;
        public EventHandler showUserHandler;

        int m_reqID;

        public int ShowPlatformList(ShareContent content, int x, int y)
        {
            int reqID = ++m_reqID;
            Debug.Log("[ShareSDK] share " + reqID);
            if (shareHandler != null)
            {
                shareHandler(reqID, ResponseState.Success, PlatformType.Unknown, new Hashtable());
            }
            return reqID;
        }
    }
}
