// The stand-in server's answers to the code-puzzle screens of part 2: the custom-level hall and its
// matches and challenges, rankings, achievements, the exchange shop (pets, decorations), the shop and its
// payments, player info and name, the guide and sharing. What the server would hold in its database for
// them (the players' custom maps, the ranked players, the player's achievement level, daily matches and passes,
// the main-line levels passed, the guides finished, last season's points and the rewards taken, the player's bag
// and pets, the day of the last share) is kept in PuzzleWorld, which begins empty; the other answers are made from
// the request and the game's tables. A change in the player's bag or pets is pushed to the client
// (CSNotifyUpdateGameCharInfo) before the reply.
using System;
using System.Collections.Generic;
using System.Linq;
using csproto;

/// <summary>
/// The server's records for the puzzle screens: one player (with the items it holds, its pets and the day it last
/// shared), the custom maps players have made (with the map itself and its capture), the players of the season ranking.
/// </summary>
public static class PuzzleWorld
{
    public class CustomMap
    {
        public CSCustomLevelInfo Info;
        public MapDataInfo Map;
        public string CaptureB64;
        public int Fails;
    }

    /// <summary>The player id the server gave the client (the maps it designed are "mine").</summary>
    public static int PlayerID;
    public static readonly List<CustomMap> CustomMaps = new List<CustomMap>();
    public static readonly List<CSGameCharLevelData> RankedPlayers = new List<CSGameCharLevelData>();
    public static int AchievementLevel;
    public static int DailyMatchCount;
    public static uint UploadMapLimit = 5;
    public const int MaxMatchCount = 3;
    public const int BuyMatchTimePrice = 5;
    /// <summary>The best stars of each main-line level the player has passed.</summary>
    public static readonly Dictionary<int, int> LevelStars = new Dictionary<int, int>();
    public static readonly List<int> FinishedGuides = new List<int>();
    /// <summary>Other players' maps the player has passed today: as many as the day's matches light the day's stars and earn the daily rewards.</summary>
    public static readonly List<string> DailyPassedMaps = new List<string>();
    public static bool DailyRewardsReceived;
    /// <summary>The player's ranking: last season's points decide the season reward, which is taken once.</summary>
    public static CSPlayerRankInfo PlayerRank = new CSPlayerRankInfo();
    public static bool SeasonRewardReceived;
    /// <summary>The server's settings: the daily rewards, and each rank level's season gift (tiles), by its EXP row.</summary>
    public static readonly string[] DailyMissionRewards = { "220101:10" };
    public static readonly Dictionary<int, uint[]> SeasonGifts = new Dictionary<int, uint[]> { { 1, new uint[] { 2000002 } }, { 2, new uint[] { 2000001, 2000002 } } };
    /// <summary>The player's bag: item id to count.</summary>
    public static readonly Dictionary<int, uint> Bag = new Dictionary<int, uint>();
    /// <summary>The pets the player owns, with the decorations each wears.</summary>
    public static readonly List<CSGamePetInfo> Pets = new List<CSGamePetInfo>();
    public static DateTime LastShareDay;
    /// <summary>What an ad watched in the exchange shop gives: pet coins.</summary>
    public const int PetCoin = 220101;
    public const uint AdCoins = 10;

    public static void Reset()
    {
        PlayerID = 0;
        CustomMaps.Clear();
        RankedPlayers.Clear();
        AchievementLevel = 0;
        DailyMatchCount = 0;
        UploadMapLimit = 5;
        LevelStars.Clear();
        FinishedGuides.Clear();
        DailyPassedMaps.Clear();
        DailyRewardsReceived = false;
        PlayerRank = new CSPlayerRankInfo();
        SeasonRewardReceived = false;
        Bag.Clear();
        Pets.Clear();
        LastShareDay = DateTime.MinValue;
    }

    public static uint Count(int id)
    {
        uint count;
        Bag.TryGetValue(id, out count);
        return count;
    }

