using System;
using System.Linq;
using System.Text;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleRankTests
    {
        static CSGameCharLevelData Player(uint id, string name, uint points)
        {
            return new CSGameCharLevelData { playerID = id, playerName = Convert.ToBase64String(Encoding.UTF8.GetBytes(name)), rankPoint = points, rankLevel = 1 };
        }

        [Fact]
        public void TheRankingShowsTheSeasonAndItsPlayersByPoints()
        {
            using (var game = new PuzzleGame())
            {
                PuzzleWorld.RankedPlayers.Add(Player(1, "Ann", 300));
                PuzzleWorld.RankedPlayers.Add(Player(2, "Bo", 800));
                UIRoleRank rank = null;
                UIRoleRankContent content = null;
                game.OnScene("RoleRank", () =>
                {
                    content = PuzzleGame.Ui<UIRoleRankContent>(c => c.m_rankScrollGrid.m_prefab = PuzzleGame.Template<UIRoleRankContentItem>());
                    rank = PuzzleGame.Ui<UIRoleRank>(r =>
                    {
                        r.m_rankTab.m_tabPrefab = PuzzleGame.Template<UIRoleRankTab>();
                        r.m_rankTab.m_content = content.gameObject;
                    });
                });

                GameRoot.SwitchToState(EGameStateType.RoleRank);

                Transform grid = null;
                Assert.True(game.Until(() => content != null && (grid = content.m_rankScrollGrid.m_grid.transform).childCount == 2));
                Assert.Equal(new[] { "Bo", "Ann" }, grid.GetComponentsInChildren<UIRoleRankContentItem>().Select(i => i.m_playerName.Text));
                Assert.Equal("1", rank.m_rankTime.m_season.Text);
            }
        }
    }
}
