/*
 * Records the player's progress through chapters, their levels and the monsters killed in each,
 * checked against the chapter, level and shop config tables. A chapter builds one level record per
 * configured level, unlocks the free ones, and works out its sale status, its next chapter and its
 * star total. A level tracks entry, completion, stars and per-attempt fail and hint counts, and
 * reports start, completion and failure to GameDataManager. The FillObject methods nest chapter,
 * level and monster data into protobuf messages.
 */
using System;
using System.Collections.Generic;
using csproto;
using TelmeDex;

[System.Serializable]
public class ObjChapter : ObjBase
{
    /// <summary>
    /// Scratch list of the level IDs already counted by ChapterHasStars, rebuilt on each call.
    /// </summary>
    private List<int> m_levelsValidate;

    public int ID { get; set; }
    public bool Unlocked { get; set; }
    public bool Completed { get; set; }
    public bool Bought { get; set; }
    public List<ObjLevel> Levels { get; set; }

    public bool ChapterOnSell
    {
        get
        {
            // A chapter with no prerequisite (REQUIRE 0) counts as on sale.
            if (DICT_CHAPTER.Para[ID].REQUIRE == 0)
                return true;

            foreach (var shop in DICT_SHOP.Para.Values)
            {
                BOOKS_DATA book;
                // Looks for a book shop entry whose book contains this chapter; the first such
                // entry decides, and a chapter in no book is not on sale.
                if (shop.TYPE == (int)ShopItemType.Book && DICT_BOOKS.Para.TryGetValue(shop.REWARD, out book))
                {
                    foreach (var chapterId in book.CHAPTER_ID)
                    {
                        if (chapterId == ID)
                            return shop.SELL == (int)SellType.OnSell;
                    }
                }
            }

            return false;
        }
    }

    public int NextChapterID
    {
        get
        {
            int nextId = -1;
            // If several chapters require this one, the last one seen in the dictionary wins; -1
            // when none does.
            foreach (var pair in DICT_CHAPTER.Para)
            {
                if (pair.Value.REQUIRE == ID)
                    nextId = pair.Key;
            }

            return nextId;
        }
    }

    public ObjChapter()
    {
        ID = 0;
        Unlocked = false;
        Completed = false;
        Bought = false;
        Levels = new List<ObjLevel>();
    }

    public void ChapterCompleted()
    {
        Unlocked = true;
        Completed = true;
        Bought = true;
    }

    public void ChapterUnlocked()
    {
        // InitChapter rebuilds the level list from config, so this chapter's recorded level
        // progress is replaced.
        InitChapter(ID);
        Unlocked = true;
        Completed = false;
    }

    public void ChapterBougth()
    {
        Bought = true;
        foreach (var chapter in Singleton<GameSaver>.Instance.Recoder.Chapters)
        {
            // Buying unlocks the chapter only when its prerequisite chapter is completed; if it
            // was already unlocked, it becomes the current chapter instead.
            if (chapter.ID == DICT_CHAPTER.Para[ID].REQUIRE && chapter.Completed)
            {
                if (!Unlocked)
                    ChapterUnlocked();
                else
                    Singleton<GameSaver>.Instance.Recoder.CurChapter = ID;
            }
        }
    }

    public ObjLevel FindLevel(int levelId)
    {
        foreach (var level in Levels)
        {
            if (level.ID == levelId)
                return level;
        }

        // A missing level is created and stored, so this never returns null.
        return AddNewLevel(levelId);
    }

    public ObjLevel AddNewLevel(int levelId)
    {
        ObjLevel level = new ObjLevel();
        // Passing the chapter's Bought flag lets levels that are sold unlock at once in a bought
        // chapter.
        level.InitLevel(levelId, Bought);
        Levels.Add(level);
        return level;
    }

    public int LevelCompleted(int levelId, int stars)
    {
        FindLevel(levelId).LevelCompleted(stars);

        // Returns the level in this chapter whose REQUIRE is the completed level, e.g. completing
        // 101 returns 102 if 102 requires 101, and -1 when none does. The next level is not
        // unlocked here.
        foreach (var nextLevelId in DICT_CHAPTER.Para[ID].LEVELS)
        {
            if (DICT_LEVELS.Para[nextLevelId].REQUIRE == levelId)
                return nextLevelId;
        }

        return -1;
    }

    public void InitChapter(int id)
    {
        ID = id;
        Unlocked = false;
        Completed = false;

        // Chapters without a prerequisite are marked bought before their levels are built, so
        // their sold levels unlock as well.
        if (DICT_CHAPTER.Para[ID].REQUIRE == 0)
        {
            Bought = true;
            Unlocked = true;
        }

        Levels = new List<ObjLevel>();
        foreach (var levelId in DICT_CHAPTER.Para[ID].LEVELS)
            AddNewLevel(levelId);
    }

    public int ChapterHasStars()
    {
        int stars = 0;
        m_levelsValidate = new List<int>();
        for (int i = 0; i < Levels.Count; i++)
        {
            // Duplicate records of a level ID add their stars only once, using the first record.
            if (!m_levelsValidate.Contains(Levels[i].ID))
            {
                stars += Levels[i].Stars;
                m_levelsValidate.Add(Levels[i].ID);
            }
        }

        return stars;
    }