    /// <summary>Takes an exchange row's price from the bag; false (nothing taken) when the player holds too few.</summary>
    public static bool Pay(EXCHANGE_SHOP_DATA row)
    {
        if (Count(row.SPEND_ITEM) < row.SPEND_ITEM_COUNT) return false;
        Bag[row.SPEND_ITEM] = Count(row.SPEND_ITEM) - (uint)row.SPEND_ITEM_COUNT;
        return true;
    }

    /// <summary>Puts rewards in the bag; the push of those items at their new counts.</summary>
    public static CSNotifyUpdateGameCharInfo Give(List<CSItemInfo> rewards)
    {
        foreach (CSItemInfo item in rewards) Bag[(int)item.id] = Count((int)item.id) + item.count;
        return CharInfo(rewards.Select(item => (int)item.id).ToArray());
    }

    /// <summary>The push of the player's record: those items at their counts, every pet, every decoration owned.</summary>
    public static CSNotifyUpdateGameCharInfo CharInfo(params int[] items)
    {
        var info = new CSNotifyUpdateGameCharInfo();
        info.items.AddRange(items.Select(id => new CSItemInfo { id = (uint)id, count = Count(id) }));
        info.pets.AddRange(Pets);
        info.decorations.AddRange(Bag.Keys.Where(id => DICT_DECORATIONS.Para.ContainsKey(id)).Select(id => (uint)id));
        return info;
    }

    public static CustomMap Find(string mapID)
    {
        return CustomMaps.Find(m => m.Info.mapID == mapID);
    }

    /// <summary>The map a match hands out: another player's, the one played least.</summary>
    public static CustomMap Match()
    {
        return CustomMaps.Where(m => m.Info.designerID != PlayerID).OrderBy(m => m.Info.runTimes).FirstOrDefault();
    }

    /// <summary>A challenge's end: one run more, and the share of failed runs.</summary>
    public static void Played(string mapID, bool failed)
    {
        CustomMap map = Find(mapID);
        if (map == null) return;
        map.Info.runTimes++;
        if (failed) map.Fails++;
        map.Info.failRatio = (float)map.Fails / map.Info.runTimes;
    }

    /// <summary>The day's rewards while they wait: as many of others' maps passed today as the day's matches, the rewards not taken.</summary>
    public static List<CSItemInfo> DailyRewards()
    {
        return DailyPassedMaps.Count >= MaxMatchCount && !DailyRewardsReceived ? Items(DailyMissionRewards) : new List<CSItemInfo>();
    }

    /// <summary>
    /// The gift of the rank level last season's points reached (the first EXP row above them, else the top one),
    /// while it is not taken; none for a player who had no points.
    /// </summary>
    public static List<CSItemInfo> SeasonRewards()
    {
        List<EXP_DATA> levels = DICT_EXP.Para.Values.OrderBy(e => e.EXP).ToList();
        EXP_DATA level = levels.FirstOrDefault(e => PlayerRank.lastSeasonRankPoint < e.EXP) ?? levels.LastOrDefault();
        uint[] gift;
        if (SeasonRewardReceived || PlayerRank.lastSeasonRankPoint == 0 || level == null || !SeasonGifts.TryGetValue(level.ID, out gift))
            return new List<CSItemInfo>();
        return gift.Select(id => new CSItemInfo { id = id, count = 1 }).ToList();
    }

    /// <summary>"id:count" reward strings of the tables as items.</summary>
    public static List<CSItemInfo> Items(IEnumerable<string> rewards)
    {
        var items = new List<CSItemInfo>();
        foreach (string reward in rewards ?? new string[0])
        {
            string[] pair = reward.Split(':');
            items.Add(new CSItemInfo { id = uint.Parse(pair[0]), count = uint.Parse(pair[1]) });
        }
        return items;
    }
}

public partial class Handlers
{
    // custom-level hall

