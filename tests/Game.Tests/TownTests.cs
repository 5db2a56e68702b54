using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The town builder's jobs, each through the game's own classes.</summary>
    public class TownTests
    {
        public TownTests()
        {
            Town.Boot();
        }

        // a first run makes the town and its records; the autosave writes them; the next start loads them.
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
            EngineLoop.RunUntil(() => { try { return EncryptedFile.Load<ObjPlayer>(GameSaver.m_savePath) != null; } catch { return false; } }, 300);

            Town.Boot(Application.persistentDataPath);
            Town.Start();
            Assert.Equal(Town.House1, Town.IdAt(0, 0));
            Assert.Equal(400, Town.Count(Town.Gold));
            Assert.False(Town.Center.m_teacherMgr.IsTeaching);

            // a save file changed to hold anything but the save's own types is refused before it is made.
            string altered = Path.Combine(Application.persistentDataPath, "altered");
            EncryptedFile.Save(new System.Text.StringBuilder("gold"), altered);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => EncryptedFile.Load<object>(altered));
        }
    
        static void Play() { EngineLoop.Run(90); }

        // a building card bought onto an empty cell places the building and takes its price; without the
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

        // a building moves onto an empty cell, swaps with another building and sells for a quarter of its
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

        // three equal buildings side by side merge into one of the next level where the last was placed.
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
    
        /// <summary>A started town past its tutorial, with money, at the given character level.</summary>
        static void Started(double gold = 5000, int level = 1)
        {
            Town.Start();
            Town.SkipTutorial();
            Singleton<GameSaver>.Instance.AddItem(Town.Gold, gold);
            if (level > 1) Singleton<GameSaver>.Instance.AddItem(Town.Exp, level == 2 ? 100 : 400);
            Play();
        }

        // a sawmill worked by the people of a house next to it makes wood over its work period; harvesting
        // moves the wood into the bag and empties the sawmill.
        [Fact]
        public void ASawmillWorkedByItsNeighboursMakesWoodThatIsHarvested()
        {
            Started(level: 2);
            Town.Buy(Town.House1, 0, 0);
            Town.Buy(Town.Sawmill1, 1, 0);
            Play();
            var sawmill = (BuildingData_Factory)Town.At(1, 0);

            EngineLoop.Run(61 * 30);
            Assert.True(sawmill.ProductionCount > 0);
            double made = sawmill.ProductionCount;

            Town.Center.HarvestAllBuilding();
            Assert.Equal(made, Town.Count(Town.Wood));
            Assert.Equal(0, sawmill.ProductionCount);
        }
    
        // with enough people (and the gold it asks to be held) the next map area opens; with too few people it stays shut.
        [Fact]
        public void TheNextAreaOpensForItsPeopleAndPrice()
        {
            Started();
            Town.Buy(Town.House1, -1, -1);
            Play();
            var popout = Town.Show<Popout_UnlockMapArea>(new ShowPopout_HandlerEventArgs(EPopoutType.UnlockMapArea));
            popout.m_comfirmBtn.onClick.Invoke();
            Assert.False(Town.Recoder.m_map.m_area.AreaIsUnlock(2));

            Town.Buy(Town.House1, 1, 1);
            Play();
            popout.m_comfirmBtn.onClick.Invoke();
            Play();

            Assert.True(Town.Recoder.m_map.m_area.AreaIsUnlock(2));
            Assert.True(((BuildingData_Wasteland)Town.At(2, 0)).CanUnLock);
        }

        // a wasteland cell of an open area is dug for its price and turns into open ground, paying its exp.
        [Fact]
        public void AWastelandCellOfAnOpenAreaIsDugIntoGround()
        {
            Started();
            Town.Buy(Town.House1, -1, -1);
            Town.Buy(Town.House1, 1, 1);
            Play();
            var cell = new CellPosition(2, 0);
            Assert.False(Town.Center.UnlockWasteland(cell));
            Town.Center.UnlockMapArea();
            GameSystem.EventMgr.TriggerEvent(new UnlockArea_HandleEventArgs(2));
            double gold = Town.Count(Town.Gold);

            Assert.True(Town.Center.UnlockWasteland(cell));
            Assert.Equal(gold - 40, Town.Count(Town.Gold));
            var waste = (BuildingData_Wasteland)Town.At(2, 0);
            GameSystem.EventMgr.TriggerEvent(new DigFinish_HandlerEventArgs(waste));  // the head icon's finish-now, or the dig's end
            Play();

            Assert.Equal(EBuildingType.Space, Town.At(2, 0).m_BUILDING_DATA.m_type);
            Assert.Equal(10, Town.Recoder.m_char.m_exp);
        }

        // two hours away, a sawmill's wood waits as offline earnings and rubble has
        // grown on open ground; watching the ad doubles the earnings, and rubble is removed for its price.
        [Fact]
        public void TwoHoursAwayBringOfflineWoodAndRubble()
        {
            Started(level: 2);
            Town.Buy(Town.House1, 0, 0);
            Town.Buy(Town.Sawmill1, 1, 0);
            Play();

            Town.Restart(saved => saved.m_time.m_exitGameTimeStamp -= 2 * 3600);

            Assert.Single(Town.Recoder.m_map.m_offlineItem);
            double wood = Town.Recoder.m_map.m_offlineItem[0].m_count;
            Assert.True(wood > 0);
            var offline = Town.Shown<Popout_Offline>();
            offline.m_watchAd.onClick.Invoke();
            Play();
            Assert.Equal(2 * wood, Town.Count(Town.Wood));

            var rubble = Town.Map.m_buildingDatas.FindAll(b => b.m_BUILDING_DATA.m_type == EBuildingType.Obstacle);
            Assert.Equal(2, rubble.Count);
            double gold = Town.Count(Town.Gold);
            var remove = Town.Show<Popout_Obstacle>(new ShowObstacleInfo_HandlerEventArgs((BuildingData_Obstacle)rubble[0]));
            remove.m_comfirmBtn.onClick.Invoke();
            Play();
            Assert.Equal(EBuildingType.Space, Town.Map.GetBuildingData(rubble[0].m_pos).m_BUILDING_DATA.m_type);
            Assert.True(Town.Count(Town.Gold) < gold);
        }
    
        // a businessman's order asks for wood; without the wood it is not completed, with it the wood
        // goes and its pay comes in gold.
        [Fact]
        public void ABusinessmanOrderIsCompletedWithItsWoodForItsPay()
        {
            Started(level: 2);
            var sys = Town.Recoder.m_businessmanSys;
            ObjOrderGridData grid = sys.m_grid.m_gridDatas.Find(g => sys.m_order.OrderIsUseful(g.m_orderId));
            ObjOrderData order = sys.m_order.m_orderDatas.Find(o => o.m_orderId == grid.m_orderId);
            ObjBusinessmanData man = sys.m_businessman.GetBusinessmanByOrderId(order.m_orderId);
            double need = order.m_needItems[0].m_needItemCount;
            Assert.Equal(Town.Wood, order.m_needItems[0].m_itemId);

            Assert.False(Town.Center.CompleteOrder(grid.m_gridId, order.m_orderId).m_completeOrderRes);

            Singleton<GameSaver>.Instance.AddItem(Town.Wood, need);
            double gold = Town.Count(Town.Gold);
            var res = Town.Center.CompleteOrder(grid.m_gridId, order.m_orderId);

            Assert.True(res.m_completeOrderRes);
            Assert.Equal(0, Town.Count(Town.Wood));
            Assert.Equal(System.Math.Floor(gold + order.GetEarnAmount()), Town.Count(Town.Gold));

            // a material in the merchant's price-up table is paid that percent more.
            double price = sys.m_order.CreateNewOrderData(man, false).m_needItems[0].m_singlePrice;
            man.m_DATA.MATERIALS_UP_PRICE = new[] { 0.5f };
            try { Assert.Equal(System.Math.Ceiling(price * 1.5), sys.m_order.CreateNewOrderData(man, false).m_needItems[0].m_singlePrice); }
            finally { man.m_DATA.MATERIALS_UP_PRICE = new float[0]; }
        }

        // exp past the level's need raises the character a level, opens the level-up popout and puts the
        // series that level unlocks (the sawmill) in the building shop.
        [Fact]
        public void ExpRaisesTheLevelAndUnlocksTheNextSeries()
        {
            Started();
            Assert.Null(Town.Recoder.m_buildingShop.GetNormalBuildingCard(Town.Sawmill1));

            Singleton<GameSaver>.Instance.AddItem(Town.Exp, 130);

            Assert.Equal(2, Town.Recoder.m_char.m_level);
            Assert.Equal(30, Town.Recoder.m_char.m_exp);
            Assert.NotNull(Town.Recoder.m_buildingShop.GetNormalBuildingCard(Town.Sawmill1));
            Assert.NotNull(Town.Shown<Popout_LevelUp>());
        }

        // the bag keeps what is added and refuses to give more than it holds.
        [Fact]
        public void TheBagGivesOnlyWhatItHolds()
        {
            Started(gold: 0);
            Singleton<GameSaver>.Instance.AddItem(Town.Wood, 7);
            Assert.Equal(7, Town.Count(Town.Wood));

            Assert.False(Town.Recoder.m_bag.ReduceItem(Town.Wood, 8));
            Assert.Equal(7, Town.Count(Town.Wood));
            Assert.True(Town.Recoder.m_bag.ReduceItem(Town.Wood, 7));
            Assert.Equal(0, Town.Count(Town.Wood));
        }

        // once a sawmill stands, the card tab lists the wood card; upgraded with its upgrade cards, it stays the
        // one card of its kind after a restart.
        [Fact]
        public void AnUpgradedItemCardStaysTheOnlyCardOfItsKindAfterARestart()
        {
            Started(level: 2);
            Town.Buy(Town.Sawmill1, 1, 0);
            Singleton<GameSaver>.Instance.AddItem(240001, 7);   // wood card 1 needs 5 to reach level 2
            Town.Restart();
            Town.Prefab<UIItemCardIconItem>(Town.PopoutPrefab<Popout_Bag>(EPopoutType.Bag).m_cardGrid);
            var bag = Town.Show<Popout_Bag>(new ShowPopout_HandlerEventArgs(EPopoutType.Bag));

            bag.m_itemCard.isOn = true;

            UIItemCardIconItem card = Assert.Single(bag.m_cardGrid.GetChildren<UIItemCardIconItem>());
            Assert.Equal(250002, card.m_itemCard.m_cardId);
            Assert.Equal(2, card.m_itemCard.m_exp);
        }

        // a briefcase bought in the shop for diamonds (the shop takes the price, its button puts the chest in
        // the bag) opens into gold and is counted as opened.
        [Fact]
        public void ABriefcaseIsBoughtForDiamondsAndOpensIntoGold()
        {
            Started(gold: 0);
            Assert.False(Town.Recoder.m_shop.BuyShopItem(4001).m_res);
            Singleton<GameSaver>.Instance.AddItem(Town.Diamond, 20);
            Assert.True(Town.Recoder.m_shop.BuyShopItem(4001).m_res);
            Singleton<GameSaver>.Instance.AddItem(Town.Briefcase, 1);
            Assert.Equal(0, Town.Count(Town.Diamond));
            double gold = Town.Count(Town.Gold);

            Town.Recoder.m_shop.OpenBriefcase(Town.Briefcase);

            Assert.Equal(0, Town.Count(Town.Briefcase));
            Assert.True(Town.Count(Town.Gold) > gold);
            Assert.Equal(1, ItemDataHelper.GetCount(Town.Recoder.m_systemValue.m_openBriefcase, Town.Briefcase));
        }

        // the market stocks its stalls as a new day starts; it sells wood for gold at its
        // stall's price, and nothing without the gold.
        [Fact]
        public void TheMarketSellsWoodForGold()
        {
            Started(gold: 0);
            Assert.Empty(Town.Recoder.m_market.m_items);
            Town.Map.m_mapTime.m_nowTime = 899.9f;
            EngineLoop.Run(5);
            ObjMarketItem stall = Town.Recoder.m_market.m_items[0];
            Town.Recoder.m_bag.ReduceItem(Town.Gold, Town.Count(Town.Gold));
            Assert.False(Town.Recoder.m_market.BuyItem(stall, 2).m_res);
            Singleton<GameSaver>.Instance.AddItem(Town.Gold, 100);

            Assert.True(Town.Recoder.m_market.BuyItem(stall, 2).m_res);

            Assert.Equal(2, Town.Count(Town.Wood));
            Assert.Equal(100 - 2 * stall.m_preItemNeedCount, Town.Count(Town.Gold));
        }

        // the first mission (build a house) completes once a house stands, pays its reward and brings the
        // next mission of its kind.
        [Fact]
        public void BuildingAHouseCompletesTheFirstMission()
        {
            Started();
            var missions = Town.Recoder.m_mission;
            ObjMissionData first = missions.m_missionDatas.Find(m => m.m_missionId == 501);
            Assert.False(missions.Complete(first).m_res);

            Town.Buy(Town.House1, 0, 0);
            Play();
            double gold = Town.Count(Town.Gold);

            Assert.True(missions.Complete(first).m_res);
            Assert.Equal(gold + 100, Town.Count(Town.Gold));
            Assert.Contains(missions.m_missionDatas, m => m.m_missionId == 502);
        }

        // research buys exp for the sawmill's saw with gold until the saw reaches its next level.
        [Fact]
        public void ResearchUpgradesTheSawForGold()
        {
            Started(level: 2);
            var research = Town.Recoder.m_researchSys;
            ObjBuildingEquipmentData saw = research.GetEquipmentData(7001);
            Assert.Equal(1, saw.m_level);
            double gold = Town.Count(Town.Gold);

            research.BuyExp(7001);
            Assert.Equal(gold - 50, Town.Count(Town.Gold));
            research.BuyExp(7001);

            Assert.Equal(2, saw.m_level);
            Assert.Equal(gold - 150, Town.Count(Town.Gold));
        }
    
        // watching the ad of the diamond popout pays diamonds, more with each watch of the day.
        [Fact]
        public void WatchingTheDiamondAdPaysMoreEachTime()
        {
            Started();
            var popout = Town.Show<Popout_BuyDiamond>(new ShowPopout_HandlerEventArgs(EPopoutType.BuyDiamond));

            popout.m_confirmBtn.onClick.Invoke();
            Assert.Equal(10, Town.Count(Town.Diamond));
            popout.m_confirmBtn.onClick.Invoke();
            Assert.Equal(25, Town.Count(Town.Diamond));
            Assert.Equal(2, Town.Recoder.m_buyDiamond.BuyRecordToday);
        }

        // the lucky draw spins to a prize from its table and pays it, and the button's glow goes out; the next
        // draw waits out the cooldown unless an ad is watched; the next day brings the day's draws again.
        [Fact]
        public void TheLuckyDrawPaysAPrizeAndAnAdSkipsItsCooldown()
        {
            Started();
            var prefab = Town.PopoutPrefab<UIDrawPrize>(EPopoutType.LuckyDraw);
            for (int i = 0; i < 3; i++) prefab.m_awardItems.Add(Town.Item<UIRewardItem>(prefab, "award" + i));
            var glow = Town.Item<UILuckyDrawButton>(Town.Center.m_uiController, "LuckyDraw").m_lighting.gameObject;
            var draw = Town.Show<UIDrawPrize>(new ShowPopout_HandlerEventArgs(EPopoutType.LuckyDraw));
            double before = Town.Count(Town.Gold) + Town.Count(Town.Diamond) + Town.Count(Town.Briefcase);
            Assert.True(glow.activeSelf);

            EventDelegate.Execute(draw.m_startBtn.m_button.onClick);
            EngineLoop.Run(60);
            Assert.Equal(2, Town.Recoder.m_luckyDraw.GetRemainLuckyDrawCount());
            Assert.True(Town.Count(Town.Gold) + Town.Count(Town.Diamond) + Town.Count(Town.Briefcase) > before);
            Assert.False(Town.Recoder.m_luckyDraw.CanUse());
            Assert.False(glow.activeSelf);

            EventDelegate.Execute(draw.m_startBtn.m_button.onClick);
            var ad = Town.Shown<Popout_LuckyDrawAdTips>();
            Assert.NotNull(ad);
            EventDelegate.Execute(ad.m_watchAdBtn.m_button.onClick);
            EngineLoop.Run(60);
            Assert.Equal(1, Town.Recoder.m_luckyDraw.GetRemainLuckyDrawCount());

            Town.Restart(saved => saved.m_time.m_exitGameTimeStamp -= 24 * 3600);
            Assert.Equal(3, Town.Recoder.m_luckyDraw.GetRemainLuckyDrawCount());
            Assert.True(Town.Recoder.m_luckyDraw.CanUse());
        }

        // a building of the diamond shop, chosen in its list, is bought for diamonds into the building cards;
        // without the diamonds the buy button stays off.
        [Fact]
        public void ADiamondShopBuildingIsBoughtIntoTheCards()
        {
            Started();
            var prefab = Town.PopoutPrefab<Popout_DiamondShop>(EPopoutType.DiamondBuildings);
            Town.Prefab<UIBuildingTypeIcon>(prefab.m_buildingTypeSr);
            Town.Prefab<UIBuildingUpItem>(prefab.m_buildingList.m_buildingItemGrid);
            var shop = Town.Show<Popout_DiamondShop>(new ShowPopout_HandlerEventArgs(EPopoutType.DiamondBuildings));
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)ClientEventType.SelectBuilding, Town.House2));  // a building's button in the list
            Assert.False(shop.m_buyBuildingBtn.interactable);

            Singleton<GameSaver>.Instance.AddItem(Town.Diamond, 30);
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)ClientEventType.SelectBuilding, Town.House2));
            Assert.True(shop.m_buyBuildingBtn.interactable);
            Assert.Equal(Town.House2, shop.m_buildingList.SelectBuildingID);
            shop.m_buyBuildingBtn.onClick.Invoke();

            Assert.Equal(0, Town.Count(Town.Diamond));
            Assert.Contains(Town.Recoder.m_randomBuildingShop.m_cardList, c => c.m_buildingCard != null && c.m_buildingCard.m_buildingID == Town.House2);
        }
    
        // the tutorial starts at its first dialog; going on runs the taught steps to the closing dialog,
        // whose end pays its reward and opens every feature.
        [Fact]
        public void TheTutorialRunsToItsEndAndOpensTheFeatures()
        {
            Town.Start();
            Assert.True(Town.Center.m_teacherMgr.IsTeaching);
            Assert.False(Town.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.BuildingMove));

            Town.Shown<Popout_Teacher>().m_option1Btn.onClick.Invoke();
            EngineLoop.Run(30);
            Assert.Equal(3, Town.Center.m_teacherMgr.m_TEACHER.ID);
            Town.Shown<Popout_Teacher>().m_option1Btn.onClick.Invoke();
            EngineLoop.Run(30);

            Assert.False(Town.Center.m_teacherMgr.IsTeaching);
            Assert.True(Town.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.BuildingMove));
            Assert.Equal(20, Town.Count(Town.Diamond));
        }

        // houses bring people (a merged house the people of its three); four people earn the first
        // population reward.
        [Fact]
        public void HousesBringPeopleAndFourEarnAReward()
        {
            Started();
            Town.Buy(Town.House1, -1, 0);
            Town.Buy(Town.House1, 1, 0);
            Town.Buy(Town.House1, 0, 0);   // the three merge into a level-2 house
            Play();
            Assert.Equal(3, Town.Center.m_peopleMgr.m_peopleCount);

            Town.Buy(Town.House1, 1, 1);
            Play();
            Assert.Equal(4, Town.Center.m_peopleMgr.m_peopleCount);
            Assert.True(Town.Recoder.m_populationRewards.CanReceiveReward(4));
        }

        // the school starts its skill only once repaired, and not again while it runs.
        [Fact]
        public void TheSchoolIsRepairedAndStartsItsSkill()
        {
            Started();
            var school = (BuildingData_Skill)Town.At(-1, -1);
            Assert.False(Town.Center.StartSkill(school));   // locked until repaired

            Assert.True(school.Repair());
            EngineLoop.Run(61 * 30);
            Assert.Equal(ESkillBuildingState.Normal, school.m_stateMgr.State);

            Assert.True(Town.Center.StartSkill(school));
            Assert.Equal(ESkillBuildingState.SkillOpening, school.m_stateMgr.State);
            Assert.False(Town.Center.StartSkill(school));
        }

        // a house beside a sawmill makes the combination of the two, whose reward is paid once.
        [Fact]
        public void AHouseBesideASawmillUnlocksTheirCombination()
        {
            Started(level: 2);
            Town.Buy(Town.House1, 0, 0);
            Town.Buy(Town.Sawmill1, 1, 0);
            Play();
            Assert.NotNull(Town.Recoder.m_combination.GetData(1));

            Assert.True(Town.Recoder.m_combination.GetReward(1).m_res);
            Assert.Equal(10, Town.Count(Town.Diamond));
            Assert.False(Town.Recoder.m_combination.GetReward(1).m_res);
        }

        // the character-event timer's new event raises the event button, which opens the event's dialog;
        // choosing "help" there lends the neighbour 50 gold for 5 diamonds and reputation.
        [Fact]
        public void ACharacterEventRaisesItsButtonAndDialog()
        {
            Started();
            var prefab = Town.PopoutPrefab<Popout_Dialog>(EPopoutType.CharRandomEvent);
            prefab.m_option1BtnTx.Add(Town.Item<Text>(prefab, "option1 text"));
            prefab.m_option1Btn.Add(Town.Item<UIButtonListenEnoughMoney>(prefab, "option1"));
            var button = Town.Item<UICharEventButton>(Town.Center.m_uiController, "CharEvent");
            EngineLoop.Run(30);

            Town.Recoder.m_charEvent.CreateNewCharEvent(0);
            Assert.True(button.gameObject.activeSelf);
            button.m_button.onClick.Invoke();
            var dialog = Town.Shown<Popout_Dialog>();
            Assert.Equal("help", dialog.m_option1BtnTx[0].text);
            double gold = Town.Count(Town.Gold);
            int reputation = Town.Recoder.m_char.Reputation;

            dialog.m_option1Btn[0].m_targetBtn.onClick.Invoke();

            Assert.Equal(gold - 50, Town.Count(Town.Gold));
            Assert.Equal(5, Town.Count(Town.Diamond));
            Assert.Equal(reputation + 5, Town.Recoder.m_char.Reputation);
        }

        // once the sawmill is unlocked, a daily mission asks for sawmills and wood; done, it pays diamonds.
        [Fact]
        public void ADailyMissionForSawmillsAndWoodPaysWhenDone()
        {
            Started(level: 2);
            Town.Buy(Town.Sawmill1, 0, 1);
            Play();
            Town.Restart();
            var daily = Town.Recoder.m_dailyMission;
            Assert.NotNull(daily.m_mission);
            Assert.False(daily.CompleteMission().m_res);

            Town.Buy(Town.Sawmill1, 1, -1);
            Town.Buy(Town.Sawmill1, -1, 1);
            Play();
            foreach (var c in daily.m_mission.m_conditions)
                if (c is ObjDailyMissionCondition_Collection wood)
                    Town.Recoder.PlayerOperation(EPlayerOperationType.Harvest, wood.m_needItem.m_id, wood.m_needItem.m_count, null);  // harvested

            Assert.True(daily.CompleteMission().m_res);
            Assert.Equal(5, Town.Count(Town.Diamond));
        }

        // the GM item panel adds 99999999 of the item picked in its list; a tap on its stage item unlocks the next
        // stage, which is built behind the new-stage mask and finishes once the mask has hidden.
        [Fact]
        public void TheGmPanelAddsTheItemPicked()
        {
            Started();
            var gm = Town.Item<UIGM_AddItem>(Town.Center.m_uiController, "GM");
            EngineLoop.Run(2);
            gm.m_itemDd.value = gm.m_itemDd.options.FindIndex(o => o.text == "diamond");
            Assert.Equal(99999999, Town.Count(Town.Diamond));

            bool finished = false;
            GameSystem.EventMgr.AddListener(EEventType.UnlockStageFinished, e => { finished = true; return false; });
            Input.SetTouch(new Touch { phase = TouchPhase.Ended });
            Town.Item<UIGM_UnlockState>(Town.Center.m_uiController, "GM stage").OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
            Assert.True(EngineLoop.RunUntil(() => finished, 30));
            Assert.NotNull(Town.Center.m_floorMgr.GetFloorObj(new CellPosition(3, 3)));  // stage 2's 7x7 ground
        }

        // the settings panel opens on the town's setting button event and keeps the music volume chosen; its About
        // button shows the About row.
        [Fact]
        public void TheSettingsOpenAndKeepTheMusicVolume()
        {
            Started();
            var setting = Town.Item<UISetting>(Town.Center.m_uiController, "Setting");
            setting.Hide();
            EngineLoop.Run(2);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Setting_Show));  // UISettingBtn
            Assert.True(setting.gameObject.activeSelf);

            setting.m_musicVolume.value = 0.25f;
            Assert.Equal(0.25f, UnitySingleton<AudioManager>.Instance.VolumeRatio);

            var about = Town.Item<Popout_AboutButton>(setting, "About");
            about.m_aboutId = 1;
            about.GetComponent<Button>().onClick.Invoke();
            var shown = Town.Shown<Popout_About>();
            Assert.Equal("about", shown.m_titleTx.text);
            Assert.Equal("a town builder", shown.m_contentTx.text);
        }

        // one finger drags a building card onto an empty tile, which buys its building there, and taps the tile,
        // which selects that building (through the card's and the tile's own pointer handlers); the used card's
        // refill counts down on the card bar's slider. The town is started again past its tutorial, so that the
        // random building cards are dealt.
        [Fact]
        public void ACardDraggedOntoATileBuildsThereAndATapSelectsIt()
        {
            Started();
            Town.Restart();
            UIRandomBuildingCard card = Town.Center.m_bottomController.m_randomBuiding.ShopItem;
            int building = card.m_data.BuildingID;
            FloorObj tile = Town.Center.m_floorMgr.GetFloorObj(new CellPosition(0, 0));
            Vector2 onTile = Camera.main.WorldToScreenPoint(tile.transform.position);
            var pointer = new UnityEngine.EventSystems.PointerEventData(null) { position = onTile };

            Input.SetTouch(new Touch { position = onTile, phase = TouchPhase.Moved });
            card.OnBeginDrag(pointer);
            card.OnDrag(pointer);
            card.OnEndDrag(pointer);
            // frames of a quarter second: the used card's 60 s refill shows 38 s left after 22.5 s
            EngineLoop.DeltaTime = 0.25f;
            try { Play(); }
            finally { EngineLoop.DeltaTime = 1f / 30f; }
            Assert.Equal(building, Town.IdAt(0, 0));
            Assert.Equal(38, Town.Center.m_bottomController.m_randomBuiding.m_timeSlider.value);

            Input.SetTouch(new Touch { position = onTile, phase = TouchPhase.Ended });
            Town.Center.m_floorMgr.GetFloorObj(new CellPosition(0, 0)).OnPointerClick(pointer);
            Assert.Equal(EBuildingOperationState.Select, Town.Center.m_buildingOperation.State);
            Assert.Same(Town.At(0, 0), Town.Center.m_buildingOperation.Building);
        }
    }
}
