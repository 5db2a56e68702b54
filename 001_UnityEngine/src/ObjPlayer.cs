/*
 * Is the saved player record that owns the game's subsystems and drives their lifecycle calls.
 * Init lets m_time set the entry type, sends each subsystem its first-entry or next-day call for
 * that type, and then sends them OnEnterGame with the offline seconds from m_time. Pause goes to
 * time and map, and resume goes to time, map and the random building shop. PlayerOperation passes
 * each player action to the value, mission and daily mission trackers. A second region holds the
 * puzzle record: objects and lists created on first read, default choices for the current chapter
 * and pet, and find-or-create lookups for chapters and achievements.
 */
using System;
using UnityEngine.Developer;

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
    /// The switch reads m_enterGameTimeType only after m_time.Init has run. Any other entry type
    /// skips both branches and goes straight to the OnEnterGame calls.
    /// </summary>
    public void Init()
    {
        m_time.Init();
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
        // Runs for every entry type, after the per-type calls, with m_offlineTimeStamp passed as
        // the offline seconds.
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
        m_market.OnEnterGame(m_time.m_offlineTimeStamp);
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
    /// m_time is given 0 offline seconds, while the map and the random shop receive
    /// m_offlineTimeStamp as it reads after that call.
    /// </summary>
    public void OnApplicationContinue()
    {
        m_time.OnApplicationContinue(0);
        m_map.OnApplicationContinue(m_time.m_offlineTimeStamp);
        m_randomBuildingShop.OnApplicationContinue(m_time.m_offlineTimeStamp);
    }

    /// <summary>
    /// The trackers are told first, and opening the daily mission function then creates a new daily
    /// mission. pos goes to the value and mission trackers but not to the daily one.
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

    #region puzzle
    // The code-puzzle version's record of the player: chapters and levels played, the bag, pets, custom maps,
    // rank, achievements and shares. Lists are made on first use.

    System.Collections.Generic.List<ObjChapter> m_chapters;
    PlayerBag m_puzzleBag;
    ObjMapsManager m_mapsManager;
    ObjRank m_rank;
    ObjShare m_share;
    System.Collections.Generic.List<ObjAchievement> m_achievements;
    /// <summary>
    /// 0 means no chapter has been chosen yet; CurChapter then fills it from the table.
    /// </summary>
    int m_curChapter;
    /// <summary>
    /// 0 means no pet has been chosen yet; CurrentPetID then fills it from the table.
    /// </summary>
    int m_currentPetID;

    public int PlayerID { get; set; }
    public string PlayerName { get; set; }
    public int CurLevel { get; set; }
    public int LastSelectedLevel { get; set; }
    public int AchievementLevel { get; set; }
    public int DailyChallengeStars { get; set; }

    /// <summary>
    /// Each of these getters creates its object on the first read and keeps it, so none of them
    /// returns null.
    /// </summary>
    public System.Collections.Generic.List<ObjChapter> Chapters
    {
        get { return m_chapters ?? (m_chapters = new System.Collections.Generic.List<ObjChapter>()); }
    }

    public PlayerBag Bag
    {
        get { return m_puzzleBag ?? (m_puzzleBag = new PlayerBag()); }
    }

    public ObjMapsManager MapsManager
    {
        get { return m_mapsManager ?? (m_mapsManager = new ObjMapsManager()); }
    }

    public ObjRank Rank
    {
        get { return m_rank ?? (m_rank = new ObjRank()); }
    }

    public ObjShare Share
    {
        get { return m_share ?? (m_share = new ObjShare()); }
    }

    public System.Collections.Generic.List<ObjAchievement> Achievements
    {
        get { return m_achievements ?? (m_achievements = new System.Collections.Generic.List<ObjAchievement>()); }
    }

    /// <summary>
    /// The chapter being played; until one is chosen, the first chapter (the one that requires none).
    /// </summary>
    public int CurChapter
    {
        get
        {
            // Takes the first REQUIRE 0 chapter in the dictionary's enumeration order and stores
            // it. If no chapter has REQUIRE 0, the value stays 0 and the search runs again on the
            // next read.
            if (m_curChapter == 0)
            {
                foreach (var pair in DICT_CHAPTER.Para)
                {
                    if (pair.Value.REQUIRE == 0)
                    {
                        m_curChapter = pair.Key;
                        break;
                    }
                }
            }
            return m_curChapter;
        }
        set { m_curChapter = value; }
    }

    /// <summary>
    /// The pet that plays the levels; until one is chosen, the first pet of the table.
    /// </summary>
    public int CurrentPetID
    {
        get
        {
            // Takes the first key the dictionary enumerates; with an empty table the value stays 0
            // and the lookup repeats on each read.
            if (m_currentPetID == 0)
            {
                foreach (int id in DICT_PETS.Para.Keys)
                {
                    m_currentPetID = id;
                    break;
                }
            }
            return m_currentPetID;
        }
    }

    /// <summary>
    /// A chapter of the table that the record lacks is set up (InitChapter) and kept, as ObjChapter.FindLevel does
    /// for levels; null for an id the table does not have.
    /// </summary>
    public ObjChapter FindChapter(int chapterID)
    {
        // Repeated calls for the same id return the same stored chapter.
        ObjChapter chapter = Chapters.Find(x => x.ID == chapterID);
        if (chapter == null && DICT_CHAPTER.Para.ContainsKey(chapterID))
        {
            chapter = new ObjChapter();
            chapter.InitChapter(chapterID);
            Chapters.Add(chapter);
        }
        return chapter;
    }

    public ObjLevel FindLevelInChapter(int chapterID, int levelID)
    {
        ObjChapter chapter = FindChapter(chapterID);
        // Null when the chapter id is not in the table; otherwise the level lookup is left to
        // ObjChapter.FindLevel.
        return chapter == null ? null : chapter.FindLevel(levelID);
    }

    public ObjItem FindItemInBag(int itemID)
    {
        return Bag.FindItem(itemID);
    }

    public ObjPet FindPet(int petID)
    {
        return Bag.FindPet(petID);
    }

    public void ChangeCurrentPet(int petID)
    {
        // Sets the id without checking the bag or the table; passing 0 makes CurrentPetID choose
        // the default again.
        m_currentPetID = petID;
    }

    /// <summary>
    /// An achievement of the table that the record lacks is set up and kept.
    /// </summary>
    public ObjAchievement FindAchievement(int achievementID)
    {
        // Unlike FindChapter, no table check is made here, so any id gets a record added.
        ObjAchievement achievement = Achievements.Find(x => x.ID == achievementID);
        if (achievement == null)
        {
            achievement = new ObjAchievement();
            achievement.InitAchievement(achievementID);
            Achievements.Add(achievement);
        }
        return achievement;
    }

    /// <summary>
    /// True while some achievement is finished and its reward not yet taken.
    /// </summary>
    public bool CheckAchievementCompletedRecently()
    {
        return Achievements.Exists(x => x.State == (int)AchievementState.Finished);
    }

    /// <summary>
    /// True while the bag holds an item the player has not looked at in the handbook.
    /// </summary>
    public bool CheckNewHandBookItemInBag()
    {
        return Bag.Items.Exists(x => x.IsNew);
    }
    #endregion
}
