/*
 * Singleton wrapper around the share SDK component. Awake configures it with app credentials and
 * result handlers, and Sharing and SharingCapture open the platform picker for a webpage or image
 * share and report the start to GameDataManager. A successful share notifies the server,
 * GameDataManager and the save data, and every share result, whatever its state, fires
 * SCREEN_CAPTURING.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using csproto;
using UnityEngine;


public class GameShare : UnitySingleton<GameShare>
{

    public string m_appKey = "YOUR_SHARESDK_APP_KEY";
    public string m_appSecret = "YOUR_SHARESDK_APP_SECRET";
    private ShareSDK m_ssdk;
    private ShareContent m_shareContent;
    // Use this for initialization

    public override void Awake()
    {
        base.Awake();
        InitShareSDK();
    }

    void InitShareSDK()
    {
        // Wired in Awake, so a share asked for by the first call to Instance finds the SDK. The SDK sat
        // beside this object in the scene; scenes are empty here, so it is added when missing.
        m_ssdk = GetComponent<ShareSDK>();
        if (m_ssdk == null)
        {
            m_ssdk = gameObject.AddComponent<ShareSDK>();
        }
        // Credentials are copied from the public fields above.
        m_ssdk.appKey = m_appKey;
        m_ssdk.appSecret = m_appSecret;

        //加载事件
        m_ssdk.shareHandler = ShareResultHandler;
        m_ssdk.authHandler = AuthResultHandler;
        m_ssdk.showUserHandler = GetUserInfoResultHandler;
    }

    void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("share result :");
            // On success, sends a CSReqShareGame message; Construct returns the protocol ID used
            // to send it.
            CSMsgReqBody req = new CSMsgReqBody();
            int protocolID = req.Construct(typeof(CSReqShareGame));
            GameSystem.NetSys.SendMsg(req, protocolID);

            // Inside this branch state.ToString() is always "Success", and the platform is passed
            // as its enum name.
            string shareModule = state.ToString();
            string platform = type.ToString();
            UnitySingleton<GameDataManager>.Instance.ShareFinished(shareModule, platform);
            Singleton<GameSaver>.Instance.Recoder.Share.ShareGameSuccess();
        }
        else if (state == ResponseState.Fail)
        {
            // The fail branch reads the "stack" and "msg" entries from the result table.
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
        // Fires after every result, including failure and cancel.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int) SYS_EVENT.SCREEN_CAPTURING));
    }

    void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("authorize success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    public void Sharing(string imagePath)
    {
        m_shareContent = new ShareContent();
        m_shareContent.SetTitle("编程吧宠物");
        m_shareContent.SetText("在冒险中培养逻辑思维能力");
        m_shareContent.SetImagePath(imagePath);
        m_shareContent.SetUrl(Singleton<GameLogin>.Instance.SHARE_URL);
        m_shareContent.SetShareType((int)ContentType.Webpage);
        // Opens the platform list at coordinates 100, 100 and records that a share began; the
        // outcome arrives later in ShareResultHandler.
        m_ssdk.ShowPlatformList(m_shareContent, 100, 100);
        UnitySingleton<GameDataManager>.Instance.ShareBegin();
    }

    public void SharingCapture(string capturePath)
    {
        // Shares only the capture image, with no title, text or URL.
        m_shareContent = new ShareContent();
        m_shareContent.SetImagePath(capturePath);
        m_shareContent.SetShareType((int)ContentType.Image);
        m_ssdk.ShowPlatformList(m_shareContent, 100, 100);
        UnitySingleton<GameDataManager>.Instance.ShareBegin();
    }
}
