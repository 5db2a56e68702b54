/*
 * Player records behind achievements and sharing: settings, achievement progress, share counters,
 * rank and comment data. UpdateAchievementProgress looks up an achievement's config by ID and
 * routes its condition type to a helper. The helper reads the saved player (chapters, levels, bag,
 * share record) and returns a ratio, which is capped at 1 into Rate; State then moves from
 * NotFinish to Finished at 1. ObjShare keeps the day counters that the share and daily-share
 * conditions read. The FillObject methods copy values into protobuf messages.
 */
using System;
using ProtoBuf;
using csproto;

[System.Serializable]
public class ObjSettings
{
    public uint m_uuid;
    public  float GlobaVolume { get; set; }
    public Language Language { get; set; }

    public ObjSettings()
    {
        // Defaults: full volume and Simplified Chinese.
        GlobaVolume = 1.0f;
        Language = Language.SIMPLIFIED_CHINESE;
    }

    public void ChangeLanguage(Language language)
    {
        Language = language;
    }

    public void ChangeVolume(float volumne)
    {
        GlobaVolume = volumne;
    }

}

/// <summary>
/// 成就完成状态
/// </summary>
public enum AchievementState
{
    NotFinish = 0,
    Finished = 1,
    Received = 2,
}

/// <summary>
/// 成就条件类型
/// </summary>
public enum AchievementConditionType
{
    StarsCount = 1,             // 过关星星数量
    FailCount = 2,              // 失败次数
    AnswerCount = 3,            // 使用答案提示次数
    Passed = 4,                 // 通过某一个关卡
    GetNewAction = 5,           // 获取新的物件
    FirstKillMonster = 6,       // 首次击杀，通关视为杀死全部怪物
    ShareCount = 7,             // 设置为朋友圈壁纸
    PetCount = 8,               // 宠物数量
    DecorationCount = 9,        // 装饰物数量
    BuyNewChapter = 10,         // 内购书籍
    DaliyShare = 11,
}


[System.Serializable]
public class ObjAchievement : ObjBase
{
    public int ID { get; set; }
    /// <summary>
    /// Holds an AchievementState value as an int.
    /// </summary>
    public int State { get; set; }
    /// <summary>
    /// Set to the config's REWARD_COUNT only once the state is Received.
    /// </summary>
    public int AchievementPoint { get; set; }
    /// <summary>
    /// Progress ratio, capped at 1 by UpdateAchievementProgress.
    /// </summary>
    public float Rate { get; set; }

    public ObjAchievement()
    {
        ID = 0;
        State = 0;
        AchievementPoint = 0;
        Rate = 0.0f;
    }

    public void InitAchievement(int id)
    {
        ID = id;
        State = 0;
    }

    public void UpdateAchievementProgress()
    {
        ACHIEVEMENTS_DATA tmp = null;
        bool result = DICT_ACHIEVEMENTS.Para.TryGetValue(ID, out tmp);

        // An ID missing from the achievement config leaves every field unchanged.
        if (!result)
            return;

        // 已经完成并且领取了奖励
        if (result && (State == (int)AchievementState.Received || State == (int)AchievementState.Finished))
        {
            // 已经领取过，添加对应的积分
            if (State == (int)AchievementState.Received)
            {
                AchievementPoint = tmp.REWARD_COUNT;
            }

            // Finished and received achievements report full progress without their condition
            // being checked again.
            Rate = 1.0f;
            return;
        }

        // Stays 0 for a condition type not handled below.
        float percent = 0.0f;

        switch (tmp.CONDITIONS)
        {
            case (int)AchievementConditionType.StarsCount:
                percent = GetStarsCountAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.FailCount:
                percent = GetFailCountAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.AnswerCount:
                percent = GetCheckAnswerCountAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.Passed:
                percent = GetCheckPassedAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.GetNewAction:
                percent = GetNewActionAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.FirstKillMonster:
                percent = GetFirshKillMonsterAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.ShareCount:
                percent = GetShareAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.PetCount:
                percent = GetPetCountAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.DecorationCount:
                percent = GetDecorationCountAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.BuyNewChapter:
                percent = GetBuyNewChapterAchievementProgress(tmp);
                break;
            case (int)AchievementConditionType.DaliyShare:
                percent = GetDailyShareAchievementProgress(tmp);
                break;
            default:
                break;
        }

        // Caps the ratio, e.g. 45 stars against a target of 30 gives 1.5, stored as 1.0; the exact
        // 1.0f is what the check below relies on.
        Rate = percent > 1.0f ? 1.0f : percent;

        // This method never sets Received and never moves State back when progress falls below 1.
        if (Rate == 1.0f && State == (int)AchievementState.NotFinish)
            State = (int)AchievementState.Finished;
    }

