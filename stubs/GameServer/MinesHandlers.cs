// The stand-in server's answers to the minesweeper and the 7-day sign-in. What the server would hold in its database
// for them is kept in MinesWorld, which begins empty: from the records the client sends, each player's best endless
// run and the best time they passed each level in (the run's time until then), and the sign-in. Ranks, counts and
// time lists are made from those records; the sign-in is one a day, the day's reward from the game's SIGN_ACTIVITY
// table (doubled when asked), a second one the same day refused.
using System;
using System.Collections.Generic;
using System.Linq;
using csproto;

/// <summary>
/// The server's minesweeper records: the players (the connected one is PuzzleWorld.PlayerID, the server's one
/// player) with their best endless run and the best time they passed each level in, and the player's sign-in.
/// </summary>
public static class MinesWorld
{
    public class Player
    {
        public string ID;
        /// <summary>Base64 of the UTF-8 name, as the client reads names.</summary>
        public string Name = "";
        public CSBestRecord Best;
        public readonly Dictionary<uint, float> LevelTimes = new Dictionary<uint, float>();
    }

    public static readonly List<Player> Players = new List<Player>();
    public static uint SignedDays;
    /// <summary>Seconds since 1970 of the last sign-in.</summary>
    public static uint LastSignTime;

    public static void Reset()
    {
        Players.Clear();
        SignedDays = 0;
        LastSignTime = 0;
    }

    /// <summary>The connected player's records.</summary>
    public static Player Me
    {
        get
        {
            string id = PuzzleWorld.PlayerID.ToString();
            Player me = Players.Find(p => p.ID == id);
            if (me == null) Players.Add(me = new Player { ID = id });
            return me;
        }
    }

    /// <summary>A higher score first; of equal scores, the shorter time.</summary>
    public static bool Beats(CSBestRecord a, CSBestRecord b)
    {
        return a.score > b.score || (a.score == b.score && a.time < b.time);
    }

    /// <summary>The players with a time on the level, quickest first.</summary>
    public static List<Player> Timed(uint level)
    {
        return Players.Where(p => p.LevelTimes.ContainsKey(level)).OrderBy(p => p.LevelTimes[level]).ToList();
    }

    /// <summary>Keeps the time a level was passed in, where it is the player's best.</summary>
    public static void KeepTime(uint level, float time)
    {
        Player me = Me;
        float best;
        if (!me.LevelTimes.TryGetValue(level, out best) || time < best) me.LevelTimes[level] = time;
    }
}

public partial class Handlers
{
    static CSResSign Handle(CSReqSign req)
    {
        var res = new CSResSign();
        if (MinesWorld.SignedDays > 0 && DateTimeOffset.FromUnixTimeSeconds(MinesWorld.LastSignTime).LocalDateTime.Date == DateTime.Now.Date)
        {
            res.result = 2;
        }
        else
        {
            SIGN_ACTIVITY_DATA day = DICT_SIGN_ACTIVITY.Para.Values.FirstOrDefault(d => d.DAY == MinesWorld.SignedDays + 1);
            if (day == null)
            {
                res.result = 0;
            }
            else
            {
                MinesWorld.SignedDays++;
                MinesWorld.LastSignTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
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
        res.SignRecord = new CSSignRecord { signedDays = MinesWorld.SignedDays, lastSignTime = MinesWorld.LastSignTime };
        return res;
    }

    /// <summary>An endless run that ended: the reply is the player's best run and its rank among the players' best runs.</summary>
    static CSResSaveGameRecord Handle(CSReqSaveGameRecord req)
    {
        var res = new CSResSaveGameRecord { result = (uint)CSProtoResult.C_PROTO_SUCCEED };
        CSGameRecord record = req.gameRecord;
        var run = new CSBestRecord
        {
            score = record.baseScore + (uint)record.levelRecords.Sum(l => l.score) - record.loseScore,
            level = record.baseLevel + (uint)record.levelRecords.Count,
            time = record.levelRecords.Sum(l => l.usedTime),
            max_combo = record.maxCombo,
            mine_count = (uint)record.levelRecords.Sum(l => l.mineCount),
        };
        MinesWorld.Player me = MinesWorld.Me;
        if (me.Best == null || MinesWorld.Beats(run, me.Best)) me.Best = run;
        me.Best.rank = 1 + (uint)MinesWorld.Players.Count(p => p != me && p.Best != null && MinesWorld.Beats(p.Best, me.Best));
        res.bestRecord = me.Best;
        res.Rewards.AddRange(req.rewards);
        return res;
    }

    /// <summary>The players' times on the level about to be played.</summary>
    static CSResStartLevelGame Handle(CSReqStartLevelGame req)
    {
        List<MinesWorld.Player> timed = MinesWorld.Timed(req.level);
        var info = new CSUseTimeRankInfo { allPlayerCount = (uint)timed.Count };
        info.levelUseTimeDatas.AddRange(timed.Select(p => new CSLevelUseTimeInfo { playerID = p.ID, PlayerName = p.Name, usedTime = p.LevelTimes[req.level] }));
        return new CSResStartLevelGame { useTimeRankInfo = info };
    }

    /// <summary>An endless level passed, with the run's time until then: the player's time on that level.</summary>
    static CSResUpdateMilestone Handle(CSReqUpdateMilestone req)
    {
        MinesWorld.KeepTime(req.level, req.levelUsedTime);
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

    /// <summary>Each level the player has a time on: the player's time and rank there, the quickest player and how many
    /// players have a time on it.</summary>
    static CSResLevelUseTimeList Handle(CSReqLevelUseTimeList req)
    {
        var res = new CSResLevelUseTimeList { result = 1 };
        MinesWorld.Player me = MinesWorld.Me;
        foreach (uint level in me.LevelTimes.Keys.OrderBy(l => l))
        {
            List<MinesWorld.Player> timed = MinesWorld.Timed(level);
            MinesWorld.Player top = timed[0];
            res.levelUsedTimeList.Add(new CSLevelUseTimeItem
            {
                LevelID = level,
                MyUsedTime = me.LevelTimes[level],
                MyRank = (uint)timed.IndexOf(me) + 1,
                TopPlayerID = top.ID,
                TopPlayerName = top.Name,
                TopPlayerUsedTime = top.LevelTimes[level],
                PlayerNumber = (uint)timed.Count,
            });
        }
        return res;
    }
}
