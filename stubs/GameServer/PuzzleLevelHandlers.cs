// The stand-in server's answers to the code-puzzle screens of part 1, the main-line levels and the map editor: a
// level passed (its rewards from the level's row, its best stars kept in PuzzleWorld, the next level of its chapter
// unlocked by them, the chapter's certificate once all its stars are had), a custom map checked,
// uploaded (kept in PuzzleWorld, where the custom-level hall finds it) and measured.
using System;
using System.Linq;
using csproto;

public partial class Handlers
{
    /// <summary>
    /// Passing a level gives the level's reward tile, actions, behaviours and scenes (one of each), keeps its best
    /// stars, and hands the level back inside its chapter with the next level of the chapter, unlocked once the level
    /// it requires is passed and the chapter holds the stars it needs. The pass that brings the chapter all its stars
    /// (three a level) gives the chapter's certificate. Upload and three stars are the client's to decide.
    /// </summary>
    static CSResPassStoryLevel Handle(CSReqPassStoryLevel req)
    {
        var res = new CSResPassStoryLevel { result = Result.SUCC };
        TelmeDex.LEVELS_DATA level;
        CHAPTER_DATA chapterData;
        if (req.levelInfo == null || !DICT_LEVELS.Para.TryGetValue((int)req.levelInfo.id, out level)
            || !DICT_CHAPTER.Para.TryGetValue((int)req.chapterID, out chapterData) || !chapterData.LEVELS.Contains(level.ID))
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
        int allStars = 3 * chapterData.LEVELS.Length;
        bool wasFull = ChapterStars(chapterData) == allStars;
        int stars;
        PuzzleWorld.LevelStars.TryGetValue(level.ID, out stars);
        PuzzleWorld.LevelStars[level.ID] = Math.Max(stars, (int)req.levelInfo.star);

        var chapter = new CSGameChapterInfo { id = req.chapterID, unlock = 1, bought = 1 };
        chapter.compeleted = chapterData.LEVELS.All(PuzzleWorld.LevelStars.ContainsKey) ? 1u : 0u;
        chapter.levels.Add(req.levelInfo);
        int next = Array.IndexOf(chapterData.LEVELS, level.ID) + 1;
        TelmeDex.LEVELS_DATA nextLevel;
        if (next < chapterData.LEVELS.Length && DICT_LEVELS.Para.TryGetValue(chapterData.LEVELS[next], out nextLevel))
        {
            int nextStars;
            bool passed = PuzzleWorld.LevelStars.TryGetValue(nextLevel.ID, out nextStars);
            bool open = (nextLevel.REQUIRE == 0 || PuzzleWorld.LevelStars.ContainsKey(nextLevel.REQUIRE)) && ChapterStars(chapterData) >= nextLevel.NEED_STARS;
            chapter.levels.Add(new CSGameLevelInfo { id = (uint)nextLevel.ID, star = (uint)nextStars, finish = passed ? 1u : 0u, unlock = open || passed ? 1u : 0u });
        }
        res.updateChapters.Add(chapter);
        if (!wasFull && ChapterStars(chapterData) == allStars && chapterData.CER != 0)
        {
            res.chapterShowCertificate = req.chapterID;
            res.certificate = new CSItemInfo { id = (uint)chapterData.CER, count = 1, isNew = 1 };
        }
        return res;
    }

    static int ChapterStars(CHAPTER_DATA chapter)
    {
        return chapter.LEVELS.Sum(id => PuzzleWorld.LevelStars.TryGetValue(id, out int stars) ? stars : 0);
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