    private float GetDailyShareAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        // Measured from the same epoch and local clock as ObjShare, so the whole-day numbers of
        // both compare.
        TimeSpan curTimeSpan = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);

        // The streak counts only while the last share was today or yesterday; otherwise progress
        // is 0 even if DailyShareCount is still high. E.g. a 3-day streak against PROGRESS[0] = 7
        // gives about 0.43.
        if (Singleton<GameSaver>.Instance.Recoder.Share.CheckDailyShare(curTimeSpan))
        {
            int shareCount = Singleton<GameSaver>.Instance.Recoder.Share.DailyShareCount;


            float result = shareCount * 1.0f / data.PROGRESS[0];

            Debugger.LogDebug("[tovi] 当前连续分享次数{0}  进度{1}", shareCount, result);

            return result;

        }
        else
        {
            return 0.0f;
        }
    }

    private float GetShareAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        int shareCount = Singleton<GameSaver>.Instance.Recoder.Share.ShareCount;

        // Multiplying by 1.0f avoids integer division, which would give 0 for any count below the
        // target. ShareCount grows once per day with a share, not once per share.
        float result = shareCount * 1.0f / data.PROGRESS[0];

        Debugger.LogDebug("[tovi] 当前总分享次数{0}  进度{1}", shareCount, result);

        return result;
    }

    private float GetBuyNewChapterAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        // PROGRESS[0] holds a chapter ID; progress is all or nothing on whether that chapter was
        // bought.
        ObjChapter chapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(data.PROGRESS[0]);

        if (!chapter.Bought)
        {
            return 0.0f;
        }

        return 1.0f;
    }

    private float GetFirshKillMonsterAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        // PROGRESS[0] is a level ID and PROGRESS[1] a monster ID. A recorded kill of that monster
        // or a completed level counts as done; otherwise the scan goes on through the rest of the
        // recorded chapters.
        foreach (var chapter in Singleton<GameSaver>.Instance.Recoder.Chapters)
        {
            foreach (var level in chapter.Levels)
            {
                if (level.ID == data.PROGRESS[0])
                {
                    var monster = level.FindMonsterInThisLevel(data.PROGRESS[1]);
                    if (monster != null && monster.KillCount > 0)
                        return 1.0f;

                    if (level.Completed)
                        return 1.0f;
                }
            }
        }

        return 0.0f;
    }

    private float GetNewActionAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        // The chapter config is searched for the chapter listing level PROGRESS[0]; the first
        // chapter found decides the result.
        foreach (var chapter in DICT_CHAPTER.Para.Values)
        {
            foreach (var levelID in chapter.LEVELS)
            {
                // 完成某一个关卡
                if (data.PROGRESS[0] == levelID)
                {
                    // 如果是已经进行过的地图，认为是已解锁的地图，去掉关卡回合判定
                    ObjLevel level = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(chapter.ID, levelID);
                    float pp = level.Completed || level.Entered ? 1.0f : 0.0f;

                    return pp;
                }
            }
        }

        return 0.0f;
    }

    private float GetCheckPassedAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        foreach (var chapter in DICT_CHAPTER.Para.Values)
        {
            foreach (var levelID in chapter.LEVELS)
            {
                // 完成某一个关卡
                if (data.PROGRESS[0] == levelID)
                {
                    ObjLevel level = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(chapter.ID, levelID);
                    // Needs the level to be completed; entering it is not enough.
                    float pp = level.Completed ? 1.0f : 0.0f;

                    return pp;
                }
            }
        }

        return 0.0f;
    }

    private float GetCheckAnswerCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        foreach (var chapter in DICT_CHAPTER.Para.Values)
        {
            foreach (var levelID in chapter.LEVELS)
            {
                // 完成某一个关卡
                if (data.PROGRESS[0] == levelID)
                {
                    ObjLevel level = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(chapter.ID, levelID);

                    // PROGRESS is [level ID, most hints allowed]. A completed level passes when
                    // the record shows it never entered, or when its hint count since the last
                    // entry is within the limit; with a limit of 2, 2 hints pass and 3 fail.
                    bool isOK = false;

                    // 开始并且完成
                    if (level.Completed && !level.Entered)
                    {
                        isOK = true;
                    }
                    else if (level.Completed && level.AnswerCount <= data.PROGRESS[1] && level.Entered)
                    {
                        isOK = true;
                    }

                    float pp = isOK ? 1.0f : 0.0f;

                    return pp;
                }
            }
        }

        return 0.0f;
    }

    private float GetFailCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        foreach (var chapter in DICT_CHAPTER.Para.Values)
        {
            foreach (var levelID in chapter.LEVELS)
            {
                // 完成某一个关卡
                if (data.PROGRESS[0] == levelID)
                {
                    ObjLevel level = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(chapter.ID, levelID);

                    // Same rule with failures: PROGRESS[1] is the most failures allowed on the
                    // attempt since EnterLevel reset the counter.
                    bool isOK = false;

                    // 开始并且完成
                    if (level.Completed && !level.Entered)
                    {
                        isOK = true;
                    }
                    else if (level.Completed && level.FailCount <= data.PROGRESS[1] && level.Entered)
                    {
                        isOK = true;
                    }

                    float pp = isOK ? 1.0f : 0.0f;

                    return pp;
                }
            }
        }

        return 0.0f;
    }

    private float GetStarsCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        float pp = 0.0f;

        // Only the one-value form, a total star target, is handled; any other PROGRESS length
        // gives 0.
        if (data.PROGRESS.Length == 1)
        {
            pp = GetTotalStarsCountAchievementProgress(data);
        }

        return pp;
    }

    /// <summary>
    /// 获取过关星星的总数
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private float GetTotalStarsCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        float pp = 0.0f;

        int totalStars = 0;
        ObjPlayer recoder = Singleton<GameSaver>.Instance.Recoder;

        foreach (var chapter in recoder.Chapters)
        {
            // ChapterHasStars counts each level ID once within a chapter.
            totalStars += chapter.ChapterHasStars();
        }

        data = DICT_ACHIEVEMENTS.Para[ID];
        // E.g. 12 stars against a target of 30 gives 0.4.
        pp = totalStars * 1.0f / data.PROGRESS[0];

        return pp;
    }
    /// <summary>
    /// 获取某一个关卡的星星数
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private float GetLevelStarsCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        float pp = 0.0f;

        ObjPlayer recoder = Singleton<GameSaver>.Instance.Recoder;
        data = DICT_ACHIEVEMENTS.Para[ID];

        foreach (var chapter in DICT_CHAPTER.Para.Values)
        {
            bool bValidate = false;
            foreach (var levelId in chapter.LEVELS)
            {
                if (data.PROGRESS[0] == levelId)
                {
                    ObjLevel level = recoder.FindLevelInChapter(chapter.ID, levelId);
                    pp = level.Stars * 1.0f / data.PROGRESS[1];
                    bValidate = true;
                    break;
                }
            }

            if (bValidate)
                break;
        }

        return pp;
    }

    private float GetDecorationCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        // Counts the decoration entries in the bag against PROGRESS[0].
        int decorationValue = Singleton<GameSaver>.Instance.Recoder.Bag.Decorations.Count;
        int target = data.PROGRESS[0];
        return decorationValue * 1.0f / target;
    }

    private float GetPetCountAchievementProgress(ACHIEVEMENTS_DATA data)
    {
        // One is subtracted from the pet count before comparing; with 3 pets and a target of 2 the
        // ratio is 2 / 2 = 1.
        int petCount = Singleton<GameSaver>.Instance.Recoder.Bag.GetPetCount() - 1;
        int target = data.PROGRESS[0];
        return petCount * 1.0f / target;
    }

    public void FillObject(csproto.CSGameAchievementInfo achievementInfo)
    {
        achievementInfo.id = (uint)ID;
        achievementInfo.point = (uint)AchievementPoint;
        // The int state goes out unchanged as a uint, so Received is sent as 2.
        achievementInfo.state = Convert.ToUInt32(State);
        achievementInfo.rate = Rate;
    }
}

