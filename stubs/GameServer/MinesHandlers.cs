// The stand-in server's answers to the minesweeper and the 7-day sign-in: records and milestones are taken as
// the request gives them, a level's time ranking has only the player, and the sign-in is kept here: one a day,
// the day's reward from the game's SIGN_ACTIVITY table (doubled when asked), a second one the same day refused.
using System;
using System.Linq;
using csproto;

public partial class Handlers
{
    static uint s_signedDays;
    static DateTime s_lastSignDay;
    static uint s_lastSignTime;

    static CSResSign Handle(CSReqSign req)
    {
        var res = new CSResSign();
        DateTime now = DateTimeOffset.UtcNow.LocalDateTime;
        if (s_signedDays > 0 && s_lastSignDay == now.Date)
        {
            res.result = 2;
        }
        else
        {
            SIGN_ACTIVITY_DATA day = DICT_SIGN_ACTIVITY.Para.Values.FirstOrDefault(d => d.DAY == s_signedDays + 1);
            if (day == null)
            {
                res.result = 0;
            }
            else
            {
                s_signedDays++;
                s_lastSignDay = now.Date;
                s_lastSignTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                res.result = 1;
                if (day.REWARD_TYPE == 1)
                {
                    res.ItemRewards.Add(new CSGameItem { ID = (uint)day.REWARD, Count = (uint)(day.REWARD_COUNT * (req.isDouble != 0 ? 2 : 1)) });
                }
                else
                {
                    res.HeadIconRewards.Add(new CSHeadIcon { ID = (uint)day.REWARD, Status = 1 });
                }
            }
        }
        res.SignRecord = new CSSignRecord { signedDays = s_signedDays, lastSignTime = s_lastSignTime };
        return res;
    }

    static CSResSaveGameRecord Handle(CSReqSaveGameRecord req)
    {
        var res = new CSResSaveGameRecord { result = (uint)CSProtoResult.C_PROTO_SUCCEED };
        CSGameRecord record = req.gameRecord;
        res.bestRecord = new CSBestRecord
        {
            score = record.baseScore + (uint)record.levelRecords.Sum(l => l.score) - record.loseScore,
            level = record.baseLevel + (uint)record.levelRecords.Count,
            time = record.levelRecords.Sum(l => l.usedTime),
            max_combo = record.maxCombo,
            mine_count = (uint)record.levelRecords.Sum(l => l.mineCount),
            rank = 1,
        };
        res.Rewards.AddRange(req.rewards);
        return res;
    }

    static CSResStartLevelGame Handle(CSReqStartLevelGame req)
    {
        return new CSResStartLevelGame { useTimeRankInfo = new CSUseTimeRankInfo { allPlayerCount = 1 } };
    }

    static CSResUpdateMilestone Handle(CSReqUpdateMilestone req)
    {
        return new CSResUpdateMilestone
        {
            milestone = new CSBattleMilestone { baseLevel = req.level, baseScore = req.totalScore, baseTime = (uint)req.levelUsedTime },
        };
    }

    static CSResUpdateLevelRecord Handle(CSReqUpdateLevelRecord req)
    {
        CSGameRecord record = req.gameRecord;
        uint level = record.levelRecords.Count > 0 ? record.levelRecords.Last().levelID : record.baseLevel;
        uint score = record.baseScore + (uint)record.levelRecords.Sum(l => l.score) - record.loseScore;
        var res = new CSResUpdateLevelRecord
        {
            Result = 1,
            gameType = (CSGameType)req.gameType,
            LastLevel = req.isLose != 0
                ? new CSBattleMilestone { baseLevel = level - 1, baseScore = 0 }
                : new CSBattleMilestone { baseLevel = level, baseScore = score },
        };
        res.GameItems.AddRange(req.Rewards);
        return res;
    }

    static CSResLevelUseTimeList Handle(CSReqLevelUseTimeList req)
    {
        return new CSResLevelUseTimeList { result = 1 };
    }
}
