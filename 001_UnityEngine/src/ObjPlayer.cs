using System;

[Serializable]
public partial class ObjPlayer
{
    public int m_dataVersion = 1;
    public ObjTime m_time = new ObjTime();
    public ObjBag m_bag = new ObjBag();
    public ObjChar m_char = new ObjChar();
    public ObjCharEvent m_charEvent = new ObjCharEvent();
    public ObjBuildingLevel m_buildingLevel = new ObjBuildingLevel();
    public ObjMap m_map = new ObjMap();
    public ObjBusinessmanSys m_businessmanSys = new ObjBusinessmanSys();
    public ObjShop m_shop = new ObjShop();
    public ObjResearchSys m_researchSys = new ObjResearchSys();
    public ObjCombination m_combination = new ObjCombination();
    public ObjMarket m_market = new ObjMarket();
    public ObjTeacher m_teacher = new ObjTeacher();
    public ObjSystemValue m_systemValue = new ObjSystemValue();
    public ObjMission m_mission = new ObjMission();
    public ObjLuckyDraw m_luckyDraw = new ObjLuckyDraw();
    public ObjBuyDiamond m_buyDiamond = new ObjBuyDiamond();
    public ObjDailyMissionMgr m_dailyMission = new ObjDailyMissionMgr();
    public ObjPopulationReward m_populationRewards = new ObjPopulationReward();
    public ObjBuildingShop m_buildingShop = new ObjBuildingShop();//建筑商店
    public ObjRandomBuildingShop m_randomBuildingShop = new ObjRandomBuildingShop();//随机建筑商店

    /// <summary>
    /// m_time.Init must run first because it decides whether this is a first start, a new day or a
    /// normal start. The matching first-start or new-day setup then runs before the shared
    /// OnEnterGame pass.
    /// </summary>
    public void Init()
    {
        m_time.Init();
        // Any other entry type runs only the OnEnterGame pass.
        switch (m_time.m_enterGameTimeType)
        {
            case EEnterGameTimeType.FirstEnterGame:
                m_time.OnFirstEnterGame();
                m_map.OnFirstEnterGame();
                m_bag.OnFirstEnterGame();
                m_buildingLevel.OnFirstEnterGame();
                m_char.OnFirstEnterGame();
                m_charEvent.OnFirstEnterGame();
                m_researchSys.OnFirstEnterGame();
                m_businessmanSys.OnFirstEnterGame();
                m_shop.OnFirstEnterGame();
                m_combination.OnFirstEnterGame();
                m_market.OnFirstEnterGame();
                m_teacher.OnFirstEnterGame();
                m_systemValue.OnFirstEnterGame();
                m_mission.OnFirstEnterGame();
                m_luckyDraw.OnFirstEnterGame();
                m_buyDiamond.OnFirstEnterGame();
                m_dailyMission.OnFirstEnterGame();
                m_buildingShop.OnFirstEnterGame();
                m_randomBuildingShop.OnFirstEnterGame();
                break;
            case EEnterGameTimeType.Morrow:
                m_time.OnMorrowEnterGame();
                m_map.OnMorrowEnterGame();
                m_bag.OnMorrowEnterGame();
                m_buildingLevel.OnMorrowEnterGame();
                m_char.OnMorrowEnterGame();
                m_charEvent.OnMorrowEnterGame();
                m_researchSys.OnMorrowEnterGame();
                m_businessmanSys.OnMorrowEnterGame();
                m_shop.OnMorrowEnterGame();
                m_combination.OnMorrowEnterGame();
                m_market.OnMorrowEnterGame();
                m_teacher.OnMorrowEnterGame();
                m_systemValue.OnMorrowEnterGame();
                m_mission.OnMorrowEnterGame();
                m_luckyDraw.OnMorrowEnterGame();
                m_buyDiamond.OnMorrowEnterGame();
                m_dailyMission.OnMorrowEnterGame();
                m_buildingShop.OnMorrowEnterGame();
                m_randomBuildingShop.OnMorrowEnterGame();
                break;
        }
        // The map goes right after time, so offline earnings and obstacles are produced early in
        // the pass.
        m_time.OnEnterGame(m_time.m_offlineTimeStamp);
        m_map.OnEnterGame(m_time.m_offlineTimeStamp);
        m_bag.OnEnterGame(m_time.m_offlineTimeStamp);
        m_buildingLevel.OnEnterGame(m_time.m_offlineTimeStamp);
        m_char.OnEnterGame(m_time.m_offlineTimeStamp);
        m_charEvent.OnEnterGame(m_time.m_offlineTimeStamp);
        m_researchSys.OnEnterGame(m_time.m_offlineTimeStamp);
        m_businessmanSys.OnEnterGame(m_time.m_offlineTimeStamp);
        m_shop.OnEnterGame(m_time.m_offlineTimeStamp);
        m_combination.OnEnterGame(m_time.m_offlineTimeStamp);
        m_combination.OnEnterGame(m_time.m_offlineTimeStamp);
        m_teacher.OnEnterGame(m_time.m_offlineTimeStamp);
        m_systemValue.OnEnterGame(m_time.m_offlineTimeStamp);
        m_mission.OnEnterGame(m_time.m_offlineTimeStamp);
        m_luckyDraw.OnEnterGame(m_time.m_offlineTimeStamp);
        m_dailyMission.OnEnterGame(m_time.m_offlineTimeStamp);
        m_buildingShop.OnEnterGame(m_time.m_offlineTimeStamp);
        m_randomBuildingShop.OnEnterGame(m_time.m_offlineTimeStamp);
    }

    public void OnApplicationPause()
    {
        m_time.OnApplicationPause();
        m_map.OnApplicationPause();
    }

    /// <summary>
    /// Time is updated first so that m_offlineTimeStamp holds the paused duration when the map and
    /// random shop read it.
    /// </summary>
    public void OnApplicationContinue()
    {
        m_time.OnApplicationContinue(0);
        m_map.OnApplicationContinue(m_time.m_offlineTimeStamp);
        m_randomBuildingShop.OnApplicationContinue(m_time.m_offlineTimeStamp);
    }

    /// <summary>
    /// Every operation is passed to the stats, missions and daily missions before any type-specific
    /// handling.
    /// </summary>
    public void PlayerOperation(EPlayerOperationType type, int id, double count, CellPosition pos)
    {
        m_systemValue.PlayerOperation(type, id, count, pos);
        m_mission.PlayerOperation(type, id, count, pos);
        m_dailyMission.PlayerOperation(type, id, count);

        switch (type)
        {
            case EPlayerOperationType.OpenNewFunc:
                switch ((ETeacherOpenFunctionType)id)
                {
                    // Opening the daily mission feature creates its first mission right away.
                    case ETeacherOpenFunctionType.DailyMission:
                        Singleton<GameSaver>.Instance.Recoder.m_dailyMission.CreateNewMission();
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }
}
