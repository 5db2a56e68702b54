// The stand-in server's answers to the code-puzzle screens of part 1, the main-line levels and the map editor: a
// level passed (its rewards from the level's row, the chapter as the client reports it), a custom map checked,
// uploaded (kept in PuzzleWorld, where the custom-level hall finds it) and measured.
using System.Linq;
using csproto;

public partial class Handlers
{
    /// <summary>
    /// Passing a level gives the level's reward tile, actions, behaviours and scenes (one of each), and hands the
    /// level back inside its chapter, with the stars and counters the client sent. Upload and three stars are the
    /// client's to decide; the server only answers.
    /// </summary>
    static CSResPassStoryLevel Handle(CSReqPassStoryLevel req)
    {
        var res = new CSResPassStoryLevel { result = Result.SUCC };
        TelmeDex.LEVELS_DATA level;
        if (req.levelInfo == null || !DICT_LEVELS.Para.TryGetValue((int)req.levelInfo.id, out level))
        {
            res.result = Result.Fail;
            return res;
        }
        var rewards = new[] { level.REWARD_TILE }
            .Concat(level.REWARD_ACTION ?? new int[0])
            .Concat(level.REWARD_BEHAVIOR ?? new int[0])
            .Concat(level.REWARD_SCENES ?? new int[0])
            .Where(id => id != 0);
        foreach (int id in rewards)
        {
            res.levelRewards.Add(new CSItemInfo { id = (uint)id, count = 1, isNew = 1 });
        }
        var chapter = new CSGameChapterInfo { id = req.chapterID, unlock = 1, bought = 1 };
        chapter.levels.Add(req.levelInfo);
        res.updateChapters.Add(chapter);
        return res;
    }

    /// <summary>
    /// A map not uploaded yet is refused once the player has as many maps up as the upload limit.
    /// </summary>
    static CSResCheckCanUploadCustomMap Handle(CSReqCheckCanUploadCustomMap req)
    {
        int mine = PuzzleWorld.CustomMaps.Count(m => m.Info.designerID == PuzzleWorld.PlayerID);
        bool full = PuzzleWorld.Find(req.mapID) == null && mine >= PuzzleWorld.UploadMapLimit;
        return new CSResCheckCanUploadCustomMap { result = full ? Result.Fail : Result.SUCC };
    }

    /// <summary>
    /// A map is taken when it was passed with three stars: a new one gets an id, an uploaded one (its id sent) is
    /// replaced; its complexity is measured as a measure request's is.
    /// </summary>
    static CSResUploadCustomLevel Handle(CSReqUploadCustomLevel req)
    {
        if (req.starCount < 3)
        {
            return new CSResUploadCustomLevel { result = CSResUploadCustomLevel.UploadResult.UPLOAD_RES_STAR_NOT_ENOUGH };
        }
        PuzzleWorld.CustomMap map = PuzzleWorld.Find(req.map_id);
        if (map == null)
        {
            map = new PuzzleWorld.CustomMap { Info = new CSCustomLevelInfo { mapID = "map" + (PuzzleWorld.CustomMaps.Count + 1), designerID = PuzzleWorld.PlayerID } };
            PuzzleWorld.CustomMaps.Add(map);
        }
        map.Info.mapName = req.mapName;
        map.Info.fileName = req.fileName;
        map.Info.stars = (int)req.starCount;
        map.Info.complexity = Complexity(req.actionCount.Sum(a => a.actionCount), req.behaviorCount.Sum(b => b.count), req.decorationTileCount);
        map.Map = req.mapData;
        map.CaptureB64 = req.capture_b64;
        return new CSResUploadCustomLevel { result = CSResUploadCustomLevel.UploadResult.UPLOAD_RES_SUCESS, customLevelInfo = map.Info };
    }

    static CSResCalculateCustomMapCompelexity Handle(CSReqCalculateCustomMapCompelexity req)
    {
        return new CSResCalculateCustomMapCompelexity { Complexity = Complexity(req.actionCount.Sum(a => a.actionCount), req.behaviorCount.Sum(b => b.count), req.decorationTileCount) };
    }

    /// <summary>
    /// The stand-in's own measure of a map (the game shows it with one decimal after its own rounding): a point for
    /// each action of the answer and each behaviour on the map, and one for every four decoration tiles.
    /// </summary>
    static uint Complexity(long actions, long behaviours, uint decorations)
    {
        return (uint)(actions + behaviours + decorations / 4);
    }
}