    /// <summary>
    /// The hall's state, with the day's stars and rewards; a guide of the hall the player has not finished (its first
    /// step in the teacher table) is pushed before it.
    /// </summary>
    static object[] Handle(CSReqEnterCustomLevelRankSys req)
    {
        var mine = PuzzleWorld.CustomMaps.Where(m => m.Info.designerID == PuzzleWorld.PlayerID).ToList();
        var res = new CSResEnterCustomLevelRankSys
        {
            totalIncome = (uint)mine.Sum(m => m.Info.income),
            uploadMapLimit = PuzzleWorld.UploadMapLimit,
            uploadMapCount = (uint)mine.Count,
            passStarCount = (uint)Math.Min(PuzzleWorld.DailyPassedMaps.Count, PuzzleWorld.MaxMatchCount),
            maxMatchCount = PuzzleWorld.MaxMatchCount,
            dailyMatchCount = (uint)PuzzleWorld.DailyMatchCount,
            buyMatchTimePrice = PuzzleWorld.BuyMatchTimePrice,
        };
        res.dailyMissionRewards.AddRange(PuzzleWorld.DailyRewards());
        TEACHER_DATA guide = DICT_TEACHER.Para.Values.FirstOrDefault(t => t.SCENE == (int)TeacherScene.UILevelCustomRank && t.PRE_ID == 0
            && !PuzzleWorld.FinishedGuides.Contains(t.ID));
        return new object[] { guide == null ? null : new CSNotifyTriggerGuide { guideID = (uint)guide.ID }, res };
    }

    static CSResCheckCustomLevels Handle(CSReqCheckCustomLevels req)
    {
        var res = new CSResCheckCustomLevels { result = Result.Success };
        res.customLevels.AddRange(PuzzleWorld.CustomMaps.Where(m => m.Info.designerID == PuzzleWorld.PlayerID).Select(m => m.Info));
        return res;
    }

    static CSResHottestCustomLevelRanking Handle(CSReqHottestCustomLevelRanking req)
    {
        var res = new CSResHottestCustomLevelRanking { result = Result.Success };
        foreach (var map in PuzzleWorld.CustomMaps.OrderByDescending(m => m.Info.likeCount).Skip(Math.Max(req.index, 0)))
        {
            res.customLevelRankInfos.Add(new CSCustonLevelRankInfoItem { customLevelInfos = map.Info });
        }
        return res;
    }

    static CSResLikeCustomMap Handle(CSReqLikeCustomMap req)
    {
        PuzzleWorld.CustomMap map = PuzzleWorld.Find(req.mapId);
        if (map != null) map.Info.likeCount++;
        return new CSResLikeCustomMap { likeCount = map == null ? 0 : map.Info.likeCount };
    }

    static CSResDeleteCustomMap Handle(CSReqDeleteCustomMap req)
    {
        PuzzleWorld.CustomMaps.RemoveAll(m => m.Info.mapID == req.mapID && m.Info.designerID == PuzzleWorld.PlayerID);
        return new CSResDeleteCustomMap();
    }

    static CSResEnterCustomLevel Handle(CSReqEnterCustomLevel req)
    {
        PuzzleWorld.CustomMap map = PuzzleWorld.Find(req.mapId);
        if (map == null || map.Map == null) return new CSResEnterCustomLevel { result = Result.Fail };
        return new CSResEnterCustomLevel { result = Result.Success, mapData = map.Map };
    }

    static CSResBuyUploadMapLimit Handle(CSReqBuyUploadMapLimit req)
    {
        return new CSResBuyUploadMapLimit { uploadLimit = ++PuzzleWorld.UploadMapLimit };
    }

    static CSResCustomMapCapture Handle(CSReqCustomMapCapture req)
    {
        PuzzleWorld.CustomMap map = PuzzleWorld.Find(req.mapID);
        if (map == null || string.IsNullOrEmpty(map.CaptureB64)) return new CSResCustomMapCapture { result = 0, mapID = req.mapID };
        return new CSResCustomMapCapture { result = 1, mapID = req.mapID, capture_b64 = map.CaptureB64, capture_name = map.Info.fileName };
    }

