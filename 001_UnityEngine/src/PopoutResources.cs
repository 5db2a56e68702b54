/*
 * Holds the resources for each popup type that it handles as fields on a Unity component, so
 * values such as the prefab can be set in the editor and saved with the scene or prefab.
 * GetPopoutResData turns a popup type into its field with a switch. Each field's initializer sets
 * the popup's type, and for some also a Level2 show order or a depth. To add a popup, add both a
 * field and a case here. A type missing from the switch is logged as an error and returns null.
 */
using UnityEngine;
/// <summary>
/// 管理弹框资源，并且在游戏加载之前附值
/// </summary>
public class PopoutResources : MonoBehaviour
{
    /// <summary>
    /// The mapping is written out case by case, so a field's name does not always match its enum
    /// member. Callers must check for null, since an unknown type returns null.
    /// </summary>
    public PopoutResData GetPopoutResData(EPopoutType type)
    {
        switch (type)
        {
            case EPopoutType.Bag:return m_bag;
            case EPopoutType.Briefcase: return m_briefcase;
            case EPopoutType.Briefcase_Reward: return m_briefcaseReward;
            case EPopoutType.Briefcase_BuildingLevelUp: return m_briefcaseBuildingUpgrade;
            case EPopoutType.CompleteOrder: return m_completeOrder;
            case EPopoutType.OfflineReward: return m_offlineReward;
            case EPopoutType.CityInfo: return m_cityInfo;
            case EPopoutType.CharLevelUp: return m_charLevelUp;
            case EPopoutType.CombinateLevelUp: return m_combinateLevelUp;
            case EPopoutType.CharRandomEvent: return m_charRandomEvent;
            case EPopoutType.BusinessmanRefresh_WatchAd: return m_businessmanRefresh_WatchAd;
            // Research maps to m_factoryTools.
            case EPopoutType.Research: return m_factoryTools;
            case EPopoutType.BusinessmanUpgrade: return m_businessmanUpgrade;
            case EPopoutType.About: return m_about;
            case EPopoutType.Combination: return m_combination;
            // The refresh-times variant of the ad popup has its own field,
            // m_businessmanRefresh_WatchAdAddRefreshTimes, separate from
            // BusinessmanRefresh_WatchAd.
            case EPopoutType.BusinessmanRefresh_WatchAd_Refresh: return m_businessmanRefresh_WatchAdAddRefreshTimes;
            case EPopoutType.Market: return m_market;
            case EPopoutType.UnlockMapArea: return m_unlockMapArea;
            // AskDialog maps to m_dialog.
            case EPopoutType.AskDialog: return m_dialog;
            case EPopoutType.TeacherMission: return m_teacherMission;
            case EPopoutType.ContinueMission: return m_continueMission;
            case EPopoutType.LuckyDraw: return m_luckDraw;
            case EPopoutType.LuckyDrawReward: return m_luckDrawReward;
            case EPopoutType.LuckyDrawAd: return m_luckDrawAd;
            case EPopoutType.RemoveRandomBuildingAd: return m_removeRandomBuildingAd;
            case EPopoutType.LandUnlock: return m_landUnlock;
            case EPopoutType.DiamondBuildings: return m_diamondBuildings;
            case EPopoutType.BuyDiamond: return m_buyDiamond;
            case EPopoutType.Tips: return m_tips;
            case EPopoutType.Teach_Dialog: return m_teachDialog;
            case EPopoutType.SkillStart: return m_startSkill;
            case EPopoutType.ObsInfo: return m_obsInfo;
            case EPopoutType.DailyMission: return m_dailyMission;
            // The default case logs the type it could not find and returns null, so the problem
            // shows up in the log.
            default:Debugger.LogError("[dev]没有找到弹框资源:{0}", type); return null;
        }
    }

