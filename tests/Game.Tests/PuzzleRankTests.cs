using System;
using System.Linq;
using System.Reflection;
using System.Text;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleRankTests
    {
        /// <summary>
        /// Builds a ranked player as the server sends one, the name as Base64 of its UTF-8 bytes;
        /// every player gets rank level 1.
        /// </summary>
        static CSGameCharLevelData Player(uint id, string name, uint points)
        {
            return new CSGameCharLevelData { playerID = id, playerName = Convert.ToBase64String(Encoding.UTF8.GetBytes(name)), rankPoint = points, rankLevel = 1 };
        }

        [Fact]
        public void TheRankingButtonOpensOnceLevel8000004IsPassed_TheRankingShowsTheSeasonItsPlayersByPointsAndItsGifts_TheSeasonRewardIsReceivedOnce()
        {
            using (var game = new PuzzleGame())
            {
                // Ann is added before Bo and has fewer points, so the expected order Bo, Ann can
                // only come from sorting by points.
                PuzzleWorld.RankedPlayers.Add(Player(1, "Ann", 300));
                PuzzleWorld.RankedPlayers.Add(Player(2, "Bo", 800));
                // last season's 600 points reached the second rank level, whose gift is two tiles
                PuzzleWorld.PlayerRank.lastSeasonRankPoint = 600;
                UIRoleRank rank = null;
                UIRoleRankContent content = null;
                UITitlebar titlebar = null;
                UIRankRewardReceive received = null;
                game.OnScene("RoleRank", () =>
                {
                    content = PuzzleGame.Ui<UIRoleRankContent>(c => c.m_rankScrollGrid.m_prefab = PuzzleGame.Template<UIRoleRankContentItem>());
                    rank = PuzzleGame.Ui<UIRoleRank>(r =>
                    {
                        r.m_rankTab.m_tabPrefab = PuzzleGame.Template<UIRoleRankTab>();
                        r.m_rankTab.m_content = content.gameObject;
                        // The reward item's icon field is private and Ui fills only public fields,
                        // so reflection sets it to a UITexture on the item's own object.
                        UIRankRewardPackage gift = PuzzleGame.Ui<UIRankRewardPackage>(p => p.m_rankRewardScrollGrid.m_prefab = PuzzleGame.Ui<UIRankRewardItem>(
                            i => typeof(UIRankRewardItem).GetField("m_icon", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(i, i.gameObject.AddComponent<UITexture>())));
                        // The package serves as the reward grid's prefab, so it is made inactive
                        // after it is built, as Template does.
                        gift.gameObject.SetActive(false);
                        r.m_rankReward.m_reward.m_prefab = gift;
                    });
                    titlebar = PuzzleGame.Ui<UITitlebar>(t => t.m_type = EGameStateType.RoleRank);
                });
                // The reward screen lives in its own scene, so it is built only when that scene
                // loads.
                game.OnScene("RoleRank - Reward", () => received = PuzzleGame.Ui<UIRankRewardReceive>());
                UISystemButton button = PuzzleGame.Ui<UISystemButton>(b => b.m_type = EGameStateType.RoleRank);
                // The button showing its name is the sign that it has set itself up before it is
                // clicked.
                Assert.True(game.Until(() => button.m_name.Text == "排行榜"));

                // before the level: a tip, no ranking
                PuzzleGame.Click(button.m_button);
                // Five frames give a state switch time to happen; the state is still Root, so none
                // began.
                EngineLoop.Run(5);
                Assert.Equal(EGameStateType.Root, GameRoot.CurState);

                // Completes level 8000004 in the record's current chapter, which the next click is
                // expected to check.
                game.Record.FindLevelInChapter(game.Record.CurChapter, 8000004).LevelCompleted(3);
                PuzzleGame.Click(button.m_button);

                Transform grid = null;
                // grid is captured inside the wait, so the asserts after it read the same
                // transform once it holds two rows.
                Assert.True(game.Until(() => content != null && (grid = content.m_rankScrollGrid.m_grid.transform).childCount == 2));
                Assert.Equal(new[] { "Bo", "Ann" }, grid.GetComponentsInChildren<UIRoleRankContentItem>().Select(i => i.m_playerName.Text));
                Assert.Equal("1", rank.m_rankTime.m_season.Text);
                Assert.Equal("排行榜", titlebar.m_title.Text);
                Assert.Equal(new[] { "bronze", "silver" }, rank.m_rankReward.m_reward.m_grid.GetComponentsInChildren<UIRankRewardPackage>().Select(p => p.m_name.Text));

                Assert.True(rank.m_rankReward.m_receiveBtn.isEnabled);
                PuzzleGame.Click(rank.m_rankReward.m_receiveBtn);
                // received is set only when the reward scene loads, so this wait also proves the
                // claim opened that scene; two children match the gift's two tiles.
                Assert.True(game.Until(() => received.m_uiObj.activeSelf && received.m_grid.transform.childCount == 2));
                Assert.False(rank.m_rankReward.m_receiveBtn.isEnabled);
                Assert.True(PuzzleWorld.SeasonRewardReceived);
                // The item shows up only after the server replies, so it is waited for rather than
                // checked at once.
                Assert.True(game.Until(() => game.Record.FindItemInBag(2000001) != null));
            }
        }
    }
}