    static object[] Handle(CSReqReceiveDailyMissionReward req)
    {
        List<CSItemInfo> rewards = PuzzleWorld.DailyRewards();
        if (rewards.Count == 0) return new object[] { new CSResReceiveDailyMissionReward { result = ReceiveResult.NO_REWARDS } };
        PuzzleWorld.DailyRewardsReceived = true;
        var res = new CSResReceiveDailyMissionReward { result = ReceiveResult.RRECEIVE_SUCCESS };
        res.rewards.AddRange(rewards);
        return new object[] { PuzzleWorld.Give(rewards), res };
    }

    // matches and challenges

    static CSResMatchCustomMap Handle(CSReqMatchCustomMap req)
    {
        if (PuzzleWorld.DailyMatchCount >= PuzzleWorld.MaxMatchCount)
            return new CSResMatchCustomMap { result = CSResMatchCustomMap.MatchResult.Match_MATCH_TIME_HAS_ENOUGH };
        PuzzleWorld.CustomMap map = PuzzleWorld.Match();
        if (map == null) return new CSResMatchCustomMap { result = CSResMatchCustomMap.MatchResult.Match_FAIL };
        PuzzleWorld.DailyMatchCount++;
        return new CSResMatchCustomMap { result = CSResMatchCustomMap.MatchResult.Match_SUCCESS, customMap = map.Info };
    }

    static CSResBuyCustomMapMatching Handle(CSReqBuyCustomMapMatching req)
    {
        PuzzleWorld.CustomMap map = PuzzleWorld.Match();
        if (map == null) return new CSResBuyCustomMapMatching { result = CSResBuyCustomMapMatching.BuyMatchingResult.BuyMatching_NONE };
        return new CSResBuyCustomMapMatching { result = CSResBuyCustomMapMatching.BuyMatchingResult.BuyMatching_SUCCESS, customMap = map.Info };
    }

    static CSResRunCustomLevel Handle(CSReqRunCustomLevel req)
    {
        return new CSResRunCustomLevel();
    }

    static CSResPassCustomLevel Handle(CSReqPassCustomLevel req)
    {
        PuzzleWorld.Played(req.mapId, false);
        PuzzleWorld.CustomMap map = PuzzleWorld.Find(req.mapId);
        if (map != null && map.Info.designerID != PuzzleWorld.PlayerID && !PuzzleWorld.DailyPassedMaps.Contains(req.mapId))
            PuzzleWorld.DailyPassedMaps.Add(req.mapId);
        return new CSResPassCustomLevel();
    }

    static CSResFailCustomMap Handle(CSReqFailCustomMap req)
    {
        PuzzleWorld.Played(req.mapID, true);
        return new CSResFailCustomMap();
    }

    static CSResQuitCustomMap Handle(CSReqQuitCustomMap req)
    {
        PuzzleWorld.Played(req.mapID, true);
        return new CSResQuitCustomMap();
    }

    // rankings and seasons