    /// <summary>
    /// Unity keeps the values saved with the component. Changing these initializers sets defaults
    /// for new components but does not change an instance that is already saved.
    /// </summary>
    public PopoutResData m_bag = new PopoutResData() { m_popoutType = EPopoutType.Bag };
    public PopoutResData m_briefcase = new PopoutResData() { m_popoutType = EPopoutType.Briefcase };
    /// <summary>
    /// Entries without an explicit show order or depth get the enum's default value.
    /// </summary>
    public PopoutResData m_briefcaseReward = new PopoutResData() { m_popoutType = EPopoutType.Briefcase_Reward, m_showSequence = EPopoutShowSequence.Level2 };
    public PopoutResData m_briefcaseBuildingUpgrade = new PopoutResData() { m_popoutType = EPopoutType.Briefcase_BuildingLevelUp, m_showSequence = EPopoutShowSequence.Level2 };
    public PopoutResData m_completeOrder = new PopoutResData() { m_popoutType = EPopoutType.CompleteOrder };
    public PopoutResData m_offlineReward = new PopoutResData() { m_popoutType = EPopoutType.OfflineReward };
    public PopoutResData m_cityInfo = new PopoutResData() { m_popoutType = EPopoutType.CityInfo };
    public PopoutResData m_charLevelUp = new PopoutResData() { m_popoutType = EPopoutType.CharLevelUp };
    public PopoutResData m_combinateLevelUp = new PopoutResData() { m_popoutType = EPopoutType.CombinateLevelUp };
    public PopoutResData m_charRandomEvent = new PopoutResData() { m_popoutType = EPopoutType.CharRandomEvent };
    public PopoutResData m_businessmanRefresh_WatchAd = new PopoutResData() { m_popoutType = EPopoutType.BusinessmanRefresh_WatchAd };
    public PopoutResData m_factoryTools = new PopoutResData() { m_popoutType = EPopoutType.Research };
    public PopoutResData m_businessmanUpgrade = new PopoutResData() { m_popoutType = EPopoutType.BusinessmanUpgrade };
    public PopoutResData m_about = new PopoutResData() { m_popoutType = EPopoutType.About, m_showSequence = EPopoutShowSequence.Level2 };
    public PopoutResData m_combination = new PopoutResData() { m_popoutType = EPopoutType.Combination, m_showSequence = EPopoutShowSequence.Level2 };
    public PopoutResData m_businessmanRefresh_WatchAdAddRefreshTimes = new PopoutResData() { m_popoutType = EPopoutType.BusinessmanRefresh_WatchAd_Refresh };
    public PopoutResData m_market = new PopoutResData() { m_popoutType = EPopoutType.Market };
    public PopoutResData m_unlockMapArea = new PopoutResData() { m_popoutType = EPopoutType.UnlockMapArea };
    public PopoutResData m_dialog = new PopoutResData() { m_popoutType = EPopoutType.AskDialog };
    public PopoutResData m_teacherMission = new PopoutResData() { m_popoutType = EPopoutType.TeacherMission };
    public PopoutResData m_continueMission = new PopoutResData() { m_popoutType = EPopoutType.ContinueMission };
    public PopoutResData m_luckDraw = new PopoutResData() { m_popoutType = EPopoutType.LuckyDraw };
    public PopoutResData m_luckDrawReward = new PopoutResData() { m_popoutType = EPopoutType.LuckyDrawReward, m_showSequence = EPopoutShowSequence.Level2 };
    public PopoutResData m_luckDrawAd = new PopoutResData() { m_popoutType = EPopoutType.LuckyDrawAd, m_showSequence = EPopoutShowSequence.Level2 };
    public PopoutResData m_removeRandomBuildingAd = new PopoutResData() { m_popoutType = EPopoutType.RemoveRandomBuildingAd };
    public PopoutResData m_landUnlock = new PopoutResData() { m_popoutType = EPopoutType.LandUnlock };
    public PopoutResData m_diamondBuildings = new PopoutResData() { m_popoutType = EPopoutType.DiamondBuildings };
    public PopoutResData m_buyDiamond = new PopoutResData() { m_popoutType = EPopoutType.BuyDiamond, m_showSequence = EPopoutShowSequence.Level2 };
    /// <summary>
    /// Tips is the only entry here that also sets a depth, Death2.
    /// </summary>
    public PopoutResData m_tips = new PopoutResData() { m_popoutType = EPopoutType.Tips, m_showSequence = EPopoutShowSequence.Level2, m_depth = EPopoutDepth.Death2 };
    public PopoutResData m_teachDialog = new PopoutResData() { m_popoutType = EPopoutType.Teach_Dialog };
    public PopoutResData m_startSkill = new PopoutResData() { m_popoutType = EPopoutType.SkillStart };
    public PopoutResData m_obsInfo = new PopoutResData() { m_popoutType = EPopoutType.ObsInfo };
    public PopoutResData m_dailyMission = new PopoutResData() { m_popoutType = EPopoutType.DailyMission};
}

[System.Serializable]
public class PopoutResData
{
    public EPopoutType m_popoutType;
    /// <summary>
    /// No initializer sets the prefab, so it must be assigned on the component.
    /// </summary>
    public PopoutBase m_prefab;
    public EPopoutShowSequence m_showSequence;
    public EPopoutDepth m_depth;
}
