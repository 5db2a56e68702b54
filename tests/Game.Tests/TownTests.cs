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
    
        static void Play() { EngineLoop.Run(90); }

        // A3: a building card bought onto an empty cell places the building and takes its price; without the
        // money the card stays unbought.
        [Fact]
        public void BuyingAHouseCardPlacesTheHouseAndCostsItsPrice()
        {
            Town.Start();
            Town.SkipTutorial();
            double price = Town.Recoder.m_buildingShop.GetNormalBuildingCard(Town.House1).m_price.m_count;

            Assert.True(Town.Buy(Town.House1, 0, 0));
            Play();

            Assert.Equal(Town.House1, Town.IdAt(0, 0));
            Assert.Equal(500 - price, Town.Count(Town.Gold));
            Assert.Equal(1, Town.Recoder.m_map.m_buildCountRecoder.GetBuildingCountByBuildingId(Town.House1));

            Town.Recoder.m_bag.ReduceItem(Town.Gold, Town.Count(Town.Gold) - 10);
            Assert.False(Town.Buy(Town.House1, 1, 0));
            Assert.Equal(EBuildingType.Space, Town.At(1, 0).m_BUILDING_DATA.m_type);
            Assert.Equal(10, Town.Count(Town.Gold));
        }

        // A4: a building moves onto an empty cell, swaps with another building and sells for a quarter of its
        // card's price; it does not move onto a taken cell.
        [Fact]
        public void ABuildingMovesSwapsAndSells()
        {
            Town.Start();
            Town.SkipTutorial();
            Singleton<GameSaver>.Instance.AddItem(Town.Gold, 1000);
            Singleton<GameSaver>.Instance.AddItem(Town.Exp, 100); // level 2 unlocks the sawmill
            Town.Buy(Town.House1, 0, 0);
            Town.Buy(Town.Sawmill1, 1, 1);
            Play();

            Town.Center.MoveBuilding(Town.At(0, 0), Town.At(-1, 1));
            Play();
            Assert.Equal(Town.House1, Town.IdAt(-1, 1));
            Assert.Equal(EBuildingType.Space, Town.At(0, 0).m_BUILDING_DATA.m_type);

            Town.Center.MoveBuilding(Town.At(-1, 1), Town.At(1, 1));
            Play();
            Assert.Equal(Town.House1, Town.IdAt(-1, 1));
            Assert.Equal(Town.Sawmill1, Town.IdAt(1, 1));

            Town.Center.ExchangeBuilding(Town.At(-1, 1), Town.At(1, 1));
            Play();
            Assert.Equal(Town.Sawmill1, Town.IdAt(-1, 1));
            Assert.Equal(Town.House1, Town.IdAt(1, 1));

            double gold = Town.Count(Town.Gold);
            double cardPrice = Town.Recoder.m_buildingShop.GetNormalBuildingCard(Town.House1).m_price.m_count;
            Town.Center.SellBuilding(Town.At(1, 1));
            Play();
            Assert.Equal(EBuildingType.Space, Town.At(1, 1).m_BUILDING_DATA.m_type);
            Assert.Equal(System.Math.Floor(gold + cardPrice / 4), Town.Count(Town.Gold)); // the bag keeps whole counts
        }

        // A5: three equal buildings side by side merge into one of the next level where the last was placed.
        [Fact]
        public void ThreeHousesSideBySideMergeIntoTheNextLevel()
        {
            Town.Start();
            Town.SkipTutorial();
            Singleton<GameSaver>.Instance.AddItem(Town.Gold, 5000);
            Town.Buy(Town.House1, -1, 0);
            Town.Buy(Town.House1, 1, 0);
            Play();
            Assert.Equal(Town.House1, Town.IdAt(1, 0));

            Town.Buy(Town.House1, 0, 0);
            Play();

            Assert.Equal(Town.House2, Town.IdAt(0, 0));
            Assert.Equal(EBuildingType.Space, Town.At(-1, 0).m_BUILDING_DATA.m_type);
            Assert.Equal(EBuildingType.Space, Town.At(1, 0).m_BUILDING_DATA.m_type);
            Assert.Equal(1, ItemDataHelper.GetCount(Town.Recoder.m_systemValue.m_combinateBuildings, Town.House2));
        }
    }
}
