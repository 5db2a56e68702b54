/*
 * Shows one of the player's own custom levels. It reuses the rank row display and adds complexity,
 * income and an upload state shown by exactly one of three sprites. It always registers for
 * screenshot loading, official or not.
 */
using UnityEngine;
using csproto;

public class UIMyCustomLevelItem : UILevelCustomRankItem
{
	public DaldanexLabel m_compelexity;
	public DaldanexLabel m_income;
	public UISprite m_uploaded;
	public UISprite m_notUpload;
    public UISprite m_canUpload;

    private UploadState m_uploadState = UploadState.CAN_NOT_UPLOAD;

	void OnEnable()
	{
	}

	void OnDestroy()
	{
		// Stops any LoadCapture coroutine still running when the row is destroyed.
		StopAllCoroutines();
	}

    public void FillData(LevelCustomRankItemData data, UILevelCustomRankType curRankType,
        int downloadRound)
	{
		// Unlike the base FillData, this sets the fields directly, so m_UILevelCustomRankContent
		// must already be assigned before the call.
		m_data = data;
        m_mapObj = m_data.m_objMap;
        this.m_curRankType = curRankType;
        this.m_downloadRound = downloadRound;
        
		ShowCustomLevelInfo();
		ShowDesignerInfo();
		ShowItem();

		m_UILevelCustomRankContent.AddDownloadCaptureList(this);
	}

    void SetUploadState()
    {
        // IsUploaded takes precedence over CanUpload.
        if (m_mapObj.IsUploaded)
        {
            m_uploadState = UploadState.UPLOADED;
        }
        else if (m_mapObj.CanUpload)
        {
            m_uploadState = UploadState.CAN_UPLOAD;
        }
        else
        {
            m_uploadState = UploadState.CAN_NOT_UPLOAD;
        }

        m_uploaded.gameObject.SetActive(m_uploadState == UploadState.UPLOADED);
        m_notUpload.gameObject.SetActive(m_uploadState == UploadState.CAN_NOT_UPLOAD);
        m_canUpload.gameObject.SetActive(m_uploadState == UploadState.CAN_UPLOAD);
    }

    void ShowItem()
    {
        // Adding 0.05 before one-decimal formatting shifts values up: 2.21 becomes 2.26 and shows
        // "2.3", while 2.14 becomes 2.19 and shows "2.2".
        m_compelexity.Text = string.Format("{0:F1}", m_mapObj.Complexity + 0.05);
        m_income.Text = m_mapObj.Income.ToString();

        SetUploadState();
    }

    public enum UploadState
    {
        CAN_NOT_UPLOAD = -1,
        CAN_UPLOAD = 0,
        UPLOADED = 1
    }
}
