// The stand-in server's answers to the code-puzzle screens of part 2: the custom-level hall and its
// matches and challenges, rankings, achievements, the exchange shop (pets, decorations), the shop and its
// payments, player info and name, the guide and sharing. What the server would hold in its database for
// them (the players' custom maps, the ranked players, the player's achievement level and daily matches) is
// kept in PuzzleWorld, which begins empty; the other answers are made from the request and the game's tables.
using System;
using System.Collections.Generic;
using System.Linq;
using csproto;

/// <summary>
/// The server's records for the puzzle screens: one player, the custom maps players have made (with the map
/// itself and its capture), the players of the season ranking.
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

    public static void Reset()
    {
        PlayerID = 0;
        CustomMaps.Clear();
        RankedPlayers.Clear();
        AchievementLevel = 0;
        DailyMatchCount = 0;
        UploadMapLimit = 5;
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

    static CSResEnterCustomLevelRankSys Handle(CSReqEnterCustomLevelRankSys req)
    {
        var mine = PuzzleWorld.CustomMaps.Where(m => m.Info.designerID == PuzzleWorld.PlayerID).ToList();
        return new CSResEnterCustomLevelRankSys
        {
            totalIncome = (uint)mine.Sum(m => m.Info.income),
            uploadMapLimit = PuzzleWorld.UploadMapLimit,
            uploadMapCount = (uint)mine.Count,
            maxMatchCount = PuzzleWorld.MaxMatchCount,
            dailyMatchCount = (uint)PuzzleWorld.DailyMatchCount,
            buyMatchTimePrice = PuzzleWorld.BuyMatchTimePrice,
        };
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

    static CSResReceiveDailyMissionReward Handle(CSReqReceiveDailyMissionReward req)
    {
        return new CSResReceiveDailyMissionReward { result = ReceiveResult.RRECEIVE_SUCCESS };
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
        return new CSResEnterRankSys
        {
            playerRankInfo = new CSPlayerRankInfo(),
            seasonInfo = new CSRankSeasonInfo
            {
                season = 1,
                seasonName = "1",
                seasonStartTime = (uint)now,
                seasonEndTime = (uint)(now + 30 * 24 * 3600),
                seasonLeftTime = 30 * 24 * 3600,
            },
        };
    }

    static CSResSeasonRankPointRanking Handle(CSReqSeasonRankPointRanking req)
    {
        var res = new CSResSeasonRankPointRanking { result = Result.Success };
        res.charLevelDatas.AddRange(PuzzleWorld.RankedPlayers.OrderByDescending(p => p.rankPoint));
        return res;
    }

    static CSResReceiveCustomMapReward Handle(CSReqReceiveCustomMapReward req)
    {
        return new CSResReceiveCustomMapReward { result = Result.Fail };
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

    static CSResBuyNewPet Handle(CSReqBuyNewPet req)
    {
        return new CSResBuyNewPet { result = DICT_EXCHANGE_SHOP.Para.ContainsKey((int)req.exchangeItemID) ? 1u : 0u };
    }

    static CSResChangeMainPet Handle(CSReqChangeMainPet req)
    {
        return new CSResChangeMainPet { result = DICT_PETS.Para.ContainsKey((int)req.petID) ? 1u : 0u };
    }

    static CSResBuyNewDecoration Handle(CSReqBuyNewDecoration req)
    {
        return new CSResBuyNewDecoration { result = DICT_EXCHANGE_SHOP.Para.ContainsKey((int)req.exchangeItemID) ? 1u : 0u };
    }

    static CSResUpdatePetDecorations Handle(CSReqUpdatePetDecorations req)
    {
        return new CSResUpdatePetDecorations { result = Result.Success };
    }

    // shop and payments

    static CSResBuyShopItem Handle(CSReqBuyShopItem req)
    {
        return new CSResBuyShopItem { result = DICT_SHOP.Para.ContainsKey((int)req.productID) ? Result.Success : Result.Fail };
    }

    /// <summary>A paid diamond row: the diamonds of its gift (the server keeps no bag, so the count is the gift's).</summary>
    static CSResChargeDiamond Handle(CSReqChargeDiamond req)
    {
        SHOP_DATA shop;
        GIFT_DATA gift;
        if (string.IsNullOrEmpty(req.transactionID) || !DICT_SHOP.Para.TryGetValue((int)req.shopItemID, out shop)
            || !DICT_GIFT.Para.TryGetValue(shop.REWARD, out gift))
            return new CSResChargeDiamond { result = ChargeResult.Error };
        return new CSResChargeDiamond { result = ChargeResult.CHARGE_RESULT_FINISH, diamondItem = PuzzleWorld.Items(gift.REWARD).First() };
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
        return new CSResFinishGuide();
    }

    static CSResShareGame Handle(CSReqShareGame req)
    {
        return new CSResShareGame { result = CSResShareGame.ShareResult._SUCCESS };
    }
}
