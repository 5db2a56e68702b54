/*
 * Tests the custom-level hall through its real event flow. Each test registers a scene hook that
 * builds the hall screen, and any side screen, when its scene loads. It then fires the hall's
 * events and polls game.Until for the UI to settle before asserting. Map builds a server-side map
 * entry with Base64 names, and Hall rewires the loaded hall so its rank tab shares the hall's rank
 * content and its prefabs are set. The tests cover ranking by likes, creating a map, daily stars
 * and rewards with an upload-slot purchase, and a match through a win and a fail.
 */
using System;
using System.Linq;
using System.Text;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleHallTests
    {
        /// <summary>A map another player has made and uploaded, as the server keeps it.</summary>
        internal static PuzzleWorld.CustomMap Map(string id, string name, uint likes)
        {
            // Both the info's name and the map data's name are Base64 of UTF-8 bytes. The ranking
            // test expects plain names in the list, so the hall shows them decoded.
            return new PuzzleWorld.CustomMap
            {
                Info = new CSCustomLevelInfo
                {
                    mapID = id, fileName = id, mapName = Convert.ToBase64String(Encoding.UTF8.GetBytes(name)),
                    designerID = 7, designerName = "designer", likeCount = likes,
                },
                Map = new MapDataInfo { MapName = Convert.ToBase64String(Encoding.UTF8.GetBytes(name)) },
            };
        }

        /// <summary>The hall's screen as the LevelCustomRank scene holds it.</summary>
        internal static UILevelCustomRank Hall()
        {
            UILevelCustomRank hall = PuzzleGame.Ui<UILevelCustomRank>();
            // the scene holds one content, the tab's and the hall's
            UnityEngine.Object.DestroyImmediate(hall.m_rankTab.m_content.gameObject);
            // After the tab's own content is destroyed, the tab points at the hall's content, so
            // both fill one grid.
            hall.m_rankTab.m_content = hall.m_rankContent;
            hall.m_rankTab.m_rankTab.m_tabPrefab = PuzzleGame.Template<UILevelCustomRankTabButton>();
            // The scroll grid makes its rows from the rank item prefab; rows appear as children of
            // m_grid, where the ranking test counts them.
            hall.m_rankContent.m_rankScrollGrid.m_prefab = hall.m_rankContent.m_rankItemPrefab;
            return hall;
        }

        [Fact]
        public void TheHallListsTheMapsTheServerHoldsTheMostLikedFirst()
        {
            using (var game = new PuzzleGame())
            {
                // Likes 5 and 9 are added in that order, so "Maze" listed before "Bridge" shows
                // sorting by likes, not by insertion.
                PuzzleWorld.CustomMaps.Add(Map("m1", "Bridge", 5));
                PuzzleWorld.CustomMaps.Add(Map("m2", "Maze", 9));
                UILevelCustomRank hall = null;
                game.OnScene("LevelCustomRank", () => hall = Hall());

                // The rank type is chosen before entering, so the hall opens on the hottest
                // ranking.
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_RankTypeChanged, UILevelCustomRankType.HottestRank));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_Enter));

                Transform grid = null;
                // The grid is captured inside the wait so it can be read afterwards; two children
                // means both maps got a row.
                Assert.True(game.Until(() => hall != null && (grid = hall.m_rankContent.m_rankScrollGrid.m_grid.transform).childCount == 2));
                Assert.Equal(EGameStateType.LevelCustomRank, GameRoot.CurState);
                Assert.Equal(new[] { "Maze", "Bridge" }, grid.GetComponentsInChildren<UILevelCustomRankItem>().Select(i => i.m_mapName.Text));
            }
        }

        // the own maps' create button opens the scene picker; one press of its confirm opens the editor on a new
        // map of the scene picked, under the name typed.
        [Fact]
        public void ANewMapOfThePickedSceneOpensInTheEditorAtOnePress()
        {
            using (var game = new PuzzleGame())
            {
                // Uses the same id the scene picker is set to before confirming.
                game.Hold(6000007, 1);
                UILevelCustomRank hall = null;
                UIMapEditorCreate create = null;
                game.OnScene("LevelCustomRank", () =>
                {
                    hall = Hall();
                    // Both curves of the picker's scroll view get a linear curve from (0,0) to
                    // (1,1) before the scene uses them.
                    create = PuzzleGame.Ui<UIMapEditorCreate>(c => c.m_ci.m_selectScrollView.m_csv.scaleCurve = c.m_ci.m_selectScrollView.m_csv.positionCurve
                        = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
                });
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_RankTypeChanged, UILevelCustomRankType.MyCustomLevels));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_Enter));
                UICreateNewCustomLevelBtn button = null;
                // Waits until the hall is built, the create screen is hidden and the create button
                // exists under the hall.
                Assert.True(game.Until(() => hall != null && !create.m_uiObj.activeSelf && (button = hall.GetComponentInChildren<UICreateNewCustomLevelBtn>()) != null));

                MapDataInfo made = null;
                // The editor-menu event carries the controller as its first parameter; its map
                // data is captured for the final check.
                GameSystem.EventMgr.AddListener(EGameEventID.ShowEditorMenue, e => { made = ((BattleMapController)e.GetParam1()).MapData; return false; });
                PuzzleGame.Click(button);
                Assert.True(create.m_uiObj.activeSelf);
                create.m_ci.SceneID = 6000007;
                create.m_ci.m_mapNameInput.value = "湖边";
                PuzzleGame.Click(create.m_confrim);

                Assert.True(game.Until(() => GameRoot.CurState == EGameStateType.LevelCustom));
                // The new map keeps the typed name and the picked scene id, and it starts with
                // three tiles.
                Assert.Equal(new object[] { "湖边", 6000007, 3 }, new object[] { made.MapName, made.SceneID, made.Tiles.Count });
            }
        }

        [Fact]
        public void ThreeOfTodaysMapsPassedLightTheDaysStarsAndBringTheDaysRewards_AnUploadSlotIsBought()
        {
            using (var game = new PuzzleGame())
            {
                // Three of today's passed maps are what light all the day's stars and bring the
                // reward screen.
                PuzzleWorld.DailyPassedMaps.AddRange(new[] { "m1", "m2", "m3" });
                UILevelCustomRank hall = null;
                UICustomMapRewardReceive rewards = null;
                game.OnScene("LevelCustomRank", () =>
                {
                    rewards = PuzzleGame.Ui<UICustomMapRewardReceive>();
                    hall = Hall();
                });
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_Enter));

                DaldanexIcon reward = null;
                // Waits for the reward screen to show and for its grid to hold a reward icon,
                // which is kept for the name and count checks.
                Assert.True(game.Until(() => rewards != null && rewards.m_uiObj.activeSelf && (reward = rewards.m_grid.GetComponentInChildren<DaldanexIcon>()) != null));
                Assert.True(game.Until(() => PuzzleWorld.DailyRewardsReceived));
                Assert.Equal(new object[] { "pet coin", 10 }, new object[] { reward.Name, reward.Count });
                // The ?. keeps the wait polling while the item is not yet in the bag, instead of
                // throwing.
                Assert.True(game.Until(() => game.Record.FindItemInBag(220101)?.Count == 10));
                Assert.True(hall.m_stars.All(star => star.m_full.gameObject.activeSelf));

                PuzzleGame.Click(hall.m_buyUploadLimit);
                // One purchase should raise the shown upload limit to 6.
                Assert.True(game.Until(() => hall.m_uploadLimit.Text == "当前最大上传数:6"));
            }
        }

        [Fact]
        public void AMatchShowsTheMapWithItsPicture_APassAndAFailUpdateItsRecord()
        {
            using (var game = new PuzzleGame())
            {
                PuzzleWorld.CustomMap map = Map("m1", "Bridge", 0);
                // An 8x8 JPG is stored as the map's Base64 capture, so the detail screen has a
                // picture to load.
                map.CaptureB64 = Convert.ToBase64String(new Texture2D(8, 8).EncodeToJPG());
                PuzzleWorld.CustomMaps.Add(map);
                UILevelCustomRank hall = null;
                UILevelCustomLevelDetail detail = null;
                game.OnScene("LevelCustomRank", () => hall = Hall());
                game.OnScene("LevelCustomRank - LevelDetail", () => detail = PuzzleGame.Ui<UILevelCustomLevelDetail>());
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_Enter));
                // "0/3" means no matches used yet today; the hall and the detail screen must both
                // exist before clicking.
                Assert.True(game.Until(() => hall != null && detail != null && hall.m_matchBtn.m_matchLimitLabel.Text == "0/3"));

                PuzzleGame.Click(hall.m_matchBtn);
                Assert.True(game.Until(() => detail.m_mapName.Text == "Bridge"));
                Assert.True(detail.m_startChallenge.gameObject.activeSelf);
                // the hall lists none of the player's maps; the map's picture comes from the server all the same
                Assert.True(game.Until(() => detail.m_capture.mainTexture != null));
                // The match click counts as one of the day's matches.
                Assert.Equal(1, PuzzleWorld.DailyMatchCount);

                PuzzleGame.Click(detail.m_startChallenge);
                Assert.True(game.Until(() => GameRoot.CurState == EGameStateType.RankBattle));
                LevelSuccessInfo won = new LevelSuccessInfo(0);
                won.SetGetStars(3);
                // One three-star win and one fail are reported, so the map's record should show
                // two runs and a fail ratio of 1/2 = 0.5.
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SYS_EVENT.BATTLE_WIN, won));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SYS_EVENT.BATTLE_FAIL, "stopped"));

                Assert.True(game.Until(() => map.Info.runTimes == 2));
                Assert.Equal(0.5f, map.Info.failRatio);
                // Only the win sends a pass request, and it carries the three stars.
                Assert.Equal(3u, game.Received<CSReqPassCustomLevel>().Single().star);
            }
        }
    }
}