    static CSResEnterRankSys Handle(CSReqEnterRankSys req)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var res = new CSResEnterRankSys
        {
            playerRankInfo = PuzzleWorld.PlayerRank,
            seasonInfo = new CSRankSeasonInfo
            {
                season = 1,
                seasonName = "1",
                seasonStartTime = (uint)now,
                seasonEndTime = (uint)(now + 30 * 24 * 3600),
                seasonLeftTime = 30 * 24 * 3600,
            },
        };
        res.customLevelRewards.AddRange(PuzzleWorld.SeasonRewards());
        foreach (var gift in PuzzleWorld.SeasonGifts.Where(g => DICT_EXP.Para.ContainsKey(g.Key)))
        {
            var info = new CSSeasonGiftInfo { giftName = DICT_EXP.Para[gift.Key].LEVEL_NAME };
            info.rewards.AddRange(gift.Value);
            res.seasonInfo.seasonGifts.Add(info);
        }
        return res;
    }

    static CSResSeasonRankPointRanking Handle(CSReqSeasonRankPointRanking req)
    {
        var res = new CSResSeasonRankPointRanking { result = Result.Success };
        res.charLevelDatas.AddRange(PuzzleWorld.RankedPlayers.OrderByDescending(p => p.rankPoint));
        return res;
    }

    static object[] Handle(CSReqReceiveCustomMapReward req)
    {
        List<CSItemInfo> rewards = PuzzleWorld.SeasonRewards();
        if (rewards.Count == 0) return new object[] { new CSResReceiveCustomMapReward { result = Result.Fail } };
        PuzzleWorld.SeasonRewardReceived = true;
        var res = new CSResReceiveCustomMapReward { result = Result.Success };
        res.rewards.AddRange(rewards);
        return new object[] { PuzzleWorld.Give(rewards), res };
    }

    // achievements

    static CSResUpdateAchievementLevel Handle(CSReqUpdateAchievementLevel req)
    {
        ACHIEVEMENTS_LEVEL_DATA next;
        if (!DICT_ACHIEVEMENTS_LEVEL.Para.TryGetValue(PuzzleWorld.AchievementLevel + 1, out next))
            return new CSResUpdateAchievementLevel { result = Result.Fail, achievementLevel = (uint)PuzzleWorld.AchievementLevel };
        PuzzleWorld.AchievementLevel = next.ID;
        var res = new CSResUpdateAchievementLevel { result = Result.Success, achievementLevel = (uint)next.ID };
        res.rewards.AddRange(PuzzleWorld.Items(next.REWARD));
        return res;
    }

    // exchange shop: pets and decorations

    /// <summary>A pet not owned yet, for its price in coins; refused when the player holds too few.</summary>
    static object[] Handle(CSReqBuyNewPet req)
    {
        EXCHANGE_SHOP_DATA row;
        if (!DICT_EXCHANGE_SHOP.Para.TryGetValue((int)req.exchangeItemID, out row) || PuzzleWorld.Pets.Exists(p => p.id == row.REWARD)
            || !PuzzleWorld.Pay(row))
            return new object[] { new CSResBuyNewPet { result = 0 } };
        PuzzleWorld.Pets.Add(new CSGamePetInfo { id = (uint)row.REWARD });
        return new object[] { PuzzleWorld.CharInfo(row.SPEND_ITEM), new CSResBuyNewPet { result = 1 } };
    }

    static CSResChangeMainPet Handle(CSReqChangeMainPet req)
    {
        return new CSResChangeMainPet { result = DICT_PETS.Para.ContainsKey((int)req.petID) ? 1u : 0u };
    }

    /// <summary>A decoration not owned yet, for its price in coins; refused when the player holds too few.</summary>
    static object[] Handle(CSReqBuyNewDecoration req)
    {
        EXCHANGE_SHOP_DATA row;
        if (!DICT_EXCHANGE_SHOP.Para.TryGetValue((int)req.exchangeItemID, out row) || PuzzleWorld.Count(row.REWARD) > 0
            || !PuzzleWorld.Pay(row))
            return new object[] { new CSResBuyNewDecoration { result = 0 } };
        PuzzleWorld.Bag[row.REWARD] = 1;
        return new object[] { PuzzleWorld.CharInfo(row.SPEND_ITEM, row.REWARD), new CSResBuyNewDecoration { result = 1 } };
    }

    /// <summary>What a pet the player owns wears now; refused for a decoration the player does not own.</summary>
    static object[] Handle(CSReqUpdatePetDecorations req)
    {
        CSGamePetInfo pet = PuzzleWorld.Pets.Find(p => p.id == req.petID);
        if (pet == null || req.dressUp.Exists(id => PuzzleWorld.Count((int)id) == 0))
            return new object[] { new CSResUpdatePetDecorations { result = Result.Fail } };
        pet.decorations.Clear();
        pet.decorations.AddRange(req.dressUp);
        return new object[] { PuzzleWorld.CharInfo(), new CSResUpdatePetDecorations { result = Result.Success } };
    }

    /// <summary>An ad watched to its end gives the exchange shop's coins.</summary>
    static object[] Handle(CSReqWatchAdvertisement req)
    {
        return new object[]
        {
            PuzzleWorld.Give(new List<CSItemInfo> { new CSItemInfo { id = PuzzleWorld.PetCoin, count = PuzzleWorld.AdCoins } }),
            new CSResWatchAdvertisement { result = Result.Succeed, itemID = PuzzleWorld.PetCoin, itemCount = PuzzleWorld.AdCoins },
        };
    }

    // shop and payments

    static CSResBuyShopItem Handle(CSReqBuyShopItem req)
    {
        return new CSResBuyShopItem { result = DICT_SHOP.Para.ContainsKey((int)req.productID) ? Result.Success : Result.Fail };
    }

    /// <summary>A paid diamond row: the diamonds of its gift go to the bag; the answer is the player's new count.</summary>
    static CSResChargeDiamond Handle(CSReqChargeDiamond req)
    {
        SHOP_DATA shop;
        GIFT_DATA gift;
        if (string.IsNullOrEmpty(req.transactionID) || !DICT_SHOP.Para.TryGetValue((int)req.shopItemID, out shop)
            || !DICT_GIFT.Para.TryGetValue(shop.REWARD, out gift))
            return new CSResChargeDiamond { result = ChargeResult.Error };
        CSItemInfo diamonds = PuzzleWorld.Items(gift.REWARD).First();
        diamonds.count += PuzzleWorld.Count((int)diamonds.id);
        PuzzleWorld.Bag[(int)diamonds.id] = diamonds.count;
        return new CSResChargeDiamond { result = ChargeResult.CHARGE_RESULT_FINISH, diamondItem = diamonds };
    }

    static CSResUpdateBuyRecord Handle(CSReqUpdateBuyRecord req)
    {
        return new CSResUpdateBuyRecord();
    }

    static CSResPay Handle(CSReqPay req)
    {
        return new CSResPay
        {
            Result = 1,
            Detail = new CSPayInfo { ProductID = req.ProductID, OrderID = Guid.NewGuid().ToString("N"), Extension = req.ProductPrice.ToString() },
        };
    }

    // player info, name, logout

    static CSResShowPlayerInfo Handle(CSReqShowPlayerInfo req)
    {
        var res = new CSResShowPlayerInfo();
        res.arenaAchievements.AddRange(DICT_ARENA_ACHIEVEMENT.Para.Keys.Select(id => new CSArenaAchievementInfo { id = (uint)id }));
        return res;
    }

    static CSResUpdatePlayerName Handle(CSReqUpdatePlayerName req)
    {
        return new CSResUpdatePlayerName
        {
            result = string.IsNullOrEmpty(req.playerName) ? UpdatePlayerNameretType.UPDATE_NULL_NAME : UpdatePlayerNameretType.UPDATE_OK,
        };
    }

    static CSResAccountLogout Handle(CSReqAccountLogout req)
    {
        return new CSResAccountLogout { Result = 1 };
    }

    // guide and sharing

    static CSResFinishGuide Handle(CSReqFinishGuide req)
    {
        PuzzleWorld.FinishedGuides.Add((int)req.guideID);
        return new CSResFinishGuide();
    }

    /// <summary>One share a day counts; another the same day is answered as already shared.</summary>
    static CSResShareGame Handle(CSReqShareGame req)
    {
        if (PuzzleWorld.LastShareDay == DateTime.Today) return new CSResShareGame { result = CSResShareGame.ShareResult._HASSAHRE };
        PuzzleWorld.LastShareDay = DateTime.Today;
        return new CSResShareGame { result = CSResShareGame.ShareResult._SUCCESS };
    }
}
