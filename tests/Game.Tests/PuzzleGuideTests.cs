/*
 * Runs the hall's guide end to end through the real event flow. A scene hook builds the hall and
 * guide screens when the scene loads, and the enter event starts the guide. Because the hall holds
 * no guide targets yet, the first run stops at its first step with the guide hidden. The test then
 * gives the hall a target list, shows the guide again and clicks each button it points at. It
 * checks that one finish-guide request reaches the server, and only after the last click.
 */
using System.Reflection;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleGuideTests
    {
        [Fact]
        public void TheHallsGuideTheServerTriggersPointsAtEachStepsButton_AndIsReportedFinishedOnceAllAreClicked()
        {
            using (var game = new PuzzleGame())
            {
                UILevelCustomRank hall = null;
                UITeacher teacher = null;
                game.OnScene("LevelCustomRank", () =>
                {
                    hall = PuzzleHallTests.Hall();
                    hall.m_matchBtn.gameObject.AddComponent<BoxCollider>();
                    // the guide's screen, made before its scene loads so that the guide finds it there
                    teacher = PuzzleGame.Ui<UITeacher>(t =>
                    {
                        t.m_pointer = new GameObject("pointer").transform;
                        t.m_mask = t.gameObject.AddComponent<BoxCollider>();
                        new GameObject("hand").AddComponent<Animator>().transform.SetParent(t.m_finger.transform);
                    });
                });

                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_Enter));

                // the hall does not hold the guide's targets yet, so the first run ends at its first step
                FieldInfo step = typeof(UITeacher).GetField("m_teachData", BindingFlags.NonPublic | BindingFlags.Instance);
                // The current step is private, so it is read by reflection. The wait ends once the
                // guide has loaded a step and its screen is inactive, which is how the run without
                // targets shows.
                Assert.True(game.Until(() => teacher != null && step.GetValue(teacher) != null && !teacher.m_uiObj.activeSelf));
                // the targets the guide's steps name: 1 the help button, 2 the match button
                hall.m_uiObj.SetActive(false);
                TeacherDataList targets = hall.m_uiObj.AddComponent<TeacherDataList>();
                typeof(TeacherDataList).GetField("m_teachItemList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(targets, new[]
                {
                    new TeachItem { m_targetId = 1, m_teachTarget = hall.m_helpBtn.transform },
                    new TeachItem { m_targetId = 2, m_teachTarget = hall.m_matchBtn.transform },
                });
                hall.m_uiObj.SetActive(true);
                // shown again once they are in, the guide runs from its first step
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEventType.TeacherShow));

                Assert.True(game.Until(() => teacher != null && teacher.m_message.Text == "点这里看看关卡怎么玩" && teacher.m_finger.gameObject.activeSelf));
                Assert.True(teacher.m_uiObj.activeSelf);
                // The finger must sit exactly on the help button's world position, so it is placed
                // on the target's own transform.
                Assert.Equal(hall.m_helpBtn.transform.position, teacher.m_finger.transform.position);
                PuzzleGame.Click(hall.m_helpBtn);

                Assert.True(game.Until(() => teacher.m_message.Text == "点这里挑战别人做的关卡" && teacher.m_finger.gameObject.activeSelf));
                // No finish request may go out while a step remains.
                Assert.Empty(game.Received<CSReqFinishGuide>());
                PuzzleGame.Click(hall.m_matchBtn);

                Assert.True(game.Until(() => !teacher.m_uiObj.activeSelf && game.Received<CSReqFinishGuide>().Count > 0));
                // Assert.Single also fails if the finish was reported more than once.
                Assert.Equal(9100001u, Assert.Single(game.Received<CSReqFinishGuide>()).guideID);
            }
        }
    }
}
