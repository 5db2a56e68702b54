/*
 * Saves the player's current stage id and looks up its STAGE_DATA from DICT_STAGE each time the
 * game is entered, because that data is not serialized. UnlockStage moves to NEXT_STAGE when it is
 * not zero.
 */
using System;
using System.Xml.Serialization;
[Serializable]
public class ObjStage: ISaveData {

	[NonSerialized]
	//所属阶段的数据
	private STAGE_DATA m_StageData;
	[XmlIgnore]
	public STAGE_DATA StageData{
		get{ return m_StageData; }
	}

	//所属阶段
    public int m_stageID = 1;

	public void UnlockStage()
    {
		if (StageData != null && StageData.NEXT_STAGE != 0)
        {
			SetStageData (StageData.NEXT_STAGE);
        }
    }

    private void SetStageData(int stageID)
    {
        // If the id is missing, TryGetValue sets the data to null and m_stageID keeps its old
        // value.
        if (DICT_STAGE.Para.TryGetValue(stageID, out m_StageData))
        {
            m_stageID = stageID;
        }
    }

    public void OnEnterGame(int offlineSeconds)
    {
        SetStageData(m_stageID);
    }

    public void OnFirstEnterGame()
    {
        m_stageID = 1;
        SetStageData(m_stageID);
    }

    public void OnMorrowEnterGame()
    {

    }
}