    public void ChapterDataVerify()
    {
        CHAPTER_DATA data = DICT_CHAPTER.Para[ID];
        ObjLevel invalidLevel = null;

        foreach (var level in Levels)
        {
            bool bValidate = false;
            foreach (var levelId in data.LEVELS)
            {
                if (levelId == level.ID)
                {
                    bValidate = true;
                    break;
                }
            }

            if (!bValidate)
                invalidLevel = level;
        }

        // Removal waits until after the loop because changing Levels during the foreach would
        // throw.
        if (invalidLevel != null)
            Levels.Remove(invalidLevel);
    }

    public void FillObject(csproto.CSGameChapterInfo chapterInfo)
    {
        chapterInfo.id = (uint)ID;
        chapterInfo.compeleted = Convert.ToUInt32(Completed);
        chapterInfo.unlock = Convert.ToUInt32(Unlocked);
        chapterInfo.bought = Convert.ToUInt32(Bought);

        foreach (var level in Levels)
        {
            var levelInfo = new csproto.CSGameLevelInfo();
            level.FillObject(levelInfo);
            chapterInfo.levels.Add(levelInfo);
        }
    }
}

[System.Serializable]
public class ObjLevel : ObjBase
{
    public int ID { get; set; }
    public bool Unlocked { get; set; }
    public bool Completed { get; set; }
    public bool Entered { get; set; }
    public int Stars { get; set; }
    public int FailCount { get; set; }
    public int AnswerCount { get; set; }
    public List<ObjMonster> Monsters { get; set; }

    public ObjLevel()
    {
        ID = 0;
        Unlocked = false;
        Completed = false;
        Entered = false;
        Stars = 0;
        FailCount = 0;
        AnswerCount = 0;
        Monsters = new List<ObjMonster>();
    }

    public void EnterLevel()
    {
        // Fail and hint counts restart on each entry, so the achievement limits apply to the
        // latest attempt.
        FailCount = 0;
        AnswerCount = 0;
        Entered = true;
        Singleton<GameSaver>.Instance.Recoder.LastSelectedLevel = ID;
        Singleton<GameSaver>.Instance.Recoder.CurLevel = ID;

        UnitySingleton<GameDataManager>.Instance.MissionBegin(ID.ToString());
    }

    public void LevelUnlocked()
    {
        Entered = false;
        Unlocked = true;
        Completed = false;
        Stars = 0;
    }

    public void LevelCompleted(int stars)
    {
        Entered = true;

        Unlocked = true;
        Completed = true;
        Stars = stars;
        UnitySingleton<GameDataManager>.Instance.MissionCompleted(ID.ToString());
    }

    public void InitLevel(int id, bool bBought)
    {
        ID = id;

        Entered = false;
        Unlocked = false;
        Completed = false;
        Stars = 0;
        FailCount = 0;
        AnswerCount = 0;
        Monsters = new List<ObjMonster>();
        LEVELS_DATA data = DICT_LEVELS.Para[id];

        // Only levels without a prerequisite start unlocked, and then only if they are free (SELL
        // 0) or the chapter is bought.
        if (data.REQUIRE == 0)// NoRequireLevel
        {
            if (data.SELL == 0 || bBought)
                LevelUnlocked();
        }

    }

    public void UpdateCheckAnswerCounter(int count)
    {
        AnswerCount += count;
    }

    public void UpdateFailCounter(int count, string failReason)
    {
        FailCount += count;

        // Reports the failure under the recorder's CurLevel, which EnterLevel sets to this level's
        // ID.
        UnitySingleton<GameDataManager>.Instance.MissionFailed(Singleton<GameSaver>.Instance.Recoder.CurLevel.ToString(), failReason);
    }

    public ObjMonster FindMonsterInThisLevel(int monsterID)
    {
        foreach (var monster in Monsters)
        {
            if (monsterID == monster.ID)
                return monster;
        }

        // Null when no kill record exists; AddNewMonster creates one.
        return null;
    }

    public ObjMonster AddNewMonster(int monsterID)
    {
        ObjMonster monster = new ObjMonster();
        monster.InitObjMonster(monsterID);
        Monsters.Add(monster);
        return monster;
    }

    public void FillObject(csproto.CSGameLevelInfo levelInfo)
    {
        levelInfo.id = (uint)ID;
        levelInfo.star = (uint)Stars;
        levelInfo.finish = Convert.ToUInt32(Completed);
        levelInfo.answerCount = (uint)AnswerCount;
        levelInfo.failCount = (uint)FailCount;
        levelInfo.unlock = Convert.ToUInt32(Unlocked);

        foreach (var monster in Monsters)
        {
            var monsterInfo = new csproto.CSGameMonsterInfo();
            monster.FillObject(monsterInfo);
            levelInfo.monsters.Add(monsterInfo);
        }
    }
}

[System.Serializable]
public class ObjMonster : ObjBase
{
    public int ID { get; set; }
    public int KillCount { get; set; }

    public ObjMonster()
    {
        ID = 0;
        KillCount = 0;
    }

    public void InitObjMonster(int id)
    {
        ID = id;
        KillCount = 0;
    }

    public void UpdateKillCount(int count)
    {
        // Adds to the count rather than replacing it.
        KillCount += count;
    }

    public void FillObject(csproto.CSGameMonsterInfo monsterInfo)
    {
        monsterInfo.id = (uint)ID;
        monsterInfo.killCount = (uint)KillCount;
    }
}
