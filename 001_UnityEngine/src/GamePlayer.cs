using System.Collections.Generic;

public partial class GamePlayer : Singleton<GamePlayer>
{
    /// <summary>
    /// Takes the chapters the server reports (after a level is passed) into the player's record: each chapter's
    /// state and, level by level, stars, pass, unlock, counters and monsters killed.
    /// </summary>
    public void UpdateChapterInfo(List<csproto.CSGameChapterInfo> chapters)
    {
        // Each chapter and level id in the push is cast from the message's unsigned field to int.
        ObjPlayer recoder = Singleton<GameSaver>.Instance.Recoder;
        foreach (csproto.CSGameChapterInfo chapterInfo in chapters)
        {
            ObjChapter chapter = recoder.FindChapter((int)chapterInfo.id);
            // A chapter missing from the record is logged and skipped; the other chapters still
            // update.
            if (chapter == null)
            {
                Debugger.LogError("[dev] chapter {0} from the server is not in the chapter table", chapterInfo.id);
                continue;
            }
            // Any nonzero flag counts as true.
            chapter.Completed = chapterInfo.compeleted != 0;
            chapter.Unlocked = chapterInfo.unlock != 0;
            chapter.Bought = chapterInfo.bought != 0;

            foreach (csproto.CSGameLevelInfo levelInfo in chapterInfo.levels)
            {
                // The level is used without a null check, so every level id the server sends must
                // exist in that chapter.
                ObjLevel level = chapter.FindLevel((int)levelInfo.id);
                level.Stars = (int)levelInfo.star;
                level.Completed = levelInfo.finish != 0;
                level.Unlocked = levelInfo.unlock != 0;
                level.AnswerCount = (int)levelInfo.answerCount;
                level.FailCount = (int)levelInfo.failCount;
                foreach (csproto.CSGameMonsterInfo monsterInfo in levelInfo.monsters)
                {
                    // Monsters not yet in the level are added. Kill counts are overwritten with
                    // the server's values, not added to.
                    ObjMonster monster = level.FindMonsterInThisLevel((int)monsterInfo.id) ?? level.AddNewMonster((int)monsterInfo.id);
                    monster.KillCount = (int)monsterInfo.killCount;
                }
            }
        }
    }

    /// <summary>
    /// Takes what the server pushes of the player's record (CSNotifyUpdateGameCharInfo) into it: items at their new
    /// counts, each pet (a new one set up) with what it wears, and all the decorations owned.
    /// </summary>
    public void UpdateCharInfo(csproto.CSNotifyUpdateGameCharInfo charInfo)
    {
        ObjPlayer recoder = Singleton<GameSaver>.Instance.Recoder;
        foreach (csproto.CSItemInfo item in charInfo.items)
        {
            recoder.Bag.UpdateItem((int)item.id, (int)item.count);
        }
        foreach (csproto.CSGamePetInfo petInfo in charInfo.pets)
        {
            // Pets missing from the push stay in the bag; only those listed are created or
            // updated.
            ObjPet pet = recoder.FindPet((int)petInfo.id);
            if (pet == null)
            {
                pet = new ObjPet();
                pet.InitPet((int)petInfo.id);
                recoder.Bag.Pets.Add(pet);
            }
            pet.UpdateDecorations(petInfo.decorations.ConvertAll(id => (int)id));
        }
        // The whole decoration list is replaced, so a decoration absent from this push leaves the
        // bag.
        recoder.Bag.Decorations = charInfo.decorations.ConvertAll(id => (int)id);
    }

    /// <summary>
    /// puzzle: the player plays as a guest (no account logged in); a guest may not buy in the shop.
    /// </summary>
    public bool IsGuest
    {
        get { return Singleton<LoginBase>.Instance.IsGuest; }
    }
}
