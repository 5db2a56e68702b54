using System.Linq;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleAchievementTests
    {
        /// <summary>
        /// Item id whose bag count is checked once the reward is delivered.
        /// </summary>
        const int Diamond = 220003;

        [Fact]
        public void ClaimingTheAchievementPointsRewardRaisesTheLevelAndDeliversItsRewards()
        {
            using (var game = new PuzzleGame())
            {
                ObjAchievement shared = game.Record.FindAchievement(9000001);
                // Set before the screen opens, so the screen finds the state when it first fills.
                shared.State = (int)AchievementState.Received;
                UIAchievementContent list = null;
                UIAchievementPoint points = null;
                UIAchievementCertificate certificate = null;
                // The screens are built when the Achievement scene loads; the content is built
                // first because the tab widget takes its object.
                game.OnScene("Achievement", () =>
                {
                    UIAchievementContent content = list = PuzzleGame.Ui<UIAchievementContent>(c =>
                        c.m_achievementScrollGrid.m_prefab = PuzzleGame.Template<UIAchievementItem>());
                    PuzzleGame.Ui<UIAchievement>(a =>
                    {
                        a.m_achievementTab.m_tabPrefab = PuzzleGame.Template<TabAchievementButton>();
                        a.m_achievementTab.m_content = content.gameObject;
                    });
                    points = PuzzleGame.Ui<UIAchievementPoint>();
                    certificate = PuzzleGame.Ui<UIAchievementCertificate>();
                });

                GameRoot.SwitchToState(EGameStateType.Achievement);
                // points stays null until the scene has loaded, so the wait checks it before
                // reading the bar.
                Assert.True(game.Until(() => points != null && points.m_process.Text == "30/30"));
                Assert.Equal("first share", list.GetComponentsInChildren<UIAchievementItem>().Single().m_name.Text);

                PuzzleGame.Click(points.m_receiveBtn);

                Assert.True(game.Until(() => game.Record.AchievementLevel == 1));
                Assert.Equal(10, game.Record.Bag.FindItem(Diamond).Count);
                Assert.Equal("a novice coder", certificate.m_detail.Text);
                Assert.Equal("20/100", points.m_process.Text);
                Assert.False(points.m_receiveBtn.m_collider.enabled);
            }
        }
    }
}
