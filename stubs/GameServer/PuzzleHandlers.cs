// The stand-in server's answers to the code-puzzle version's main-line levels and map editor: a level passed
// (its rewards from the level's row, the chapter as the client reports it), a custom map checked, uploaded and
// measured.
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

    static CSResCheckCanUploadCustomMap Handle(CSReqCheckCanUploadCustomMap req)
    {
        return new CSResCheckCanUploadCustomMap { result = Result.SUCC };
    }

    /// <summary>
    /// A map is taken when it was passed with three stars; its complexity is measured as the reply to a measure
    /// request is.
    /// </summary>
    static CSResUploadCustomLevel Handle(CSReqUploadCustomLevel req)
    {
        if (req.starCount < 3)
        {
            return new CSResUploadCustomLevel { result = CSResUploadCustomLevel.UploadResult.UPLOAD_RES_STAR_NOT_ENOUGH };
        }
        var info = new CSCustomLevelInfo { complexity = Complexity(req.actionCount.Sum(a => a.actionCount), req.behaviorCount.Sum(b => b.count), req.decorationTileCount) };
        return new CSResUploadCustomLevel { result = CSResUploadCustomLevel.UploadResult.UPLOAD_RES_SUCESS, customLevelInfo = info };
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