[System.Serializable]
public class ObjShare : ObjBase
{
    /// <summary>
    /// 0 means the player has never shared.
    /// </summary>
    public double LastShareTime { get; set; }//毫秒为单位
    /// <summary>
    /// Number of distinct days with a share, since further shares on the same day do not raise it.
    /// </summary>
    public int ShareCount { get; set; }
    /// <summary>
    /// Length of the current run of share days.
    /// </summary>
    public int DailyShareCount { get; set; }

    public ObjShare()
    {
        LastShareTime = 0;
        ShareCount = 0;
        DailyShareCount = 0;
    }

    public void ShareGameSuccess()
    {
        // Only the whole days of this span are compared with those of LastShareTime, so a new day
        // starts at local midnight.
        TimeSpan curTimeSpan = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);

        if (LastShareTime == 0)
        {
            Debugger.LogDebug("[tovi] 首次分享游戏!!  Current TimeSpan = {0}", curTimeSpan);

            LastShareTime = curTimeSpan.TotalMilliseconds;
            ShareCount = 1;
            DailyShareCount = 1;
        }
        else
        {
            TimeSpan LastShareTimeSpan = TimeSpan.FromMilliseconds(LastShareTime);

            Debugger.LogDebug("[tovi] LastShareTime = {0} curTimeSpan = {1} ",
                             LastShareTimeSpan, curTimeSpan);

            // 是否为第二天了 
            if (curTimeSpan.Days != LastShareTimeSpan.Days)
            {
                ShareCount += 1;
                Debugger.LogDebug("[tovi]  ShareCount {0}", ShareCount);

                // E.g. day numbers 19000 then 19001 continue the streak, while 19000 then 19003
                // restart it.
                if (CheckDailyShare(curTimeSpan))
                {
                    DailyShareCount += 1;
                    Debugger.LogDebug("[tovi] 连续分享成功  已连续分享{0}天", DailyShareCount);
                }
                else
                {
                    // A broken streak restarts at 1, counting the share that breaks it.
                    DailyShareCount = 1;
                    Debugger.LogDebug("[tovi] 连续分享失败  连续分享次数重置");
                }

                // Updated only when the day changes, so it keeps the time of the first share of
                // its day.
                LastShareTime = curTimeSpan.TotalMilliseconds;
            }
            else
            {
                Debugger.LogDebug("[tovi] 今日的分享任务已完成!");
            }

        }
    }
    public bool CheckDailyShare(TimeSpan curShareTimeSpan)
    {

        TimeSpan LastShareTimeSpan = TimeSpan.FromMilliseconds(LastShareTime);
        Debugger.LogDebug("[tovi] curTimeSpan = {0}   LastShareTimeSpan = {1}", curShareTimeSpan, LastShareTimeSpan);

        // Whole-day difference: 0 (same day) or 1 (next day) keeps the streak, while a gap of two
        // or more days, or a clock set back before the last share, breaks it.
        int dayDiff = curShareTimeSpan.Days - LastShareTimeSpan.Days;
        Debugger.LogDebug("[tovi] dayDiff = {0} ", dayDiff);

        if (dayDiff <= 1 && dayDiff >= 0)
        {
            Debugger.LogDebug("[tovi] 连续分享");
            return true;
        }
        else
        {
            Debugger.LogDebug("[tovi] 连续分享任务失败");
            return false;
        }
    }
}

public enum RankType
{
    Rank_HOT = 0, //最热排行
    Rank_CLASS = 1, //段位排行
}

[System.Serializable]
public class ObjRank : ObjBase
{
    public int TotalExp { get; set; }
    public int SeasonRankPoint { get; set; }
    public int RankLevel { get; set; }

    public ObjRank()
    {
        TotalExp = 0;
        SeasonRankPoint = 0;
        RankLevel = 0;
    }
}

[System.Serializable]
public class ObjComment : ObjBase
{
    public int CommentID { get; set; }
    public string Message { get; set; }

    public ObjComment()
    {
        CommentID = 0;
        Message = "";
    }

}
