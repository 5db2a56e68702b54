using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The town builder's jobs (A1-A27 of the survey), each through the game's own classes.</summary>
    public class TownTests
    {
        public TownTests()
        {
            Town.Boot();
        }

        // A2: a first run makes the town and its records; the autosave writes them; the next start loads them.
        [Fact]
        public void TheTownIsMadeOnTheFirstRunAndLoadedFromItsAutosave()
        {
            Town.Start();
            Assert.Equal(25, Town.Map.m_buildingDatas.Count);
            Assert.Equal(EBuildingType.Space, Town.At(0, 0).m_BUILDING_DATA.m_type);
            Assert.Equal(EBuildingType.Wasteland, Town.At(2, 0).m_BUILDING_DATA.m_type);
            Assert.Equal(500, Town.Count(Town.Gold));
            Town.SkipTutorial();
            Assert.True(Town.Buy(Town.House1, 0, 0));

            EngineLoop.RunUntil(() => File.Exists(GameSaver.m_savePath), 46 * 30);
            EngineLoop.RunUntil(() => { try { return XXXX.Load<ObjPlayer>(GameSaver.m_savePath) != null; } catch { return false; } }, 300);

            Town.Boot(Application.persistentDataPath);
            Town.Start();
            Assert.Equal(Town.House1, Town.IdAt(0, 0));
            Assert.Equal(400, Town.Count(Town.Gold));
            Assert.False(Town.Center.m_teacherMgr.IsTeaching);
        }
    }
}
