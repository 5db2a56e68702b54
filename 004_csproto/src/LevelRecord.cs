/*
 * Collects per-level play statistics (score, time, best combo, explosions, ads watched per reason,
 * how often each number is shown, and click counts) and copies them into a csproto.CSLevelRecord.
 * Callers feed it through the Add, Update and Set methods during play, then call FillCSInfo.
 * FillCSInfo flattens the two dictionaries: the ad tallies become three fixed counts, and the
 * number tallies become a repeated list.
 */
using System.Collections.Generic;

public class LevelRecord {
    /// <summary>
    /// The alias members share values with the originals, so an ad recorded as TriggerMine lands
    /// under the same dictionary key as Revive, and GetMoreTime lands with DoubleTime.
    /// </summary>
    public enum LevelAdReason {
        /// <summary>
        /// 倒计时
        /// </summary>
        TimesUp = 1,

        /// <summary>
        /// 复活
        /// </summary>
        Revive = 2,

        /// <summary>
        /// 加时间
        /// </summary>
        DoubleTime = 3,

        /// <summary>
        /// 双倍金币
        /// </summary>
        DoubleCoins = 4,

        // mines: the names the level controller uses
        TimeUp = TimesUp,
        TriggerMine = Revive,
        GetMoreTime = DoubleTime,
    }

    public int LevelID;
    /// <summary>
    /// 获得的金币
    /// </summary>
    public int Coins { get; private set; }
    public Dictionary<LevelAdReason, int> ADReasons;

    public int Size;
    public float UsedTime { get; private set; }
    public int Score { get; private set; }
    public int MaxCombo ;
    public int ExplosionCount;
    public int SafeMineNum { get; private set; }
    public int MarkMineNum { get; private set; }
    public Dictionary<int, int> NumberShowCount;
    public int TotalAction;
    public int TotalClick;
    public int TrueClick;
    public List<int> AutoUncover;
    public int TotalMineCount;

    public LevelRecord(int levelID) {
        LevelID = levelID;
        UsedTime = 0;
        Score = 0;
        ExplosionCount = 0;
        SafeMineNum = 0;
        MarkMineNum = 0;
        MaxCombo = 0;
        Coins = 0;
        TotalClick = 0;
        TotalAction = 0;
        TrueClick = 0;
        ADReasons = new Dictionary<LevelAdReason, int>();
        NumberShowCount = new Dictionary<int, int>();
        AutoUncover = new List<int>();
    }
    /// <summary>
    /// Creates a zero entry the first time a reason is seen, then increments it, so each value is
    /// the number of ads watched for that reason.
    /// </summary>
    public void AfterWatchingAd(LevelAdReason reason) {
        if (!ADReasons.ContainsKey(reason)) {
            ADReasons.Add(reason, 0);
        }
        ADReasons[reason]++;
    }

    /// <summary>
    /// Counts how often each number appears; calls with 1, 1 and 3 leave the dictionary as {1: 2,
    /// 3: 1}.
    /// </summary>
    public void UpdateNumberCount(int number) {
        if (!NumberShowCount.ContainsKey(number)) {
            NumberShowCount.Add(number, 1);
            return;
        }
        NumberShowCount[number]++;
    }

    public void AddExplosion() {
        ExplosionCount++;
    }

    /// <summary>
    /// Keeps only the highest combo seen; lower or equal values leave MaxCombo unchanged.
    /// </summary>
    public void UpdateCombo(int combo) {
        if (MaxCombo < combo) {
            MaxCombo = combo;
        }
    }

    public void AddScore(int score) {
        Score += score;
    }

    public void AddUsedTime(float usedTime) {
        UsedTime += usedTime;
    }
    /// <summary>
    /// Overwrites both counts rather than adding to them, so the last call wins.
    /// </summary>
    public void SetMineCount(int mineCount, int markMineCount) {
        SafeMineNum = mineCount;
        MarkMineNum = markMineCount;
    }
    /// <summary>
    /// Appends to csLevelRecord.numberCount without clearing it first, so the target record is
    /// expected to arrive with an empty list. levelAction, by contrast, is replaced with a new
    /// object on every call.
    /// </summary>
    public void FillCSInfo(csproto.CSLevelRecord csLevelRecord) {
        csLevelRecord.score = (uint)Score;
        csLevelRecord.mineCount = (uint)SafeMineNum;
        csLevelRecord.usedTime = UsedTime;
        csLevelRecord.levelID = (uint)LevelID;
        csLevelRecord.explosionCount = (uint)ExplosionCount;
        csLevelRecord.maxCombo = (uint)MaxCombo;
        csLevelRecord.markMineCount = (uint)MarkMineNum;
        csLevelRecord.size = (uint)Size;
        csLevelRecord.levelAction = new csproto.CSLevelAction();
        csLevelRecord.levelAction.AllClick = (uint)TotalClick;
        csLevelRecord.levelAction.ThreeBV = (uint)TrueClick;
        foreach (var i in AutoUncover) {
            csLevelRecord.levelAction.AutoUncover.Add((uint)i);
        }
        int doubleTimeAdCount = 0;
        int hpAdCount = 0;
        int timesUpAdCount = 0;
        // Only DoubleTime, Revive and TimesUp are exported; a DoubleCoins count stays in
        // ADReasons, and any reason with no entry is sent as zero.
        foreach (var reason in ADReasons.Keys) {
            switch (reason) {
                case LevelAdReason.DoubleTime:
                    doubleTimeAdCount = ADReasons[reason];
                    break;
                case LevelAdReason.Revive:
                    hpAdCount = ADReasons[reason];
                    break;
                case LevelAdReason.TimesUp:
                    timesUpAdCount = ADReasons[reason];
                    break;
            }
        }
        foreach (var shownNumber in NumberShowCount.Keys) {
            var csLevelNC = new csproto.CSLevelNumberCount();
            csLevelNC.number = (uint)shownNumber;
            csLevelNC.count = (uint)(NumberShowCount[shownNumber]);
            csLevelRecord.numberCount.Add(csLevelNC);
        }
        csLevelRecord.hpAdCount = (uint)hpAdCount;
        csLevelRecord.doubleTimeAdCount = (uint)doubleTimeAdCount;
        csLevelRecord.timesUpAdCount = (uint)timesUpAdCount;
    }

    /// <summary>
    /// Coins becomes the count recorded for number 0; if 0 was never shown, Coins keeps its
    /// previous value.
    /// </summary>
    public void UpdateCoins() {
        int coins = 0;
        if (NumberShowCount.TryGetValue(0, out coins)) {
            Coins = coins;
        }
    }

    /// <summary>
    /// AutoUncover holds the caller's list object itself, so later changes to that list appear in
    /// the next FillCSInfo.
    /// </summary>
    public void UpdateLevelClickCount(int totalClick, int totalAction, int trueClick, List<int> autoUncovers) {
        TotalAction = totalAction;
        TotalClick = totalClick;
        TrueClick = trueClick;
        AutoUncover = autoUncovers;
    }
}
